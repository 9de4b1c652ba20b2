// Ambulâncias: marcadores das equipes, busca, tela de filtro, chips e janela do marcador, pelo telefone contra o serviço.
using System.Text.RegularExpressions;
using Xunit;

namespace SELDEBEXGestao.Tests
{
    /// <summary>
    /// xUnit never runs tests of the same collection in parallel; this matters because Aparelho
    /// sets the process-wide SELDEBEX_SERVICO variable, which each test in the collection reads.
    /// </summary>
    [Collection("Nucleo")]
    public class AmbulanciasTests : IClassFixture<ServicoAberto>
    {
        /// <summary>
        /// IClassFixture gives every test in this class the same running service instance.
        /// </summary>
        readonly ServicoAberto servico;

        public AmbulanciasTests(ServicoAberto servico) { this.servico = servico; }

        /// <summary>
        /// Counts the marker lines by their two-space indent plus the opening quote, so the
        /// "câmera" line and the popup lines are not counted.
        /// </summary>
        static int Marcadores(string tela) => Regex.Matches(tela, "  marcador \"").Count;

        /// <summary>
        /// Builds the exact text of a filter chip button; tests assert its presence or absence to
        /// tell which statuses are still shown.
        /// </summary>
        static string Chip(string nome) => $"cmdFiltroListagem: Button \"{nome}\"";

        [Fact]
        public void MapaMostraAsEquipesEOFiltroABuscaEOChipReduzemOsMarcadores()
        {
            using (var fone = new Aparelho(servico))
            {
                // Gestor has more than one service, so Entra also picks the service and region on
                // the scope screen.
                fone.Entra("gestor", "gestor123", "SAMU 192 Metropolitano", "Região Central");
                string tela = fone.Faz("tap cmdAmbulancias");
                Assert.Contains("checkRegioesNovo: CheckBox [x] \"Todas as regiões\"", tela);
                Assert.Contains("marcador \"USA 01\" (-25.4284, -49.2733) ícone icon_checkin #FFA500", tela);
                Assert.Contains("marcador \"USB 02\" (-25.4411, -49.2769) ícone icon_ambulancia_verde", tela);
                Assert.Contains("marcador \"USB 03\" (-25.5302, -49.2031) ícone icon_ambulancia_vermelho", tela);
                Assert.DoesNotContain("MOTO 04", tela);
                // All regions are checked, yet MOTO 04 still has no marker, leaving 7 in total.
                Assert.Equal(7, Marcadores(tela));

                tela = fone.Faz("tap cmdFiltroEquipes");
                Assert.Contains("cbFiltro: CheckBox [ ] \"Fora de serviço\"", tela);
                // Unchecking Livre and confirming removes the LIV chip and the green USB 02, so 7
                // becomes 5.
                tela = fone.Faz("tap Livre", "tap cmdOk");
                Assert.DoesNotContain(Chip("LIV"), tela);
                Assert.Contains(Chip("DES"), tela);
                Assert.DoesNotContain("USB 02", tela);
                Assert.Equal(5, Marcadores(tela));

                // Tapping the DES chip removes that status as well: USA 01 goes and 5 becomes 3.
                tela = fone.Faz("tap DES");
                Assert.DoesNotContain(Chip("DES"), tela);
                Assert.DoesNotContain("USA 01", tela);
                Assert.Equal(3, Marcadores(tela));

                // The case-insensitive search leaves only USB 03, and the camera moves to the same
                // coordinates asserted for it above, at zoom 18.
                tela = fone.Faz("type svEquipe usb 03", "ime svEquipe");
                Assert.Equal(1, Marcadores(tela));
                Assert.Contains("câmera (-25.5302, -49.2031) zoom 18", tela);

                // In the popup the crew names are joined by a newline, and the event text is shown
                // in red.
                tela = fone.Faz("marker USB 03");
                Assert.Contains("lPopupInformacaoTripulacao: TextView \"Célia Prado\\nJorge Batista\"", tela);
                Assert.Contains("lPopupInformacaoEvento: TextView \"Chamado 5103 - transferência\" cor #FF0000", tela);
                Assert.Contains("lPopupInformacaoDestino: TextView \"Hospital Evangélico\"", tela);

                fone.Faz("back", "tap cmdLogout", "tap cmdSim");
            }
        }

        [Fact]
        public void FiltroEscolhidoFicaAoReabrirOMapaEOLogoffORestaura()
        {
            // The filter chosen here must survive leaving and reopening the map, but not a logoff.
            using (var fone = new Aparelho(servico))
            {
                fone.Entra("gestor", "gestor123", "SAMU 192 Metropolitano", "Região Central");
                fone.Faz("tap cmdAmbulancias");
                fone.Faz("tap cmdFiltroEquipes");
                fone.Faz("tap Livre", "tap cmdOk");
                fone.Faz("back");
                string tela = fone.Faz("tap cmdAmbulancias");
                Assert.DoesNotContain(Chip("LIV"), tela);
                Assert.Equal(5, Marcadores(tela));

                // After logout and a new login, the LIV chip and all 7 markers are back.
                fone.Faz("back", "tap cmdLogout", "tap cmdSim");
                fone.Entra("gestor", "gestor123", "SAMU 192 Metropolitano", "Região Central");
                tela = fone.Faz("tap cmdAmbulancias");
                Assert.Contains(Chip("LIV"), tela);
                Assert.Equal(7, Marcadores(tela));
                fone.Faz("back", "tap cmdLogout", "tap cmdSim");
            }
        }

        [Fact]
        public void SemODireitoNaoHaCaixasDeTodasRegioesEOMapaFicaNaRegiao()
        {
            using (var fone = new Aparelho(servico))
            {
                // With only user and password, Entra returns after the login, without a scope
                // screen.
                fone.Entra("operador", "operador123");
                string tela = fone.Faz("tap cmdAmbulancias");
                Assert.DoesNotContain("checkRegioesNovo", tela);
                // Without the all-regions checkbox, only the 3 markers of the user's region
                // appear, and USB 11 is absent.
                Assert.Equal(3, Marcadores(tela));
                Assert.DoesNotContain("USB 11", tela);

                // For an available unit the event text is green, and the destination line is left
                // out entirely.
                tela = fone.Faz("marker USB 02");
                Assert.Contains("lPopupInformacaoEvento: TextView \"Disponível na base\" cor #00FF00", tela);
                Assert.DoesNotContain("lPopupInformacaoDestino", tela);
            }
        }
    }
}
