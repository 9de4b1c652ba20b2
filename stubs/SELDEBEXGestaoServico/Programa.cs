// Substituto (stand-in) do serviço web SELDEBEX Gestão: abre o ServiceHost WCF (BasicHttpBinding) no endereço
// da linha de comando (padrão http://localhost:8733/SELDEBEXGestao) e atende até "quit", Ctrl+C ou o fim do processo.
using System;
using System.ServiceModel;
using System.Threading;

namespace SELDEBEXGestaoServico
{
    public static class Programa
    {
        public const string EnderecoPadrao = "http://localhost:8733/SELDEBEXGestao";

        /// <summary>
        /// Abre o serviço no endereço com os dados do arquivo (padrão: dados.json ao lado do assembly).
        /// </summary>
        public static ServiceHost Iniciar(string endereco = EnderecoPadrao, string arquivoDados = null)
        {
            var host = new ServiceHost(new Servico(Dados.Carregar(arquivoDados)), new Uri(endereco));
            host.AddServiceEndpoint(typeof(ISAPHGestaoServiceWCF_Completo), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            var endereco = args.Length > 0 ? args[0] : EnderecoPadrao;
            ServiceHost host;
            try { host = Iniciar(endereco); }
            catch (Exception ex) { Console.Error.WriteLine($"Não foi possível abrir o serviço em {endereco}: {ex.Message}"); Environment.Exit(1); return; }
            Console.WriteLine("Serviço substituto do SELDEBEX Gestão em " + host.BaseAddresses[0]);
            Console.WriteLine("Digite quit (ou Ctrl+C) para encerrar.");
            var fim = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; fim.Set(); };
            // Com a entrada fechada (execução em segundo plano) o serviço continua até Ctrl+C ou o fim do processo.
            new Thread(() => { string linha; while ((linha = Console.ReadLine()) != null) if (linha.Trim() == "quit") fim.Set(); }) { IsBackground = true }.Start();
            fim.WaitOne();
            host.Close();
        }
    }
}
