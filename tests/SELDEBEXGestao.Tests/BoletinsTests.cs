// Boletins: pesquisa por mês, chamado e nome, páginas e download, pelo telefone substituto contra o serviço substituto.
using System.IO;
using Xunit;

namespace SELDEBEXGestao.Tests
{
    /// <summary>
    /// Joins the "Nucleo" collection, whose definition turns off parallel runs, so these
    /// phone-driven tests never overlap other tests that change the core's global state.
    /// </summary>
    [Collection("Nucleo")]
    public class BoletinsTests : IClassFixture<ServicoAberto>
    {
        readonly ServicoAberto servico;

        public BoletinsTests(ServicoAberto servico) { this.servico = servico; }

        /// <summary>
        /// Logs in as gestor, picks the Metropolitano service and the Central region, opens
        /// Bulletins and types "112026". The first test shows that the field then reads "11/2026".
        /// The search is left to each test.
        /// </summary>
        Aparelho Boletins()
        {
            var fone = new Aparelho(servico);
            fone.Entra("gestor", "gestor123", "SAMU 192 Metropolitano", "Região Central");
            fone.Faz("tap cmdBoletins", "type boletim_fragment_edtxMesAno 112026");
            return fone;
        }

        [Fact]
        public void MesComDuasPaginasAvancaVoltaEBaixaOBoletimNoAparelho()
        {
            using (var fone = Boletins())
            {
                // Worked paging: 11 bulletins at 10 rows a page give 2 pages, with 10 rows on page
                // 1 and 1 row on page 2. Next shows only while a later page exists, and Before
                // only while an earlier one does.
                string tela = fone.Faz("tap boletim_fragment_btnPesquisar");
                Assert.Contains("boletim_fragment_edtxMesAno: EditText \"11/2026\"", tela);
                Assert.Contains("boletim_fragment_txTotalBoletins: TextView \"11\"", tela);
                Assert.Contains("boletim_fragment_txTotalPaginas: TextView \"2\"", tela);
                Assert.Contains("lista, 10 linhas", tela);
                Assert.Contains("boletim_fragment_btnNext:", tela);
                Assert.DoesNotContain("boletim_fragment_btnBefore:", tela);

                tela = fone.Faz("tap boletim_fragment_btnNext");
                Assert.Contains("boletim_fragment_txPaginaAtual: TextView \"2\"", tela);
                Assert.Contains("linha 1: txtChamado: TextView \"4106\" | txtPaciente: TextView \"Vitória Ramos\"", tela);
                Assert.Contains("lista, 1 linha", tela);
                Assert.Contains("boletim_fragment_btnBefore:", tela);
                Assert.DoesNotContain("boletim_fragment_btnNext:", tela);

                Assert.Contains("Deseja fazer download deste boletim?", fone.Faz("row boletim_fragment_rcvBoletim 1"));
                tela = fone.Faz("dialog Sim");
                // The path starts after the 19-character ">> abre o arquivo: " marker and runs to
                // the next space.
                string arquivo = tela.Substring(tela.IndexOf(">> abre o arquivo: ") + 19).Split(' ')[0];
                Assert.EndsWith(Path.Combine("sdcard", "Download", "Boletim_4106_8112.pdf"), arquivo);
                Assert.Contains("Boletim_4106_8112.pdf (application/pdf)", tela);
                // Reading the file from disk proves that the PDF bytes were actually written under
                // the download folder, not just announced on screen.
                Assert.StartsWith("%PDF-", File.ReadAllText(arquivo));

                tela = fone.Faz("tap boletim_fragment_btnBefore");
                Assert.Contains("boletim_fragment_txPaginaAtual: TextView \"1\"", tela);
                Assert.Contains("linha 1: txtChamado: TextView \"4101\" | txtPaciente: TextView \"Ana Paula Martins\"", tela);
            }
        }

        [Fact]
        public void NomeFiltraEPacienteSemBoletimMostraAMensagemSemGravarArquivo()
        {
            using (var fone = Boletins())
            {
                // Two patients match "pedro", so everything fits on one page and the go-to-page
                // field is not shown.
                string tela = fone.Faz("type boletim_fragment_edtxNomePaciente pedro", "tap boletim_fragment_btnPesquisar");
                Assert.Contains("boletim_fragment_txTotalBoletins: TextView \"2\"", tela);
                Assert.Contains("linha 2: txtChamado: TextView \"4102\" | txtPaciente: TextView \"Pedro Henrique Lima\"", tela);
                Assert.DoesNotContain("fragment_boletim_edtxIrPagina:", tela);

                // The patient on row 2 has no bulletin. Confirming the download shows the warning
                // and opens no file.
                tela = fone.Faz("row boletim_fragment_rcvBoletim 2", "dialog Sim");
                Assert.Contains(">> aviso: Não há boletim disponível para este paciente!", tela);
                Assert.DoesNotContain(">> abre o arquivo", tela);
            }
        }

        [Fact]
        public void IrParaPaginaForaDoTotalOuQueNaoENumeroAvisaEFicaNaPagina()
        {
            using (var fone = Boletins())
            {
                fone.Faz("tap boletim_fragment_btnPesquisar");
                // 99 lies outside pages 1 to 2, so a dialog names the valid range.
                string tela = fone.Faz("type fragment_boletim_edtxIrPagina 99", "tap boletim_fragment_btnIrPagina");
                Assert.Contains("Página inexistente. Informe uma página de 1 a 2.", tela);
                // Each warning is closed with OK before typing again. A non-numeric entry gets its
                // own message, and the list stays on page 1 until a valid number is given.
                tela = fone.Faz("dialog OK", "type fragment_boletim_edtxIrPagina x", "tap boletim_fragment_btnIrPagina");
                Assert.Contains("Informe o número da página.", tela);
                Assert.Contains("boletim_fragment_txPaginaAtual: TextView \"1\"", tela);
                tela = fone.Faz("dialog OK", "type fragment_boletim_edtxIrPagina 2", "tap boletim_fragment_btnIrPagina");
                Assert.Contains("boletim_fragment_txPaginaAtual: TextView \"2\"", tela);
                Assert.Contains("lista, 1 linha", tela);
            }
        }
    }
}
