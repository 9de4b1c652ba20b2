/*
 * Exposes the eight report queries to the app screens. Each is a one-line pass-through to the
 * FacadeRelatorios method of the same name with the same filter, so the credential and scope are
 * supplied by the core.
 */
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Facades;

namespace CyvoVia.FacadeStub
{
    public static class StubRelatorios
    {
        /// <summary>
        /// Nothing here catches exceptions, so service errors reach the calling screen as thrown.
        /// </summary>
        public static RelatorioRespostaDTO RelTotalAtendimentos(FiltroRelatorioDTO filtro) => FacadeRelatorios.RelTotalAtendimentos(filtro);

        public static RelatorioRespostaDTO RelDecisoes(FiltroRelatorioDTO filtro) => FacadeRelatorios.RelDecisoes(filtro);

        public static RelatorioRespostaDTO RelMissoesPorTipoEquipe(FiltroRelatorioDTO filtro) => FacadeRelatorios.RelMissoesPorTipoEquipe(filtro);

        public static RelatorioRespostaDTO RelMissoesPorEquipe(FiltroRelatorioDTO filtro) => FacadeRelatorios.RelMissoesPorEquipe(filtro);

        public static RelatorioRespostaDTO RelMissoesPorMotivo(FiltroRelatorioDTO filtro) => FacadeRelatorios.RelMissoesPorMotivo(filtro);

        public static RelatorioRespostaDTO RelMissoesPorTipoSocorro(FiltroRelatorioDTO filtro) => FacadeRelatorios.RelMissoesPorTipoSocorro(filtro);

        public static RelatorioRespostaDTO RelMissoesPorSexo(FiltroRelatorioDTO filtro) => FacadeRelatorios.RelMissoesPorSexo(filtro);

        public static RelatorioRespostaDTO RelMissoesPorGravidade(FiltroRelatorioDTO filtro) => FacadeRelatorios.RelMissoesPorGravidade(filtro);
    }
}
