using Newtonsoft.Json;
using SELDEBEXGestaoCore.DTO;
using SELDEBEXGestaoCore.Exceptions;
using System;
using System.IO;

namespace SELDEBEXGestaoCore
{
    /// <summary>
    /// Configuração do Serviço, sessão do usuário e armazenamento do aplicativo.
    /// O armazenamento (credencial lembrada, consulta de acessos, escopo escolhido, parametrização e o
    /// identificador do aparelho) fica no arquivo SELDEBEXGestao.json da pasta de dados do aplicativo.
    /// </summary>
    public static class Broker
    {
        /// <summary>Variável de ambiente com o endereço do Serviço.</summary>
        public const string VariavelServico = "SELDEBEX_SERVICO";
        public const string ServidorPadrao = "http://localhost:8733/SELDEBEXGestao";
        private const string NomeArquivo = "SELDEBEXGestao.json";

        /// <summary>
        /// Guards the cached store and every file read and write. C# locks are reentrant, so
        /// IdInstalacao can hold this lock and still call Ler and Gravar.
        /// </summary>
        internal static string tempUserName;

        private static readonly object trava = new object();
        private static Armazenamento dados;
        /// <summary>
        /// Path the cached store was read from. Gravar writes back to this path, not to a fresh
        /// CaminhoArquivo.
        /// </summary>
        private static string caminhoDados;
        private static CredencialDTO credencialSessao;

        /// <summary>Escopo ampliado para todas as regiões / todos os serviços (V2_18_0), apenas na sessão.</summary>
        internal static bool TodasRegioes, TodosServicos;

        private class Armazenamento
        {
            public string IdInstalacao;
            public CredencialDTO CredencialLembrada;
            public ConsultaAcessosDTO ConsultaAcessos;
            public FiltroConsultaAcessosDTO FiltroConsultaAcessos;
            public ParametrizacaoDTO Parametrizacao;
        }

        /// <summary>
        /// Endereço do Serviço, lido a cada chamada da variável SELDEBEX_SERVICO (padrão: o Serviço local).
        /// </summary>
        public static ServidorDTO RecuperarServidor()
        {
            string uri = Environment.GetEnvironmentVariable(VariavelServico);
            // An unset or blank variable falls back to ServidorPadrao, and a set value is trimmed.
            // User name and password are always empty here.
            return new ServidorDTO(string.IsNullOrWhiteSpace(uri) ? ServidorPadrao : uri.Trim(), string.Empty, string.Empty);
        }

        #region Armazenamento

        /// <summary>
        /// Caminho do arquivo, lido a cada uso (a pasta de dados muda de um aparelho para outro).
        /// </summary>
        private static string CaminhoArquivo =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), NomeArquivo);

        private static Armazenamento Dados
        {
            get
            {
                string caminho = CaminhoArquivo;
                if (dados == null || caminho != caminhoDados)
                {
                    // Cleared first so that a failed read under a new path starts empty instead of
                    // keeping the previous path's data.
                    dados = null;
                    try
                    {
                        if (File.Exists(caminho))
                            dados = JsonConvert.DeserializeObject<Armazenamento>(File.ReadAllText(caminho));
                    }
                    catch (Exception) { } // arquivo ilegível: recomeça vazio
                    // A missing file, unreadable JSON or a file holding only null all end here
                    // with an empty store.
                    dados = dados ?? new Armazenamento();
                    caminhoDados = caminho;
                }
                return dados;
            }
        }

        private static T Ler<T>(Func<Armazenamento, T> leitura)
        {
            lock (trava)
                return leitura(Dados);
        }

        private static void Gravar(Action<Armazenamento> alteracao)
        {
            lock (trava)
            {
                // Reading Dados first refreshes caminhoDados, which the write below depends on.
                Armazenamento atual = Dados;
                alteracao(atual);
                // Every change rewrites the whole file, and the folder is created on first use.
                Directory.CreateDirectory(Path.GetDirectoryName(caminhoDados));
                File.WriteAllText(caminhoDados, JsonConvert.SerializeObject(atual, Formatting.Indented));
            }
        }

        /// <summary>Identificador do aparelho, gerado no primeiro uso e mantido no armazenamento.</summary>
        internal static string IdInstalacao
        {
            get
            {
                // a leitura e a gravação sob a mesma trava: só o primeiro uso gera o identificador
                lock (trava)
                {
                    string id = Ler(d => d.IdInstalacao);
                    if (string.IsNullOrEmpty(id))
                    {
                        // "N" gives 32 hex digits without hyphens.
                        id = Guid.NewGuid().ToString("N");
                        Gravar(d => d.IdInstalacao = id);
                    }
                    return id;
                }
            }
        }

        internal static CredencialDTO CredencialLembrada => Ler(d => d.CredencialLembrada);

        internal static ConsultaAcessosDTO ConsultaAcessos
        {
            get => Ler(d => d.ConsultaAcessos);
            set => Gravar(d => d.ConsultaAcessos = value);
        }

        internal static FiltroConsultaAcessosDTO FiltroConsultaAcessos
        {
            get => Ler(d => d.FiltroConsultaAcessos);
            set => Gravar(d => d.FiltroConsultaAcessos = value);
        }

        internal static ParametrizacaoDTO Parametrizacao
        {
            get => Ler(d => d.Parametrizacao);
            set => Gravar(d => d.Parametrizacao = value);
        }

        #endregion

        #region Sessão

        /// <summary>
        /// Guarda a credencial aceita pelo Serviço como a da sessão; no armazenamento só quando "Lembrar"
        /// está marcado (senão a credencial lembrada é apagada).
        /// </summary>
        public static void GuardaCredencial(CredencialDTO credencial)
        {
            credencialSessao = credencial;
            // RememberMe false erases any credential remembered earlier. The session credential is
            // set before the file write, so a failed write still leaves the session active.
            Gravar(d => d.CredencialLembrada = credencial.RememberMe ? credencial : null);
        }

        /// <summary>Credencial da sessão; sem login, CredencialException.</summary>
        internal static CredencialDTO Credencial =>
            credencialSessao ?? throw new CredencialException("Sessão encerrada. Faça o login novamente.");

        /// <summary>
        /// Encerra a sessão: apaga a credencial da sessão, a consulta de acessos e o escopo escolhido.
        /// A credencial lembrada continua para o próximo login.
        /// </summary>
        internal static void EncerraSessao()
        {
            credencialSessao = null;
            TodasRegioes = TodosServicos = false;
            // Only the access query and the chosen scope are cleared. The remembered credential,
            // Parametrizacao and IdInstalacao stay on file.
            Gravar(d => { d.ConsultaAcessos = null; d.FiltroConsultaAcessos = null; });
        }

        /// <summary>
        /// Escopo das consultas a partir do filtro escolhido: serviço, região (ou a cidade, quando o usuário
        /// tem uma só) e a ampliação para todas as regiões/serviços.
        /// </summary>
        internal static EscopoDTO RecuperarEscopo()
        {
            FiltroConsultaAcessosDTO filtro = FiltroConsultaAcessos;
            return new EscopoDTO
            {
                CodServico = filtro?.Servicos?.Codigo ?? 0,
                CodRegiao = filtro?.Regioes?.Codigo,
                CodCidade = filtro != null && filtro.Regioes == null && filtro.Cidades?.Length == 1 ? filtro.Cidades[0].Codigo : (int?)null,
                TodasRegioes = TodasRegioes,
                TodosServicos = TodosServicos
            };
        }

        #endregion
    }
}
