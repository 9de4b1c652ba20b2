// Testes do conector SELDEBEXGestaoConnectorWCF contra o serviço substituto do SELDEBEX Gestão (stubs/SELDEBEXGestaoServico),
// aberto no próprio processo numa porta livre, com os dados de dados.json.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using SELDEBEXGestaoInterfaceService;
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using SELDEBEXGestaoInterfaceService.V2_18_0.DataContracts;
using Xunit;
using V12 = SELDEBEXGestaoInterfaceService.V2_12_10.DataContracts;

namespace SELDEBEXGestao.Tests
{
    /// <summary>
    /// One running stub service per test class. xUnit builds this fixture once for the class and
    /// disposes it after the class's tests, so all of those tests share the host and the connector
    /// built on its URL.
    /// </summary>
    public sealed class ServicoAberto : IDisposable
    {
        public readonly ServiceHost Host;
        public readonly string Url;
        public readonly SELDEBEXGestaoConnectorWCF Conector;

        public ServicoAberto()
        {
            // Binding to port 0 makes the system choose a free loopback port. The listener is
            // stopped only to release that port before the service host opens on it.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            Url = $"http://localhost:{((IPEndPoint)livre.LocalEndpoint).Port}/SELDEBEXGestao";
            livre.Stop();
            Host = SELDEBEXGestaoServico.Programa.Iniciar(Url);
            Conector = new SELDEBEXGestaoConnectorWCF(Url, "", "", 10, 10, 10, 10);
        }

        /// <summary>
        /// Closing the host releases the port once the class's tests are done.
        /// </summary>
        public void Dispose() => Host.Close();
    }

    public class ConectorTests : IClassFixture<ServicoAberto>
    {
        readonly SELDEBEXGestaoConnectorWCF c;

        public ConectorTests(ServicoAberto servico) { c = servico.Conector; }

        /// <summary>
        /// Passwords travel as Base64 of the SHA-256 hash of their UTF-8 bytes. The tests below
        /// show the stub accepts this form for correct passwords and rejects it for wrong ones.
        /// </summary>
        static string Codifica(string senha) => Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(senha)));

        static DCCredencial Credencial(string usuario, string senha) => new DCCredencial { Usuario = usuario, SenhaCodificada = Codifica(senha), Instalacao = "teste" };

        /// <summary>
        /// "Gestor" is written with a capital letter, yet TesteCredenciais below accepts it, so the
        /// stub matches this user name regardless of that case.
        /// </summary>
        static readonly DCCredencial Gestor = Credencial("Gestor", "gestor123"), Operador = Credencial("operador", "operador123");

        static readonly DCEscopo Metropolitano = new DCEscopo { CodServico = 1 };

        [Fact]
        public void VersaoELoginV2_12_10()
        {
            // The service reports version 2.18.0 while login is checked through the older V2_12_10
            // contract. Error code 1 marks a bad credential. A correct login returns no error
            // object at all.
            Assert.Contains("2.18.0", c.VersaoServico());
            Assert.Equal(1, c.TesteLogin(new V12.DCLogin { Usuario = "gestor", SenhaCodificada = Codifica("errada") }).Erro.Codigo);
            Assert.Null(c.TesteLogin(new V12.DCLogin { Usuario = "gestor", SenhaCodificada = Codifica("gestor123") }).Erro);
        }

        [Fact]
        public void TesteCredenciaisAceitaCertaERecusaErrada()
        {
            Assert.Null(c.TesteCredenciais(Gestor).Erro);
            var erro = c.TesteCredenciais(Credencial("gestor", "errada")).Erro;
            Assert.Equal(1, erro.Codigo);
            Assert.False(string.IsNullOrEmpty(erro.Mensagem));
        }

        [Fact]
        public void AcessosEParametrizacao()
        {
            var acessos = c.ConsultaAcessos(Operador);
            // Operador holds rights 2, 3 and 4, not the gestor's full set of 1 to 6 (see
            // ChannelFactoryV2_15_0). The permission tests below rely on this difference.
            Assert.Equal(new[] { 2, 3, 4 }, acessos.Direitos);
            Assert.Equal(1, acessos.Servicos.Single().Codigo);
            Assert.Equal(10, acessos.Regioes.Single().Codigo);
            Assert.Equal(new[] { 100, 101 }, acessos.Cidades.Select(x => x.Codigo));
            Assert.Equal(30, c.ConsultaParametrizacao_V2_15_0(Operador).Resposta.TempoAtualizacao);
        }

        [Fact]
        public void ChamadosPorEscopoETipoEAmpliacaoV2_18_0()
        {
            var socorro = new DCConsultaChamados_V2_15_0.FiltroChamados { ExibirChamadosSocorro = true };
            // Region 10 alone yields calls 5101 and 5102. The V2_18_0 scope with TodasRegioes adds
            // 5104 for gestor. Operador asking for that same wider scope gets error code 2.
            var central = c.ConsultaChamados_V2_15_0(Gestor, new DCEscopo { CodServico = 1, CodRegiao = 10 }, socorro).Chamados;
            Assert.Equal(new[] { 5101, 5102 }, central.Select(x => x.Codigo));
            Assert.Equal("09:40", central[1].Hora);
            var escopo = new DCEscopo_V2_18_0 { CodServico = 1, CodRegiao = 10, TodasRegioes = true };
            Assert.Equal(new[] { 5101, 5102, 5104 }, c.ConsultaChamados_V2_18_0(Gestor, escopo, socorro).Chamados.Select(x => x.Codigo));
            Assert.Equal(2, c.ConsultaChamados_V2_18_0(Operador, escopo, socorro).Erro.Codigo);

            // Call 5104 carries two patients. The second decision of the first patient is flagged
            // as support.
            var detalhes = c.ConsultaDetalhesChamado_V2_15_0(Gestor, 5104);
            Assert.Equal("carla.tarm", detalhes.Chamado.UsuarioAbertura);
            Assert.Equal(new[] { "Lucas Ferreira", "Bianca Ferreira" }, detalhes.Pacientes.Select(p => p.Nome));
            Assert.True(detalhes.Pacientes[0].Decisoes[1].Apoio);
        }

        [Fact]
        public void EquipesFiltrosEDetalhes()
        {
            var filtros = c.ConsultaFiltrosEquipes_V2_15_0(Gestor);
            // Only situations marked as an initial state go into the default filter. Code 5 is not
            // among them, and with these situations the Metropolitano service lists five teams.
            var situacoes = filtros.SituacoesEquipe.Where(f => f.EstadoInicial).Select(f => f.Codigo).ToArray();
            Assert.DoesNotContain(5, situacoes);
            var iniciais = new DCConsultaEquipes_V2_15_0.FiltroEquipes { SituacaoEquipe = situacoes };
            Assert.Equal(new[] { "USA 01", "USB 02", "USB 03", "USB 11", "USA 12" }, c.ConsultaEquipes_V2_15_0(Gestor, Metropolitano, iniciais).Equipes.Select(e => e.Nome));
            var todos = new DCEscopo_V2_18_0 { CodServico = 1, TodosServicos = true, TodasRegioes = true };
            // The name filter "usa" matches teams named "USA", so the match ignores case. Across
            // all services and regions it finds teams 101 and 201.
            var porNome = new DCConsultaEquipes_V2_15_0.FiltroEquipes { NomeEquipe = "usa", TipoChamado = new[] { 1 } };
            Assert.Equal(new[] { 101, 201 }, c.ConsultaEquipes_V2_18_0(Gestor, todos, porNome).Equipes.Select(e => e.Codigo));

            var detalhes = c.ConsultaDetalhesEquipes_V2_15_0(Gestor, 101);
            Assert.Equal(3, detalhes.Integrantes.Length);
            Assert.Equal("Hospital Universitário Cajuru", detalhes.Destino);
            // The colour arrives as three separate bytes, here 255, 165 and 0.
            Assert.Equal(new byte[] { 255, 165, 0 }, new[] { detalhes.CorR, detalhes.CorG, detalhes.CorB });
        }

        [Fact]
        public void FilaEPosicoesPorGrupo()
        {
            // The queue for group 2 has 12 points, and the first and last times are 55 minutes
            // apart. The fourth point has no quantity and comes back as null.
            var fila = c.ConsultaFilaLigacoes_V2_15_0(Gestor, 2).Dados;
            Assert.Equal(12, fila.Length);
            Assert.Null(fila[3].Quantidade);
            Assert.Equal(TimeSpan.FromMinutes(55), fila.Last().DataHora - fila.First().DataHora);
            // Group 1 has four attendance positions and group 2 has two.
            Assert.Equal(4, c.ConsultaPosicoesAtendimento_V2_15_0(Gestor, 1).Posicoes.Length);
            Assert.Equal(new[] { "dra.helena", "dr.marcos" }, c.ConsultaPosicoesAtendimento_V2_15_0(Gestor, 2).Posicoes.Select(p => p.Usuario));
        }

        [Fact]
        public void BoletinsContagemPaginaEDownload()
        {
            var novembro = new DCFiltroBoletins_V2_15_0 { Mes = new DateTime(2026, 11, 20) };
            Assert.Equal(12, c.ConsultaQuantidadeBoletins_V2_15_0(Gestor, Metropolitano, novembro).Quantidade);
            // There are 12 November bulletins. Asking from position 11 leaves only the 11th and
            // 12th, patients 8111 and 8112, even though the last argument is 20.
            Assert.Equal(new[] { 8111, 8112 }, c.ConsultaBoletins_V2_15_0(Gestor, Metropolitano, novembro, 11, 20).Pacientes.Select(p => p.CodigoPaciente));
            var jose = c.ConsultaBoletins_V2_15_0(Gestor, Metropolitano, new DCFiltroBoletins_V2_15_0 { NomePaciente = "jose" }, 1, 10).Pacientes.Single();

            var boletim = c.DownloadBoletim_V2_15_0(Gestor, jose.CodigoPaciente);
            Assert.Equal("Boletim_5102_9102.pdf", boletim.Resposta.Nome);
            // Tamanho must equal the number of content bytes, and the bytes must open with the PDF
            // header.
            Assert.Equal(boletim.Resposta.Conteudo.Length, boletim.Resposta.Tamanho);
            Assert.StartsWith("%PDF-", Encoding.ASCII.GetString(boletim.Resposta.Conteudo));
            // Patient 8104 has no bulletin. The absence comes back as a null answer with no error,
            // not as a failure.
            var semBoletim = c.DownloadBoletim_V2_15_0(Gestor, 8104);
            Assert.Null(semBoletim.Erro);
            Assert.Null(semBoletim.Resposta);
        }

        [Fact]
        public void RelatorioDeDecisoesComPercentuais()
        {
            var filtro = new DCFiltroRelatorio_V2_15_0 { Mes = new DateTime(2026, 11, 1) };
            var decisoes = c.RelDecisoes_V2_15_0(Gestor, Metropolitano, filtro).Resposta;
            Assert.Equal("Missões enviadas", decisoes[0].Nome);
            // Worked percentage: the four values total 22, and 16 / 22 = 0.72727, which shows
            // rounded as 72.73. The total-attendances report returns the same 22.
            Assert.Equal(new[] { 16, 3, 2, 1 }, decisoes.Select(i => i.Valor));
            Assert.Equal(72.73m, decisoes[0].Percentual);
            Assert.Equal(22, c.RelTotalAtendimentos_V2_15_0(Gestor, Metropolitano, filtro).Resposta[0].Valor);
            // Setting Sexo narrows the gravity report to two items that split 2 to 1, giving 66.67
            // and 33.33.
            filtro.Sexo = 2;
            Assert.Equal(new[] { 66.67m, 33.33m }, c.RelMissoesPorGravidade_V2_15_0(Gestor, Metropolitano, filtro).Resposta.Select(i => i.Percentual));
            // A filter without a month is rejected with code 3, the validation error.
            Assert.Equal(3, c.RelMissoesPorGravidade_V2_15_0(Gestor, Metropolitano, new DCFiltroRelatorio_V2_15_0()).Erro.Codigo);
        }

        [Fact]
        public void ChannelFactoryV2_15_0()
        {
            // Calls the raw channel client instead of the connector wrapper. Gestor holds all six
            // rights.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, c.GetClient_V2_15_0().ConsultaAcessos(Gestor).Direitos);
        }

        [Fact]
        public void UsuarioSemDireitoRecebeCodigo2()
        {
            // Operador lacks the reports right, so the service answers with code 2 and names the
            // Relatórios area in the message.
            var erro = c.RelTotalAtendimentos_V2_15_0(Operador, Metropolitano, new DCFiltroRelatorio_V2_15_0 { Mes = new DateTime(2026, 11, 1) }).Erro;
            Assert.Equal(2, erro.Codigo);
            Assert.Contains("Relatórios", erro.Mensagem);
        }
    }
}
