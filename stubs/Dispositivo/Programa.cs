// O telefone na linha de comando: um comando por linha da entrada padrão, a tela impressa na saída padrão.
using System;
using System.Text;

namespace Dispositivo
{
    public static class Programa
    {
        // Uso: mono Dispositivo.exe [--dados <pasta>]   (padrão: ./dados-dispositivo)
        public static int Main(string[] args)
        {
            string dados = "dados-dispositivo";
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--dados") dados = args[++i];

            Console.OutputEncoding = new UTF8Encoding(false);
            Console.InputEncoding = new UTF8Encoding(false);
            var telefone = new Telefone();
            Console.Write(telefone.Iniciar(dados));
            string linha;
            while ((linha = Console.ReadLine()) != null)
            {
                linha = linha.Trim();
                if (linha.Length == 0 || linha.StartsWith("#")) continue;
                if (linha == "quit") break;
                Console.WriteLine("> " + linha);
                Console.Write(telefone.Executar(linha));
            }
            telefone.Fechar();
            Environment.Exit(0);
            return 0;
        }
    }
}
