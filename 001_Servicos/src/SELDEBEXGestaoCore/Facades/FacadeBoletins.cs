/*
 * Fetches bulletins from the web service, each call through a new WebService carrying the session
 * credential. The count and the page queries also send the current scope from
 * Broker.RecuperarEscopo, while the download needs only the patient code.
 */
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Servicos;

namespace SELDEBEXGestaoCore.Facades
{
    public static class FacadeBoletins
    {
        /// <summary>
        /// Gives the total number of matching records; StubBoletins divides it by its page size to
        /// get the page count.
        /// </summary>
        public static int ConsultaQuantidadeBoletins(FiltroBoletinsDTO filtro) =>
            new WebService().ConsultaQuantidadeBoletins(Broker.Credencial, Broker.RecuperarEscopo(), filtro);

        /// <param name="registroInicial">Primeiro registro (a partir de 1)</param>
        /// <param name="registroFinal">Último registro (inclusive)</param>
        public static ConsultaBoletinsDTO ConsultaBoletins(FiltroBoletinsDTO filtro, int registroInicial, int registroFinal) =>
            new WebService().ConsultaBoletins(Broker.Credencial, Broker.RecuperarEscopo(), filtro, registroInicial, registroFinal);

        public static ArquivoBoletimDTO DownloadBoletim(int codigoPaciente) =>
            new WebService().DownloadBoletim(Broker.Credencial, codigoPaciente);
    }
}
