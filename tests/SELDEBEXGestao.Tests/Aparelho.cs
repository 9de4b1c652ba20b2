// O aplicativo no telefone substituto (stubs/Dispositivo), no próprio processo, contra o serviço substituto aberto
// pelo teste: a pasta do aparelho é nova a cada teste e o endereço do serviço vai pela configuração SELDEBEX_SERVICO.
using System;
using System.IO;
using System.Linq;
using Android.Support.V7.Widget;
using Dispositivo;

namespace SELDEBEXGestao.Tests
{
    /// <summary>
    /// The app on the in-process substitute phone. One instance is one device, with its own data
    /// folder.
    /// </summary>
    public sealed class Aparelho : IDisposable
    {
        readonly Telefone telefone = new Telefone();
        readonly string pasta;

        /// <summary>A última tela impressa pelo telefone.</summary>
        public string Tela { get; private set; }

        public Aparelho(ServicoAberto servico, string pasta = null)
        {
            // Set before Iniciar because the app takes the service address from this process-wide
            // variable.
            Environment.SetEnvironmentVariable("SELDEBEX_SERVICO", servico.Url);
            // A fresh folder per instance unless one is given, so stored credentials and filters
            // never carry over between tests.
            this.pasta = pasta ?? Path.Combine(Path.GetTempPath(), "aparelho-" + Guid.NewGuid().ToString("N"));
            Tela = telefone.Iniciar(this.pasta);
        }

        /// <summary>Executa os comandos e espera o aplicativo terminar o trabalho em segundo plano; os avisos e arquivos
        /// abertos (linhas ">> ") que um comando mostrou vêm antes da tela final.</summary>
        public string Faz(params string[] comandos)
        {
            string avisos = "";
            foreach (string comando in comandos)
            {
                Tela = telefone.Executar(comando);
                // Notices (">> " lines) from each intermediate screen are collected here, because
                // the final "wait" screen no longer shows them.
                avisos += string.Concat(Tela.Split('\n').Where(l => l.StartsWith(">> ")).Select(l => l + "\n"));
            }
            // "wait" runs once, after all commands, so the returned screen reflects finished
            // background work.
            Tela = avisos + telefone.Executar("wait");
            return Tela;
        }

        /// <summary>Entra com o usuário; com vários serviços, escolhe o serviço e a região na tela de escopo.</summary>
        public string Entra(string usuario, string senha, string servico = null, string regiao = null)
        {
            // With a single service the login lands on the menu. With several, both servico and
            // regiao are needed to pass the scope screen.
            Faz($"type editTextUser {usuario}", $"type editTextPass {senha}", "tap cmdLogin");
            return servico == null ? Tela : Faz($"tap {servico}", $"tap {regiao}", "tap filtro_acessos_fragment_OK");
        }

        /// <summary>A tela sem a linha do título.</summary>
        public static string SemTitulo(string tela) => tela.Substring(tela.IndexOf('\n'));

        /// <summary>Lista fora da tela com o adaptador do aplicativo; as linhas se ligam no próximo Faz.</summary>
        public static RecyclerView Lista(RecyclerView.Adapter adapter)
        {
            // The list is built off screen with the application context. Rows are only bound on
            // the next Faz.
            var lista = new RecyclerView(Android.App.Application.Context);
            lista.SetLayoutManager(new LinearLayoutManager(Android.App.Application.Context));
            lista.SetAdapter(adapter);
            return lista;
        }

        /// <summary>Desliga e liga de novo o telefone, com a mesma pasta do aparelho.</summary>
        public string Religa()
        {
            // Keeps the same folder, so anything the app stored survives the restart.
            telefone.Fechar();
            return Tela = telefone.Iniciar(pasta);
        }

        public void Dispose()
        {
            // The phone is closed before its folder is deleted.
            telefone.Fechar();
            if (Directory.Exists(pasta)) Directory.Delete(pasta, true);
        }
    }
}
