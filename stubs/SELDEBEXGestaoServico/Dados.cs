// Substituto (stand-in) do serviço web SELDEBEX Gestão: modelo do arquivo de dados (dados.json) lido pelo serviço.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;

namespace SELDEBEXGestaoServico
{
    /// <summary>
    /// Conteúdo do arquivo de dados do serviço substituto.
    /// </summary>
    public class Dados
    {
        #region Conteúdo

        public string Versao;
        public DCConsultaParametrizacao_V2_15_0.Parametrizacao Parametrizacao;
        public List<DCServico> Servicos;
        public List<DCRegiao> Regioes;
        public List<Cidade> Cidades;
        public List<Usuario> Usuarios;
        public List<Chamado> Chamados;
        public List<Equipe> Equipes;
        public DCConsultaFiltrosEquipes_V2_15_0 FiltrosEquipes;
        public List<Fila> Filas;
        public List<Posicao> Posicoes;
        public Dictionary<string, List<Categoria>> Categorias;
        public List<Atendimento> Atendimentos;

        #endregion

        /// <summary>
        /// Lê o arquivo de dados; sem caminho, usa o dados.json ao lado do assembly.
        /// </summary>
        public static Dados Carregar(string caminho = null)
        {
            caminho = caminho ?? Path.Combine(Path.GetDirectoryName(new Uri(typeof(Dados).Assembly.CodeBase).LocalPath), "dados.json");
            return JsonConvert.DeserializeObject<Dados>(File.ReadAllText(caminho));
        }

        /// <summary>
        /// Região da cidade (0 quando a cidade não existe).
        /// </summary>
        public int RegiaoDa(int cidade) => Cidades.FirstOrDefault(c => c.Codigo == cidade)?.Regiao ?? 0;
    }

    #region Registros

    public class Cidade { public int Codigo, Regiao; public string Nome; }

    public class Usuario { [JsonProperty("Usuario")] public string Login; public string SenhaCodificada; public int[] Direitos, Servicos, Regioes; }

    public class Chamado
    {
        public int Codigo, Tipo, Servico, Cidade;
        public DateTime Abertura;
        public string Usuario, Descricao, Situacao, Equipe;
        public int[] Cor = { 0, 0, 0 }, Fundo = { 255, 255, 255 };
        public bool Encerrado;
        public List<Paciente> Pacientes = new List<Paciente>();
    }

    public class Paciente
    {
        public int Codigo;
        public string Nome, Sexo, Boletim;
        public int? Anos, Meses;
        public DCConsultaDetalhesChamado_V2_15_0.InfoDecisao[] Decisoes = new DCConsultaDetalhesChamado_V2_15_0.InfoDecisao[0];
    }

    public class Equipe
    {
        public int Codigo, Servico, Cidade, Situacao, TipoEquipe, TipoChamado;
        public string Nome, Evento, Destino;
        public int[] Cor;
        public double Latitude, Longitude;
        public DCConsultaDetalhesEquipes_V2_15_0.InfoIntegrantes[] Integrantes;
    }

    public class Fila { public int Grupo, Intervalo; public decimal?[] Quantidades; }

    public class Posicao
    {
        public int Grupo, Servico, Atendidas;
        public string Ramal, Agente, Usuario, Estacao, Telefone, Logado, UltimaAtendida;
        public int[] Cor, Fundo;
    }

    public class Categoria { public int Codigo; public string Nome; public int[] Cor; }

    public class Atendimento { public string Mes; public int Servico, Cidade, Sexo, Motivo, Equipe, TipoSocorro, Gravidade, Decisao; }

    #endregion
}
