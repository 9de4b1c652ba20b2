// Login, escolha do escopo, menu pelos direitos e logout, pelo telefone substituto contra o serviço substituto.
using Xunit;

namespace SELDEBEXGestao.Tests
{
    /// <summary>
    /// Joins the non-parallel "Nucleo" collection shared by the other core and phone tests.
    /// </summary>
    [Collection("Nucleo")]
    public class LoginTests : IClassFixture<ServicoAberto>
    {
        readonly ServicoAberto servico;

        public LoginTests(ServicoAberto servico) { this.servico = servico; }

        [Fact]
        public void SenhaErradaMostraAMensagemDoServicoENaoSaiDoLogin()
        {
            using (var fone = new Aparelho(servico))
            {
                // With a wrong password the phone stays on the Login screen and shows the
                // service's message text.
                string tela = fone.Entra("gestor", "errada");
                Assert.Contains("== Login ==", tela);
                Assert.Contains("Usuário ou senha inválidos.", tela);
            }
        }

        [Fact]
        public void UmServicoEUmaRegiaoVaiDiretoAoMenuComOsBotoesDosDireitos()
        {
            using (var fone = new Aparelho(servico))
            {
                // Operador needs no scope choice, so only the user name and password are passed.
                string tela = fone.Entra("operador", "operador123");
                Assert.Contains("== Menu ==", tela);
                Assert.Contains("txtCidade: TextView \"Região Central\"", tela);
                Assert.Contains("cmdRegulacao:", tela);
                Assert.DoesNotContain("cmdAtendimentos:", tela);
                Assert.DoesNotContain("cmdRelatorios:", tela);
                // Only the Regulação button shows for operador's rights, and there is no filter
                // button because there is no scope to choose.
                Assert.DoesNotContain("cmdFiltro:", tela);
            }
        }

        [Fact]
        public void VariosServicosPassamPeloEscopoELembrarEntraSemRedigitarAposReligar()
        {
            using (var fone = new Aparelho(servico))
            {
                // Remember is ticked before logging in, so the credential gets stored.
                fone.Faz("tap checkBoxLembrar");
                // Gestor has several services, so the login passes through the scope screen with a
                // service and a region.
                string tela = fone.Entra("gestor", "gestor123", "SAMU 192 Litoral", "Região Litoral");
                Assert.Contains("txtServicoMenu: TextView \"SAMU 192 Litoral\"", tela);
                // Opening the filter and pressing back returns to the menu.
                Assert.Contains("cmdFiltro: Button", fone.Faz("tap cmdFiltro", "back"));

                // Logout asks for confirmation. Não keeps the menu, Sim returns to Login, and back
                // from Login never reaches the menu again.
                Assert.Contains("== Menu ==", fone.Faz("tap cmdLogout", "tap cmdNao"));
                Assert.Contains("== Login ==", fone.Faz("tap cmdLogout", "tap cmdSim"));
                Assert.DoesNotContain("== Menu ==", fone.Faz("back"));

                // After the phone restarts, the remembered user appears and the password is
                // masked. Tapping login goes on to the scope screen without retyping anything.
                tela = fone.Religa();
                Assert.Contains("editTextUser: EditText \"gestor\"", tela);
                Assert.Contains("editTextPass: EditText \"********\"", tela);
                Assert.Contains("== Serviço e região ==", fone.Faz("tap cmdLogin"));
            }
        }
    }
}
