// Atendimentos: fila de ligações e posições do grupo, pelo telefone substituto contra o serviço substituto.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SELDEBEXGestaoServico;
using Xunit;

namespace SELDEBEXGestao.Tests
{
    /// <summary>
    /// This class shares the collection with the other tests that set SELDEBEX_SERVICO, so they
    /// never run at the same time.
    /// </summary>
    [Collection("Nucleo")]
    public class AtendimentosTests : IClassFixture<ServicoAberto>
    {
        readonly ServicoAberto servico;

        public AtendimentosTests(ServicoAberto servico) { this.servico = servico; }

        /// <summary>Valores dos pontos do gráfico, cada um com o rótulo "HH:mm".</summary>
        static string Fila(string tela) =>
            string.Join(" ", Regex.Matches(tela, @"^\s+- (\S+) ""\d\d:\d\d""", RegexOptions.Multiline).Cast<Match>().Select(m => m.Groups[1].Value));

        /// <summary>O usuário é alterado no serviço durante a sessão; o comando seguinte já fala com o serviço alterado.</summary>
        string ComUsuarioAlterado(Aparelho fone, string de, string para, string comando)
        {
            // The second host gets its own address by replacing "SELDEBEXGestao" in the fixture
            // URL with "Alterado", so both services can run at once.
            string arquivo = Path.GetTempFileName(), url = servico.Url.Replace("SELDEBEXGestao", "Alterado");
            // The data file is looked up next to the assembly that holds Dados, using the local
            // path of its CodeBase.
            string dados = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Dados).Assembly.CodeBase).LocalPath), "dados.json");
            // Replace changes every occurrence of the text, so the search text must appear only
            // where the change is meant.
            File.WriteAllText(arquivo, File.ReadAllText(dados).Replace(de, para));
            // The host is closed, and the copied file deleted, in the finally block, even when the
            // command throws.
            var host = Programa.Iniciar(url, arquivo);
            try
            {
                Environment.SetEnvironmentVariable("SELDEBEX_SERVICO", url);
                return fone.Faz(comando);
            }
            finally { host.Close(); File.Delete(arquivo); }
        }

        [Fact]
        public void MostraFilaEPosicoesDoGrupoEOutroGrupoTrocaOsDados()
        {
            using (var fone = new Aparelho(servico))
            {
                fone.Entra("gestor", "gestor123", "SAMU 192 Metropolitano", "Região Central");
                string tela = fone.Faz("tap cmdAtendimentos");
                // Twelve chart points for the gestor's default group, each labelled with a time.
                Assert.Equal("2 3 5 4 6 8 7 5 3 4 2 1", Fila(tela));
                Assert.Contains("recyclerview_posicaoAtendimento: lista, 4 linhas", tela);
                Assert.Contains("txtRamal: TextView \"2001\" cor #FFFFFF | txtAgente: TextView \"101\"", tela);

                // Switching to the regulação group replaces both the queue series and the
                // positions: 4 rows become 2.
                tela = fone.Faz("tap radioButtonRegulacaoAtendimentos");
                Assert.Equal("1 1 2 0 3 2 2 4 3 1 0 1", Fila(tela));
                Assert.Contains("recyclerview_posicaoAtendimento: lista, 2 linhas", tela);
                Assert.Contains("txtUsuario: TextView \"dra.helena\"", tela);
                Assert.DoesNotContain("ana.tarm", tela);
                Assert.DoesNotContain("txtSemPosicaoAtendimento", tela);
            }
        }

        [Fact]
        public void GrupoSemPosicoesNoServicoDoUsuarioMostraOAviso()
        {
            using (var fone = new Aparelho(servico))
            {
                // Litoral has a single service, so no scope arguments are passed.
                fone.Entra("litoral", "litoral123");
                Assert.Contains("txtUsuario: TextView \"diego.tarm\"", fone.Faz("tap cmdAtendimentos"));

                // A group with no positions in the user's service shows the notice along with an
                // empty list.
                string tela = fone.Faz("tap radioButtonRegulacaoAtendimentos");
                Assert.Contains("txtSemPosicaoAtendimento: TextView \"Nenhuma posição de atendimento encontrada.\"", tela);
                Assert.Contains("recyclerview_posicaoAtendimento: lista, 0 linhas", tela);
            }
        }

        [Fact]
        public void DireitoRetiradoDuranteASessaoVoltaAoMenuComAMensagemDoServico()
        {
            using (var fone = new Aparelho(servico))
            {
                fone.Entra("gestor", "gestor123", "SAMU 192 Metropolitano", "Região Central");
                // The list in the data copy loses its first element; the next tap returns to the
                // menu with the service's Atendimentos permission message.
                string tela = ComUsuarioAlterado(fone, "[1, 2, 3, 4, 5, 6]", "[2, 3, 4, 5, 6]", "tap cmdAtendimentos");
                Assert.Contains("== Menu ==", tela);
                Assert.Contains("O usuário não tem permissão de acesso a Atendimentos.", tela);
            }
        }

        [Fact]
        public void SenhaTrocadaDuranteASessaoSaiParaOLoginComAMensagemDoServico()
        {
            using (var fone = new Aparelho(servico))
            {
                fone.Entra("gestor", "gestor123", "SAMU 192 Metropolitano", "Região Central");
                // The given text is replaced by "trocada" in the data copy, so the session's next
                // request fails and the app falls back to the login screen.
                string tela = ComUsuarioAlterado(fone, "GPK5TXhNA8Iiy3xHFIzbhFfx7z6vPjF3EfJdVXR", "trocada", "tap cmdAtendimentos");
                Assert.Contains("== Login ==", tela);
                Assert.Contains("Usuário ou senha inválidos.", tela);
            }
        }
    }
}
