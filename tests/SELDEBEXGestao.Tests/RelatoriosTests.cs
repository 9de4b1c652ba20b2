// Relatórios: decisões do mês e o detalhamento por motivo e sexo, pelo telefone substituto contra o serviço substituto.
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using CyvoVia;
using CyvoVia.EnumsDroid;
using CyvoVia.Interface.Fragments;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using Xunit;

namespace SELDEBEXGestao.Tests
{
    /// <summary>
    /// Joins the non-parallel "Nucleo" collection shared by the other phone tests.
    /// </summary>
    [Collection("Nucleo")]
    public class RelatoriosTests : IClassFixture<ServicoAberto>
    {
        readonly ServicoAberto servico;

        public RelatoriosTests(ServicoAberto servico) { this.servico = servico; }

        /// <summary>
        /// Types the month digits, taps search and returns the resulting screen.
        /// </summary>
        static string Mes(Aparelho fone, string mes) => fone.Faz($"type edtxMesAno {mes}", "tap btnPesquisar");

        /// <summary>
        /// Logs in as gestor with Metropolitano and Central, then opens Reports. No month is
        /// searched yet.
        /// </summary>
        Aparelho Relatorios()
        {
            var fone = new Aparelho(servico);
            fone.Entra("gestor", "gestor123", "SAMU 192 Metropolitano", "Região Central");
            fone.Faz("tap cmdRelatorios");
            return fone;
        }

        [Fact]
        public void DecisoesDoMesDetalhamentoMaisEstreitoEVoltarMostraOsMesmosNumeros()
        {
            using (var fone = Relatorios())
            {
                string mes = Mes(fone, "112026");
                Assert.Contains("txtMesAno: TextView \"11/2026\"", mes);
                // Worked numbers: the total is 10, 7 missions give 70,00% and 2 orientations give
                // 20,00%. Each percentage has a comma decimal and the count in parentheses.
                Assert.Contains("txtTotal: TextView \"Total: 10\"", mes);
                Assert.Contains("txtNome: TextView \"Missões enviadas\" cor #266489", mes);
                Assert.Contains("txtPercentual: TextView \"70,00% (7)\"", mes);
                Assert.Contains("linha 1: txtNome: TextView \"Orientação médica\" cor #00ACC1 | txtPercentual: TextView \"20,00% (2)\"", mes);

                // By call reason, the 7 missions narrow further: Clínico has 4 of 7, which is
                // 57.14%.
                string motivo = fone.Faz("tap btnMotivoChamado");
                Assert.Contains("Missões enviadas por motivo do chamado", motivo);
                Assert.Contains("txtTotal: TextView \"Total: 7\"", motivo);
                Assert.Contains("linha 1: txtNome_MotivoCH: TextView \"Clínico\" cor #4CAF50 | txtPercentual_MotivoCH: TextView \"57,14% (4)\"", motivo);

                // Row 1's Sexo button narrows Clínico's 4 missions: 2 with sex not informed make
                // 50%.
                string sexo = fone.Faz("row rcvRelatorio 1 btnSexo");
                Assert.Contains("Missões enviadas por sexo", sexo);
                Assert.Contains("txtTotal: TextView \"Total: 4\"", sexo);
                Assert.Contains("linha 1: txtNome_Sexo: TextView \"Não informado\" cor #9E9E9E | txtPercentual_Sexo: TextView \"50,00% (2)\"", sexo);

                // The full screen text is compared, so each back step must show exactly the
                // numbers that level had before.
                Assert.Equal(motivo, fone.Faz("back"));
                Assert.Equal(mes, fone.Faz("back"));
            }
        }

        /// <summary>
        /// Each step must change the screen, keep the month 11/2026, and survive rotation unchanged
        /// apart from the title. It always starts from a fresh November search.
        /// </summary>
        static void GiraEmCadaPasso(Aparelho fone, params string[] passos)
        {
            string anterior = Mes(fone, "112026");
            foreach (string passo in passos)
            {
                string tela = Aparelho.SemTitulo(fone.Faz(passo));
                Assert.NotEqual(Aparelho.SemTitulo(anterior), tela);
                Assert.Contains("txtMesAno: TextView \"11/2026\"", tela);
                // The rotated screen becomes the baseline for the next step, so each step is
                // compared with what the rotation left.
                Assert.Equal(tela, Aparelho.SemTitulo(anterior = fone.Faz("gira")));
            }
        }

        [Fact]
        public void DetalhamentoGiradoMostraOMesmoRelatorio()
        {
            using (var fone = Relatorios())
            {
                // Four drill-downs, then four back presses return to the month screen before the
                // team-type chain is checked.
                GiraEmCadaPasso(fone, "tap btnMotivoChamado", "row rcvRelatorio 1 btnSexo", "row rcvRanking 1 btnGravidade", "row rcvRelatorio 1 btnTipoSocorro");
                for (int i = 0; i < 4; i++)
                    fone.Faz("back");
                GiraEmCadaPasso(fone, "tap btnTipoEquipe", "row rcvRanking 1");
            }
        }

        /// <summary>
        /// Builds a one-item list with the given value, used to change a row's content from zero to
        /// non-zero.
        /// </summary>
        static List<ItemRelatorioDTO> Itens(int valor) =>
            new List<ItemRelatorioDTO> { new ItemRelatorioDTO(new DCRelatoriosResposta_V2_15_0.ItemRelatorio { Codigo = 1, Nome = "Clínico", Valor = valor }) };

        [Fact]
        public void LinhaDeItemZeradoReaproveitadaParaItemComValorMostraOsBotoes()
        {
            using (var fone = new Aparelho(servico))
            {
                var filtro = new FiltroRelatorioDTO("11/2026");
                // Each adapter starts with an item valued 0 and is later updated to 3, so the same
                // row views are rebound with new data.
                var gravidade = new AdapterRelGravidade(Itens(0), null, EnumTipoEventoMotivoCH.gravidade, filtro);
                var sexo = new AdapterRelSexo(Itens(0), null, EnumTipoEventoMotivoCH.sexo, filtro);
                var socorro = new AdapterTipoSocorro(Itens(0), null, EnumTipoEventoMotivoCH.tipoSocorro, filtro);
                var listas = new[] { Aparelho.Lista(gravidade), Aparelho.Lista(sexo), Aparelho.Lista(socorro) };
                // The empty Faz calls draw the rows, first with zero values and then after
                // AtualizaLista.
                fone.Faz();
                gravidade.AtualizaLista(Itens(3), null);
                sexo.AtualizaLista(Itens(3), null);
                socorro.AtualizaLista(Itens(3), null);
                fone.Faz();
                foreach (var lista in listas)
                {
                    View linha = lista.GetChildAt(0);
                    // Looks up all three button ids and drops those missing. Each row holds two of
                    // them, and both must be visible once the value is no longer zero.
                    var botoes = new[] { Resource.Id.btnSexo, Resource.Id.btnGravidade, Resource.Id.btnTipoSocorro }
                        .Select(id => linha.FindViewById<Button>(id)).Where(b => b != null);
                    Assert.Equal(new[] { ViewStates.Visible, ViewStates.Visible }, botoes.Select(b => b.Visibility).ToArray());
                }
            }
        }

        [Fact]
        public void MesSemRegistrosLimpaATela()
        {
            using (var fone = Relatorios())
            {
                // November is searched first, so the October search has to clear a screen that was
                // already filled.
                Mes(fone, "112026");
                string tela = Mes(fone, "102026");
                Assert.Contains("txtMesAno: TextView \"Mês/Ano\"", tela);
                // A month with no records restores the placeholder texts and leaves the list
                // empty.
                Assert.Contains("txtTotal: TextView \"Total: 0000\"", tela);
                Assert.Contains("rcvRelDecisao: lista, 0 linhas", tela);
                Assert.DoesNotContain("btnTipoEquipe", tela);
                // No dialog appears, so an empty month is not treated as an error.
                Assert.DoesNotContain("diálogo", tela);
            }
        }

        [Fact]
        public void MesImpossivelMostraAMensagem()
        {
            using (var fone = Relatorios())
            {
                // Month 13 after a filled November shows the format message and resets the screen
                // as an empty month does.
                Mes(fone, "112026");
                string tela = Mes(fone, "132026");
                Assert.Contains("Mês inválido: \"13/2026\". Informe o mês no formato MM/AAAA.", tela);
                Assert.Contains("txtTotal: TextView \"Total: 0000\"", tela);
                Assert.DoesNotContain("btnTipoEquipe", tela);
            }
        }
    }
}
