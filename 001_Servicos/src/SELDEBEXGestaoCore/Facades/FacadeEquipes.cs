/*
 * Runs the team queries against the web service: the filter groups with their options, the team
 * list for the current scope, and one team's details. Each call creates a new WebService carrying
 * the session credential.
 */
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Servicos;
using SELDEBEXGestaoCore.Utils.Enums;
using System.Collections.Generic;

namespace SELDEBEXGestaoCore.Facades
{
    public static class FacadeEquipes
    {
        /// <summary>
        /// Returns the options keyed by filter group; StubEquipes builds both its full and its
        /// active filter from this dictionary.
        /// </summary>
        public static Dictionary<eTipoFiltroEquipe, List<TipoFiltroEquipeDTO>> ConsultaFiltrosEquipes() =>
            new WebService().ConsultaFiltrosEquipes(Broker.Credencial);

        /// <summary>Equipes do escopo (V2_18_0: respeita todas as regiões/todos os serviços).</summary>
        public static List<InfoEquipesDTO> ConsultaEquipes(FiltroEquipeDTO filtro) =>
            new WebService().ConsultaEquipes_V2_18_0(Broker.Credencial, Broker.RecuperarEscopo(), filtro);

        public static DetalhesEquipesDTO ConsultaDetalhesEquipes(int codigoEquipe) =>
            new WebService().ConsultaDetalhesEquipes(Broker.Credencial, codigoEquipe);
    }
}
