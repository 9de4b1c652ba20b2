using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Facades;

namespace CyvoVia.FacadeStub
{
    /// <summary>
    /// Holds no state of its own. Every member reads or writes through the static
    /// FacadeConsultaAcessos, so all screens see one shared scope.
    /// </summary>
    public static class StubConsultaAcessos
    {
        #region Consulta de acessos

        public static void LimpaConsultaAcessos()
        {
            FacadeConsultaAcessos.LimpaConsultaAcessos();
        }

        public static void SalvaConsultaAcessos()
        {
            FacadeConsultaAcessos.SalvaConsultaAcessos();
        }

        public static ConsultaAcessosDTO RecuperaConsultaAcessos()
        {
            // Returns the facade's result as is, without copying or checking it.
            return FacadeConsultaAcessos.RecuperaConsultaAcessos();
        }

        /// <summary>Um serviço e uma região (ou só cidades): abre o menu sem a tela de escopo.</summary>
        public static bool TelaMenuDireto(ConsultaAcessosDTO consulta)
        {
            return FacadeConsultaAcessos.TelaMenuDireto(consulta);
        }

        /// <summary>Há serviço e região ou cidade a escolher na tela de escopo.</summary>
        public static bool TelaFiltroConsultaAcesso(ConsultaAcessosDTO consulta)
        {
            return FacadeConsultaAcessos.TelaFiltroConsultaAcesso(consulta);
        }

        #endregion

        #region Escopo escolhido

        /// <summary>Sem sessão (logoff de uma tela empilhada sobre o menu), um escopo vazio: o menu restaurado não tem botões.</summary>
        public static FiltroConsultaAcessosDTO FiltroConsultaAcessos => FacadeConsultaAcessos.FiltroConsultaAcessos ?? new FiltroConsultaAcessosDTO();

        /// <summary>A tela de escopo tem escolha a oferecer (mostra o botão Filtro do menu).</summary>
        public static bool EhFiltroAtivo => FacadeConsultaAcessos.EhFiltroAtivo;

        /// <summary>O escopo é por cidade (o usuário não tem regiões).</summary>
        public static bool EhFiltroCidade => FacadeConsultaAcessos.EhFiltroCidade;

        /// <summary>
        /// Like the properties above, this is evaluated on every read, so nothing is cached here.
        /// </summary>
        public static bool TemDireitoTodasRegioesEServicos => FacadeConsultaAcessos.TemDireitoTodasRegioesEServicos;

        public static string GetCidadeOuRegiao()
        {
            return FacadeConsultaAcessos.GetCidadeOuRegiao();
        }

        public static void AtualizaFiltro(FiltroConsultaAcessosDTO filtro)
        {
            FacadeConsultaAcessos.AtualizaFiltro(filtro);
        }

        public static void AtualizaFiltroInativo()
        {
            FacadeConsultaAcessos.AtualizaFiltroInativo();
        }

        public static void InicializaFiltro()
        {
            FacadeConsultaAcessos.InicializaFiltro();
        }

        /// <summary>
        /// Both flags are forwarded as given. They are not checked here against the user's rights.
        /// </summary>
        public static void TodasRegioesEServicos(bool todasRegioes, bool todosServicos)
        {
            FacadeConsultaAcessos.TodasRegioesEServicos(todasRegioes, todosServicos);
        }

        #endregion
    }
}
