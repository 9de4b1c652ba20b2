/*
 * Fetches the open-call list and one call's details from the web service, each through a new
 * WebService with the session credential. Only the list also sends the chosen scope from
 * Broker.RecuperarEscopo.
 */
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Servicos;
using System.Collections.Generic;

namespace SELDEBEXGestaoCore.Facades
{
    public static class FacadeChamados
    {
        /// <summary>Chamados em aberto do escopo (V2_18_0: respeita todas as regiões/todos os serviços).</summary>
        public static List<InfoChamadoDTO> ConsultaChamados(FiltroChamadosDTO filtro) =>
            new WebService().ConsultaChamados_V2_18_0(Broker.Credencial, Broker.RecuperarEscopo(), filtro);

        public static DetalhesChamadoDTO ConsultaDetalhesChamado(int codigoChamado) =>
            new WebService().ConsultaDetalhesChamados(Broker.Credencial, codigoChamado);
    }
}
