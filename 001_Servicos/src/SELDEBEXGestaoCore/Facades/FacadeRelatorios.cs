/*
 * Runs eight report queries. Each creates a WebService and sends the session credential, the
 * current scope from Broker.RecuperarEscopo and the caller's report filter. The methods differ
 * only in which service report they call, and all of them return a RelatorioRespostaDTO.
 */
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Servicos;

namespace SELDEBEXGestaoCore.Facades
{
    public static class FacadeRelatorios
    {
        /// <summary>
        /// Reads the scope anew on every call, so a scope chosen between two reports applies to the
        /// next one.
        /// </summary>
        public static RelatorioRespostaDTO RelTotalAtendimentos(FiltroRelatorioDTO filtro) =>
            new WebService().RelTotalAtendimentos(Broker.Credencial, Broker.RecuperarEscopo(), filtro);

        public static RelatorioRespostaDTO RelDecisoes(FiltroRelatorioDTO filtro) =>
            new WebService().RelDecisoes(Broker.Credencial, Broker.RecuperarEscopo(), filtro);

        public static RelatorioRespostaDTO RelMissoesPorTipoEquipe(FiltroRelatorioDTO filtro) =>
            new WebService().RelMissoesPorTipoEquipe(Broker.Credencial, Broker.RecuperarEscopo(), filtro);

        public static RelatorioRespostaDTO RelMissoesPorEquipe(FiltroRelatorioDTO filtro) =>
            new WebService().RelMissoesPorEquipe(Broker.Credencial, Broker.RecuperarEscopo(), filtro);

        public static RelatorioRespostaDTO RelMissoesPorMotivo(FiltroRelatorioDTO filtro) =>
            new WebService().RelMissoesPorMotivo(Broker.Credencial, Broker.RecuperarEscopo(), filtro);

        public static RelatorioRespostaDTO RelMissoesPorTipoSocorro(FiltroRelatorioDTO filtro) =>
            new WebService().RelMissoesPorTipoSocorro(Broker.Credencial, Broker.RecuperarEscopo(), filtro);

        public static RelatorioRespostaDTO RelMissoesPorSexo(FiltroRelatorioDTO filtro) =>
            new WebService().RelMissoesPorSexo(Broker.Credencial, Broker.RecuperarEscopo(), filtro);

        /// <summary>
        /// A new report method would follow the same pattern of credential, scope and filter.
        /// </summary>
        public static RelatorioRespostaDTO RelMissoesPorGravidade(FiltroRelatorioDTO filtro) =>
            new WebService().RelMissoesPorGravidade(Broker.Credencial, Broker.RecuperarEscopo(), filtro);
    }
}
