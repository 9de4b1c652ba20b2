// Testes do núcleo SELDEBEXGestaoCore: regras dos DTOs, tratamento de erros, armazenamento do Broker e o login
// pelas fachadas contra o serviço substituto aberto no próprio processo (ServicoAberto, de ConectorTests).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using SELDEBEXGestaoCore;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using SELDEBEXGestaoCore.Facades;
using SELDEBEXGestaoCore.Utils.Enums;
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using Xunit;

namespace SELDEBEXGestao.Tests
{
    /// <summary>Testes que mudam o estado global do núcleo (variáveis de ambiente, sessão): sem paralelismo.</summary>
    [CollectionDefinition("Nucleo", DisableParallelization = true)]
    public class ColecaoNucleo { }

    /// <summary>
    /// Runs in the non-parallel "Nucleo" collection because it changes process environment
    /// variables and the core's login session.
    /// </summary>
    [Collection("Nucleo")]
    public class CoreTests : IClassFixture<ServicoAberto>, IDisposable
    {
        readonly string servico, pasta;
        /// <summary>
        /// These field initializers capture the environment values before any test changes them, so
        /// Dispose can restore them afterwards.
        /// </summary>
        readonly string xdgAnterior = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        readonly string servicoAnterior = Environment.GetEnvironmentVariable(Broker.VariavelServico);

        public CoreTests(ServicoAberto aberto)
        {
            // Base address of the stub host opened by the fixture. The login test points the
            // Broker at it.
            servico = aberto.Host.BaseAddresses[0].ToString();
            // A fresh temporary folder for each test instance keeps stored credentials from
            // carrying over between tests.
            pasta = Path.Combine(Path.GetTempPath(), "coretests-" + Guid.NewGuid().ToString("N"));
            Aparelho("a");
        }

        public void Dispose()
        {
            // Logs off before restoring the variables so that a session opened by one test does
            // not reach the next.
            FacadeCredencial.Logoff();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdgAnterior);
            Environment.SetEnvironmentVariable(Broker.VariavelServico, servicoAnterior);
            if (Directory.Exists(pasta)) Directory.Delete(pasta, true);
        }

        /// <summary>Pasta de dados do aparelho (o Broker lê o caminho a cada uso).</summary>
        void Aparelho(string nome) => Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(pasta, nome));

        /// <summary>Reinicia o aplicativo: o Broker passa por outra pasta e relê o arquivo ao voltar.</summary>
        void Reinicia() { Aparelho("outro"); FacadeCredencial.RelembrarLogin(); Aparelho("a"); }

        [Fact]
        public void ErrosDoServicoViramAsExcecoesDasTelas()
        {
            // Code mapping: 1 becomes CredencialException, 2 becomes PermissaoException and 3
            // becomes ValidationException. Each exception keeps the service's message.
            Assert.Equal("expirou", Assert.Throws<CredencialException>(() => ExceptionHandler.LancarExcecoesEnumerador(new DCErro { Codigo = 1, Mensagem = "expirou" })).Message);
            Assert.Equal("negado", Assert.Throws<PermissaoException>(() => ExceptionHandler.LancarExcecoesEnumerador(new DCErro { Codigo = 2, Mensagem = "negado" })).Message);
            Assert.Equal("inválido", Assert.Throws<ValidationException>(() => ExceptionHandler.LancarExcecoesEnumerador(new DCErro { Codigo = 3, Mensagem = "inválido" })).Message);
            // A timeout counts as a connection failure and becomes a ValidationException with
            // readable text.
            Assert.Contains("não respondeu", Assert.Throws<ValidationException>(() => ExceptionHandler.LancarExcecoesConexao(new TimeoutException())).Message);
            ExceptionHandler.LancarExcecoesConexao(new InvalidOperationException()); // não é falha de conexão: retorna
        }

        [Fact]
        public void ServicoForaDoArDaMensagemLegivel()
        {
            // Takes a free port and releases it again, so nothing listens there and the logon has
            // to fail to connect.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            Environment.SetEnvironmentVariable(Broker.VariavelServico, $"http://localhost:{porta}/SELDEBEXGestao");

            // The failure reaches the caller as a ValidationException with a readable message, not
            // as a raw communication exception.
            var ex = Assert.Throws<ValidationException>(() => FacadeCredencial.LogonComCredencial(new CredencialDTO("gestor", "gestor123", false, "t", false)));
            Assert.StartsWith("Não foi possível conectar ao servidor", ex.Message);
        }

        [Fact]
        public void MesDosFiltrosEmMMAAAA()
        {
            // Month parsing: "03/2026" becomes 1 March 2026, a blank month gives null, and month
            // 13 fails with a message that quotes the text typed.
            Assert.Equal(new DateTime(2026, 3, 1), new FiltroRelatorioDTO("03/2026").Mes);
            Assert.Null(new FiltroBoletinsDTO(" ", "", "").Mes);
            Assert.Contains("13/2026", Assert.Throws<ValidationException>(() => new FiltroRelatorioDTO("13/2026")).Message);
            // A value such as "51a" in the second argument is rejected as well.
            Assert.Throws<ValidationException>(() => new FiltroBoletinsDTO("", "51a", ""));
        }

        [Fact]
        public void ItemDeRelatorioTemCorEPercentualComValor()
        {
            // Worked colour: 38, 100 and 7 are hex 26, 64 and 07, giving "#266407". The percentage
            // 12.5 shows with two decimals, a comma as separator, and the raw value in
            // parentheses.
            var item = new ItemRelatorioDTO(new DCRelatoriosResposta_V2_15_0.ItemRelatorio { CorR = 38, CorG = 100, CorB = 7, Percentual = 12.5m, Valor = 34 });
            Assert.Equal("#266407", item.Cor);
            Assert.Equal("12,50% (34)", item.GetPercentualComValor());
        }

        [Fact]
        public void CredencialSoFicaGuardadaComLembrar()
        {
            // The ID is loaded before storing, so the check after the restart proves that it
            // survives.
            string id = FacadeCredencial.CarregaID();
            Broker.GuardaCredencial(new CredencialDTO("ana", "segredo", true, id, false));
            // Restarting makes the Broker read from disk, so the assertions test what was
            // persisted rather than what is held in memory.
            Reinicia();
            CredencialDTO lembrada = FacadeCredencial.RelembrarLogin();
            Assert.Equal("ana", lembrada.Usuario);
            Assert.True(lembrada.RememberMe);
            // The stored password equals the encoded form of "segredo".
            Assert.Equal(CredencialDTO.CodificaSenha("segredo"), lembrada.SenhaCodificada);
            Assert.Equal(id, FacadeCredencial.CarregaID());

            // The same credential with remember turned off: after a restart, no user comes back.
            Broker.GuardaCredencial(new CredencialDTO("ana", "segredo", false, id, false));
            Reinicia();
            Assert.Null(FacadeCredencial.RelembrarLogin().Usuario);
        }

        [Fact]
        public void LoginEUmaConsultaPorAreaPelasFachadas()
        {
            Environment.SetEnvironmentVariable(Broker.VariavelServico, servico);
            string id = FacadeCredencial.CarregaID();
            // A wrong password raises CredencialException, and its message contains "inválid".
            Assert.Contains("inválid", Assert.Throws<CredencialException>(() => FacadeCredencial.LogonComCredencial(new CredencialDTO("gestor", "errada", false, id, false))).Message);

            // Operador: um serviço e uma região → menu direto, sem direito a Atendimentos.
            Assert.True(FacadeCredencial.LogonComCredencial(new CredencialDTO("operador", "operador123", false, id, false)));
            // The access data is cleared and then saved, so the checks below read the data for the
            // operador login just made.
            FacadeConsultaAcessos.LimpaConsultaAcessos();
            FacadeConsultaAcessos.SalvaConsultaAcessos();
            // A single service and a single region lead straight to the menu, and the scope filter
            // stays inactive.
            Assert.True(FacadeConsultaAcessos.TelaMenuDireto(FacadeConsultaAcessos.RecuperaConsultaAcessos()));
            FacadeConsultaAcessos.AtualizaFiltroInativo();
            FiltroConsultaAcessosDTO filtro = FacadeConsultaAcessos.FiltroConsultaAcessos;
            Assert.True(filtro.DireitoMenuRegulacao && !filtro.DireitoMenuAtendimentos && !FacadeConsultaAcessos.EhFiltroAtivo);
            Assert.Equal("Região Central", FacadeConsultaAcessos.GetCidadeOuRegiao());

            // The facades query inside the logged-in user's scope without receiving it as an
            // argument.
            var chamados = FacadeChamados.ConsultaChamados(new FiltroChamadosDTO { ExibirChamadosSocorro = true });
            Assert.Contains(5102, chamados.Select(c => c.Codigo));
            // A decision renders as user, date and time, then the decision text, joined by " - ".
            Assert.StartsWith("dra.helena - 10/12/2026 09:45 - Envio de USA", FacadeChamados.ConsultaDetalhesChamado(5102).Pacientes[0].Decisoes[0].ToString());
            Assert.Equal(3, FacadeEquipes.ConsultaFiltrosEquipes().Count);
            Assert.Contains("USA 01", FacadeEquipes.ConsultaEquipes(new FiltroEquipeDTO()).Select(e => e.Nome));
            var boletins = new FiltroBoletinsDTO("11/2026", "", "");
            Assert.True(FacadeBoletins.ConsultaQuantidadeBoletins(boletins) > 2);
            // Arguments 1 and 2 return two patients out of the larger November count.
            Assert.Equal(2, FacadeBoletins.ConsultaBoletins(boletins, 1, 2).Pacientes.Count);
            // Operador lacks the Atendimentos right, so the facade throws PermissaoException
            // instead of returning data.
            Assert.Throws<PermissaoException>(() => FacadeAtendimentos.ConsultaFilaLigacao(eTipoFilaLigacao.Atendimento));

            // Gestor: vários serviços e regiões → tela de escopo; Atendimentos e Relatórios no escopo escolhido.
            FacadeCredencial.Logoff();
            // Logoff above ends the operador session before the gestor logs in.
            FacadeCredencial.LogonComCredencial(new CredencialDTO("gestor", "gestor123", false, id, false));
            FacadeConsultaAcessos.LimpaConsultaAcessos();
            FacadeConsultaAcessos.SalvaConsultaAcessos();
            ConsultaAcessosDTO acessos = FacadeConsultaAcessos.RecuperaConsultaAcessos();
            // Several services and regions lead to the scope screen, and the filter is active.
            Assert.True(!FacadeConsultaAcessos.TelaMenuDireto(acessos) && FacadeConsultaAcessos.EhFiltroAtivo);
            // Chooses the first service and the first region with all cities. The Atendimentos and
            // Relatórios facades then run inside that scope.
            FacadeConsultaAcessos.AtualizaFiltro(new FiltroConsultaAcessosDTO(acessos.Direitos, acessos.Servicos[0], acessos.Regioes[0], acessos.Cidades));
            Assert.NotEmpty(FacadeAtendimentos.ConsultaFilaLigacao(eTipoFilaLigacao.Atendimento));
            Assert.NotEmpty(FacadeAtendimentos.ConsultaPosicoesAtendimento(eTipoFilaLigacao.Regulacao));
            Assert.True(FacadeRelatorios.RelTotalAtendimentos(new FiltroRelatorioDTO("11/2026")).Resposta[0].Valor > 0);
        }
    }
}
