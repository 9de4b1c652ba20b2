using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Facades;
using SELDEBEXGestaoCore.Utils.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyvoVia.FacadeStub
{
    /// <summary>
    /// Equipes do mapa e o estado dos filtros: as opções de cada grupo, todos os códigos (Filtro) e os ativos (FiltroAtivados).
    /// </summary>
    public static class StubEquipes
    {
        /// <summary>Opções de cada grupo de filtro, vindas do Serviço.</summary>
        public static Dictionary<eTipoFiltroEquipe, List<TipoFiltroEquipeDTO>> FiltrosEquipes { get; private set; }

        /// <summary>Todos os códigos de cada grupo (as caixas da tela de filtro).</summary>
        public static FiltroEquipeDTO Filtro { get; private set; }

        /// <summary>Códigos ativos de cada grupo; mantido entre as telas até o logoff.</summary>
        public static FiltroEquipeDTO FiltroAtivados { get; private set; }

        /// <summary>Texto da busca por nome da equipe.</summary>
        public static string FiltroNomeEquipe { get; set; }

        /// <summary>
        /// Must run before InicializaFiltro and InicializaFiltroAtivados. Without it every group
        /// comes out as an empty array.
        /// </summary>
        public static void ConsultaFiltrosEquipes()
        {
            FiltrosEquipes = FacadeEquipes.ConsultaFiltrosEquipes();
        }

        /// <summary>Monta o Filtro com todos os códigos de cada grupo.</summary>
        public static void InicializaFiltro()
        {
            // Rebuilt on each call from the current FiltrosEquipes and FiltroNomeEquipe.
            Filtro = MontaFiltro(f => true);
        }

        /// <summary>Na primeira vez, ativa os códigos com EstadoInicial; depois mantém a escolha feita na tela de filtro.</summary>
        public static void InicializaFiltroAtivados()
        {
            // A non-null FiltroAtivados is left alone, so EstadoInicial is applied again only
            // after ReinicializaFiltroAtivados. Example: if a group offers codes 1, 2 and 3 and
            // only 2 has EstadoInicial, Filtro holds {1,2,3} and FiltroAtivados holds {2}.
            if (FiltroAtivados == null)
                FiltroAtivados = MontaFiltro(f => f.EstadoInicial);
        }

        /// <summary>Descarta os filtros ativos e a busca (logoff).</summary>
        public static void ReinicializaFiltroAtivados()
        {
            // Setting it to null is what lets the next InicializaFiltroAtivados start again from
            // EstadoInicial.
            FiltroAtivados = null;
            FiltroNomeEquipe = null;
        }

        public static List<InfoEquipesDTO> ConsultaEquipes(FiltroEquipeDTO filtro)
        {
            return FacadeEquipes.ConsultaEquipes(filtro);
        }

        public static DetalhesEquipesDTO ConsultaDetalhesEquipes(int codigoEquipe)
        {
            return FacadeEquipes.ConsultaDetalhesEquipes(codigoEquipe);
        }

        /// <summary>
        /// Keeps, for each group, the codes that pass seleciona. A missing FiltrosEquipes or a
        /// missing group yields an empty array, never null, so callers can use Contains and foreach
        /// directly.
        /// </summary>
        private static FiltroEquipeDTO MontaFiltro(Func<TipoFiltroEquipeDTO, bool> seleciona)
        {
            int[] Codigos(eTipoFiltroEquipe grupo) =>
                FiltrosEquipes != null && FiltrosEquipes.TryGetValue(grupo, out List<TipoFiltroEquipeDTO> lista)
                    ? lista.Where(seleciona).Select(f => f.Codigo).ToArray()
                    : new int[0];

            // NomeEquipe is read from FiltroNomeEquipe at build time; later changes to the search
            // text do not reach this object.
            return new FiltroEquipeDTO
            {
                NomeEquipe = FiltroNomeEquipe,
                SituacaoEquipe = Codigos(eTipoFiltroEquipe.SituacaoEquipe),
                TipoEquipe = Codigos(eTipoFiltroEquipe.TipoEquipe),
                TipoChamado = Codigos(eTipoFiltroEquipe.TipoChamado)
            };
        }
    }
}
