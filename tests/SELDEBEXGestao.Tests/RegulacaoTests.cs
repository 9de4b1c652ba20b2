// Regulação: chamados em aberto e detalhes do chamado, pelo telefone substituto contra o serviço substituto.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CyvoVia.Interface.Fragments.Adapters;
using Xunit;

namespace SELDEBEXGestao.Tests
{
    /// <summary>
    /// Joins the non-parallel "Nucleo" collection shared by the other phone tests.
    /// </summary>
    [Collection("Nucleo")]
    public class RegulacaoTests : IClassFixture<ServicoAberto>
    {
        readonly ServicoAberto servico;

        public RegulacaoTests(ServicoAberto servico) { this.servico = servico; }

        /// <summary>Códigos dos chamados listados.</summary>
        static string Chamados(string tela) =>
            string.Join(" ", Regex.Matches(tela, @"txtCodigo: TextView ""(\d+)""").Cast<Match>().Select(m => m.Groups[1].Value));

        [Fact]
        public void ListaSocorroETransporteAmpliaPelasCaixasEAbreOsDetalhesDoPacienteEscolhido()
        {
            using (var fone = new Aparelho(servico))
            {
                // The Litoral region is chosen, yet the all-regions box starts checked, so the
                // first list spans every region.
                fone.Entra("gestor", "gestor123", "SAMU 192 Metropolitano", "Região Litoral");
                string tela = fone.Faz("tap cmdRegulacao");
                Assert.Contains("checkTodasRegioes: CheckBox [x]", tela);
                // The extracted call codes appear in the order the screen lists them.
                Assert.Equal("5101 5102 5104 5105", Chamados(tela));
                Assert.Contains("txtSituacao: TextView \"Aguardando regulação\" cor #FFFFFF", tela);
                // Unchecking all regions leaves only 5105, the call in the chosen region.
                Assert.Equal("5105", Chamados(fone.Faz("tap checkTodasRegioes")));
                tela = fone.Faz("tap checkTodosServicos");
                // With all services on and all regions off, the list is empty and its row shows
                // the no-open-calls message.
                Assert.Equal("", Chamados(tela));
                Assert.Contains("txtChamado: TextView \"Nenhum chamado em aberto.\"", tela);
                Assert.Equal("5101 5102 5104", Chamados(fone.Faz("tap checkTodasRegioes")));
                // The radio buttons switch between the rescue and transport types. Only 5103 is a
                // transport call.
                Assert.Equal("5103", Chamados(fone.Faz("tap radioTransporte")));
                Assert.Equal("5101 5102 5104", Chamados(fone.Faz("tap radioSocorro")));

                // Row 2 is call 5102. The details show the patient and each decision as one line.
                tela = fone.Faz("row RegulacaoList 2");
                Assert.Contains("txtPaciente: TextView \"José Antônio Ribeiro\"", tela);
                Assert.Contains("llDecisoes[0]: TextView \"dra.helena - 10/12/2026 09:45 - Envio de USA - Motivo: Dor torácica - Equipe: USA 01\"", tela);
                Assert.Contains("5101 5102 5104", Chamados(fone.Faz("back")));

                // Row 3 is call 5104, which has two patients, so a dialog asks which one. Picking
                // row 2 opens Bianca's details, which have no decisions.
                tela = fone.Faz("row RegulacaoList 3");
                Assert.Contains("-- diálogo: Selecione o paciente --", tela);
                Assert.Contains("txtNomePaciente: TextView \"Lucas Ferreira\"", tela);
                tela = fone.Faz("row rcvNomePaciente 2");
                Assert.Contains("txtChamado: TextView \"5104\"", tela);
                Assert.Contains("txtPaciente: TextView \"Bianca Ferreira\"", tela);
                Assert.Contains("txtSexo: TextView \"Feminino\"", tela);
                Assert.Contains("txtQueixa: TextView \"Queixa: Colisão entre carro e moto, duas vítimas.\"", tela);
                Assert.DoesNotContain("llDecisoes[0]", tela);
                // Rotating the phone keeps the same screen, apart from the title.
                Assert.Equal(Aparelho.SemTitulo(tela), Aparelho.SemTitulo(fone.Faz("gira")));

                // Back from the details keeps both the chosen radio button and the list.
                tela = fone.Faz("back");
                Assert.Contains("radioSocorro: RadioButton (o)", tela);
                Assert.Contains("5101 5102 5104", Chamados(tela));
            }
        }

        [Fact]
        public void NomesReligadosUmToqueEscolheUmaVezOPacienteDaLinha()
        {
            using (var fone = new Aparelho(servico))
            {
                var escolhidos = new List<int>();
                // The callback records each row position it is handed.
                var adapter = new AdapterRegulacaoNomePaciente(new List<string> { "Lucas Ferreira", "Bianca Ferreira" }, escolhidos.Add);
                var lista = Aparelho.Lista(adapter);
                // The empty Faz calls let the phone draw the list before and after
                // NotifyDataSetChanged, so rows are bound twice. A single click must still report
                // position 1 exactly once.
                fone.Faz();
                adapter.NotifyDataSetChanged();
                fone.Faz();
                lista.GetChildAt(1).PerformClick();
                Assert.Equal(new[] { 1 }, escolhidos);
            }
        }

        [Fact]
        public void SemODireitoDeTodasAsRegioesNaoHaCaixasEAListaFicaNoEscopo()
        {
            using (var fone = new Aparelho(servico))
            {
                fone.Entra("operador", "operador123");
                string tela = fone.Faz("tap cmdRegulacao");
                Assert.DoesNotContain("checkTodasRegioes", tela);
                // Operador lacks the all-regions right, so no boxes appear and the list holds only
                // region 10's calls 5101 and 5102.
                Assert.Equal("5101 5102", Chamados(tela));
            }
        }
    }
}
