using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using SELDEBEXGestaoCore.Servicos;
using SELDEBEXGestaoCore.Utils.Enums;
using System.Linq;
using System.Threading;

namespace SELDEBEXGestaoCore.Facades
{
    /// <summary>
    /// Acessos do usuário (direitos, serviços, regiões, cidades) e o escopo escolhido.
    /// </summary>
    public static class FacadeConsultaAcessos
    {
        /// <summary>Consulta recebida no login, ainda não gravada.</summary>
        internal static ConsultaAcessosDTO consultaRecebida;

        #region Consulta de acessos

        /// <summary>
        /// Null before SalvaConsultaAcessos has run and after LimpaConsultaAcessos.
        /// </summary>
        public static ConsultaAcessosDTO RecuperaConsultaAcessos() => Broker.ConsultaAcessos;

        /// <summary>Apaga a consulta de acessos e o escopo da sessão anterior.</summary>
        public static void LimpaConsultaAcessos()
        {
            // The access query, the chosen scope and both widening flags are all cleared, so
            // nothing from the previous session reaches the next one.
            Broker.ConsultaAcessos = null;
            Broker.FiltroConsultaAcessos = null;
            // Both flags return to false, the same state as a new session.
            Broker.TodasRegioes = Broker.TodosServicos = false;
        }

        /// <summary>Grava a consulta de acessos recebida no login (ou a consulta de novo no Serviço).</summary>
        public static void SalvaConsultaAcessos() =>
            Broker.ConsultaAcessos = Interlocked.Exchange(ref consultaRecebida, null) ?? new WebService().ConsultaAcessos(Broker.Credencial);

        #endregion

        #region Regras da escolha do escopo

        /// <summary>Um serviço e uma região (ou só cidades): não há o que escolher, vai direto ao menu.</summary>
        public static bool TelaMenuDireto(ConsultaAcessosDTO consulta) =>
            consulta != null && consulta.Servicos.Length == 1
            && (consulta.Regioes.Length == 1 || (consulta.Regioes.Length == 0 && consulta.Cidades.Length > 0));

        /// <summary>O usuário tem a configuração mínima: algum serviço e alguma região ou cidade.</summary>
        public static bool TelaFiltroConsultaAcesso(ConsultaAcessosDTO consulta) =>
            consulta != null && consulta.Servicos.Length > 0 && (consulta.Regioes.Length > 0 || consulta.Cidades.Length > 0);

        /// <summary>A tela de escopo tem escolha a oferecer (botão Filtro do menu).</summary>
        public static bool EhFiltroAtivo
        {
            // With one service and two regions the menu is not direct but the minimum is met, so
            // the filter is active. With one service and one region it is inactive.
            get
            {
                // Read once so that both rules judge the same snapshot of the access query.
                ConsultaAcessosDTO consulta = Broker.ConsultaAcessos;
                return !TelaMenuDireto(consulta) && TelaFiltroConsultaAcesso(consulta);
            }
        }

        /// <summary>O escopo do usuário é por cidade (não tem regiões).</summary>
        public static bool EhFiltroCidade
        {
            get
            {
                // A null access query gives false, so the user is not treated as having a city
                // scope.
                ConsultaAcessosDTO consulta = Broker.ConsultaAcessos;
                return consulta != null && consulta.Regioes.Length == 0 && consulta.Cidades.Length > 0;
            }
        }

        /// <summary>
        /// With a null access query, "== true" turns the null into false.
        /// </summary>
        public static bool TemDireitoTodasRegioesEServicos =>
            Broker.ConsultaAcessos?.Direitos.Contains((int)eDireito.TodasRegioesEServicos) == true;

        #endregion

        #region Escopo escolhido

        public static FiltroConsultaAcessosDTO FiltroConsultaAcessos => Broker.FiltroConsultaAcessos;

        /// <summary>Nome da região escolhida ou, no escopo por cidade, das cidades do usuário.</summary>
        public static string GetCidadeOuRegiao()
        {
            FiltroConsultaAcessosDTO filtro = Broker.FiltroConsultaAcessos;
            // Empty string until a scope has been chosen.
            if (filtro == null)
                return string.Empty;
            // The region name wins. With no region, city names are joined, e.g. "A, B". With null
            // cities the result is an empty string.
            return filtro.Regioes?.Nome ?? string.Join(", ", (filtro.Cidades ?? new CidadeDTO[0]).Select(c => c.Nome));
        }

        /// <summary>Grava o escopo escolhido na tela de escopo.</summary>
        public static void AtualizaFiltro(FiltroConsultaAcessosDTO filtro)
        {
            // A null filter also fails here, because of the "?.".
            if (filtro?.Servicos == null)
                throw new ValidationException("Selecione um serviço.");
            // A region is required only when the user has regions and the scope is not by city. A
            // user with only cities passes with a null region. A null access query never requires
            // a region.
            if (filtro.Regioes == null && !EhFiltroCidade && Broker.ConsultaAcessos?.Regioes.Length > 0)
                throw new ValidationException("Selecione uma região.");

            // The instance is kept as given, not copied.
            Broker.FiltroConsultaAcessos = filtro;
        }

        /// <summary>Escopo sem escolha: o único serviço e a única região (ou as cidades).</summary>
        public static void AtualizaFiltroInativo()
        {
            // Precondition: the access query is saved. A null query throws here.
            ConsultaAcessosDTO consulta = Broker.ConsultaAcessos;
            // With no service, FirstOrDefault gives null and AtualizaFiltro throws "Selecione um
            // serviço." With more than one region, the region is null.
            AtualizaFiltro(new FiltroConsultaAcessosDTO(consulta.Direitos, consulta.Servicos.FirstOrDefault(),
                consulta.Regioes.Length == 1 ? consulta.Regioes[0] : null, consulta.Cidades));
        }

        /// <summary>
        /// Refaz o escopo após nova consulta de acessos: sem escolha, o único; senão mantém o escolhido com os novos direitos.
        /// </summary>
        public static void InicializaFiltro()
        {
            ConsultaAcessosDTO consulta = Broker.ConsultaAcessos;
            FiltroConsultaAcessosDTO filtro = Broker.FiltroConsultaAcessos;
            // The direct-menu case comes first, so a user with a single choice always gets the
            // only scope, and any previous one is replaced.
            if (TelaMenuDireto(consulta))
                AtualizaFiltroInativo();
            else if (filtro != null && consulta != null)
                Broker.FiltroConsultaAcessos = new FiltroConsultaAcessosDTO(consulta.Direitos, filtro.Servicos, filtro.Regioes, consulta.Cidades);
        }

        /// <summary>Amplia (ou não) as consultas V2_18_0 para todas as regiões e todos os serviços.</summary>
        public static void TodasRegioesEServicos(bool todasRegioes, bool todosServicos)
        {
            // Both flags are always replaced together. LimpaConsultaAcessos puts both back to
            // false.
            Broker.TodasRegioes = todasRegioes;
            Broker.TodosServicos = todosServicos;
        }

        #endregion
    }
}
