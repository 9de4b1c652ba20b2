using SELDEBEXGestaoCore.Utils.Enums;
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SELDEBEXGestaoCore.DTO
{
    /// <summary>
    /// Credencial de acesso ao Serviço. A senha é guardada apenas codificada (SHA-256 em Base64).
    /// </summary>
    public class CredencialDTO
    {
        public string Usuario { get; set; }
        public string SenhaCodificada { get; set; }
        public string Instalacao { get; set; }
        /// <summary>
        /// When true, Broker.GuardaCredencial keeps the whole credential, including
        /// SenhaCodificada, in the local file.
        /// </summary>
        public bool RememberMe { get; set; }

        public CredencialDTO() { }

        /// <param name="usuario">Usuário digitado</param>
        /// <param name="senha">Senha digitada, ou já codificada (credencial lembrada)</param>
        /// <param name="lembrar">Lembrar o login neste aparelho</param>
        /// <param name="instalacao">Identificador do aparelho</param>
        /// <param name="senhaJaCodificada">Indica se a senha informada já está codificada</param>
        public CredencialDTO(string usuario, string senha, bool lembrar, string instalacao, bool senhaJaCodificada)
        {
            // Only the user name is trimmed, and null stays null. The password is used exactly as
            // typed.
            Usuario = usuario?.Trim();
            // A remembered credential must pass true here, because hashing an already encoded
            // value again gives a different string.
            SenhaCodificada = senhaJaCodificada ? senha : CodificaSenha(senha);
            RememberMe = lembrar;
            Instalacao = instalacao;
        }

        /// <summary>
        /// Codifica a senha como o Serviço a confere: Base64(SHA256(UTF8(senha))).
        /// </summary>
        public static string CodificaSenha(string senha)
        {
            using (SHA256 sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(senha ?? string.Empty)));
        }
    }

    /// <summary>
    /// Endereço e usuário de acesso ao Serviço.
    /// </summary>
    public class ServidorDTO
    {
        public string Uri { get; }
        public string UserName { get; }
        public string Password { get; }

        public ServidorDTO(string uri, string userName, string password)
        {
            Uri = uri;
            UserName = userName;
            Password = password;
        }
    }

    /// <summary>
    /// Escopo das consultas: serviço, região ou cidade escolhidos e a ampliação para todas as regiões/serviços.
    /// </summary>
    public class EscopoDTO
    {
        public int CodServico { get; set; }
        public int? CodRegiao { get; set; }
        public int? CodCidade { get; set; }
        public bool? TodasRegioes { get; set; }
        public bool? TodosServicos { get; set; }
    }

    public class ServicoDTO
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
    }

    public class RegiaoDTO
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
    }

    public class CidadeDTO
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
    }

    /// <summary>
    /// Direitos, serviços, regiões e cidades do usuário.
    /// </summary>
    public class ConsultaAcessosDTO
    {
        public int[] Direitos { get; set; } = new int[0];
        public ServicoDTO[] Servicos { get; set; } = new ServicoDTO[0];
        public RegiaoDTO[] Regioes { get; set; } = new RegiaoDTO[0];
        public CidadeDTO[] Cidades { get; set; } = new CidadeDTO[0];

        public ConsultaAcessosDTO() { }

        public ConsultaAcessosDTO(int[] direitos, DCServico[] servicos, DCRegiao[] regioes, DCCidade[] cidades)
        {
            // Null arrays from the Service become empty ones. Only the code and name of each item
            // are kept.
            Direitos = direitos ?? new int[0];
            Servicos = (servicos ?? new DCServico[0]).Select(s => new ServicoDTO { Codigo = s.Codigo, Nome = s.Nome }).ToArray();
            Regioes = (regioes ?? new DCRegiao[0]).Select(r => new RegiaoDTO { Codigo = r.Codigo, Nome = r.Nome }).ToArray();
            Cidades = (cidades ?? new DCCidade[0]).Select(c => new CidadeDTO { Codigo = c.Codigo, Nome = c.Nome }).ToArray();
        }
    }

    /// <summary>
    /// Escopo escolhido pelo usuário (um serviço e uma região, ou as cidades) com os direitos que definem o menu.
    /// </summary>
    public class FiltroConsultaAcessosDTO
    {
        public int[] Direitos { get; set; } = new int[0];
        /// <summary>
        /// These hold single choices despite the plural names. Broker.RecuperarEscopo reads Codigo
        /// from each.
        /// </summary>
        public ServicoDTO Servicos { get; set; }
        public RegiaoDTO Regioes { get; set; }
        public CidadeDTO[] Cidades { get; set; } = new CidadeDTO[0];

        /// <summary>
        /// These have private setters, so Json.NET leaves them false when the filter is read back
        /// from the file. DireitoMenu must run again after deserializing.
        /// </summary>
        public bool DireitoMenuAtendimentos { get; private set; }
        public bool DireitoMenuAmbulancia { get; private set; }
        public bool DireitoMenuRegulacao { get; private set; }
        public bool DireitoMenuBoletim { get; private set; }
        public bool DireitoMenuRelatorio { get; private set; }

        public FiltroConsultaAcessosDTO() { }

        public FiltroConsultaAcessosDTO(int[] direitos, ServicoDTO servico, RegiaoDTO regiao, CidadeDTO[] cidades)
        {
            Direitos = direitos ?? new int[0];
            Servicos = servico;
            Regioes = regiao;
            Cidades = cidades ?? new CidadeDTO[0];
            DireitoMenu();
        }

        /// <summary>
        /// Calcula, a partir dos direitos, quais botões do menu o usuário pode ver.
        /// </summary>
        public void DireitoMenu()
        {
            DireitoMenuAtendimentos = TemDireito(eDireito.Atendimentos);
            DireitoMenuAmbulancia = TemDireito(eDireito.Ambulancias);
            DireitoMenuRegulacao = TemDireito(eDireito.Regulacao);
            DireitoMenuBoletim = TemDireito(eDireito.Boletins);
            DireitoMenuRelatorio = TemDireito(eDireito.Relatorios);
        }

        /// <summary>
        /// A null Direitos array grants nothing.
        /// </summary>
        private bool TemDireito(eDireito direito) => Direitos?.Contains((int)direito) == true;
    }

    /// <summary>
    /// Tempos de atualização das telas, em segundos.
    /// </summary>
    public class ParametrizacaoDTO
    {
        /// <summary>
        /// There is no range check, so zero or negative values are stored as given.
        /// </summary>
        public int TempoAtualizacao { get; set; }
        public int TempoAtualizacaoAmbulancia { get; set; }
        public int PeriodoAtualizacaoAmbulancia { get; set; }

        public ParametrizacaoDTO() { }

        public ParametrizacaoDTO(int tempoAtualizacao, int tempoAtualizacaoAmbulancia, int periodoAtualizacaoAmbulancia)
        {
            TempoAtualizacao = tempoAtualizacao;
            TempoAtualizacaoAmbulancia = tempoAtualizacaoAmbulancia;
            PeriodoAtualizacaoAmbulancia = periodoAtualizacaoAmbulancia;
        }
    }
}
