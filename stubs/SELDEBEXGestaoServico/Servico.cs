// Substituto (stand-in) do serviço web SELDEBEX Gestão: as operações dos quatro contratos do conector,
// calculadas a partir de dados.json e da requisição (credencial, direitos, escopo, filtros, paginação).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text;
using SELDEBEXGestaoInterfaceService;
using SELDEBEXGestaoInterfaceService.V2_15_0;
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using SELDEBEXGestaoInterfaceService.V2_18_0.DataContracts;
using V12 = SELDEBEXGestaoInterfaceService.V2_12_10.DataContracts;
using Relatorio = SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0;
using Filtro = SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0;

namespace SELDEBEXGestaoServico
{
    /// <summary>
    /// Reúne os quatro contratos num só: o Mono despacha todas as operações num único endpoint.
    /// </summary>
    [ServiceContract(Name = "ISAPHGestaoServiceWCF")]
    public interface ISAPHGestaoServiceWCF_Completo : ISAPHGestaoServiceWCF, ISAPHGestaoServiceWCF_V2_12_10, ISAPHGestaoServiceWCF_V2_15_0, ISAPHGestaoServiceWCF_V2_18_0 { }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class Servico : ISAPHGestaoServiceWCF_Completo
    {
        // Direitos de DCConsultaAcessos.Direitos.
        const int Atendimentos = 1, Ambulancias = 2, Regulacao = 3, Boletins = 4, Relatorios = 5, TodasRegioesServicos = 6;
        static readonly string[] NomesDireitos = { "", "Atendimentos", "Ambulâncias", "Regulação", "Boletins", "Relatórios" };

        readonly Dados dados;

        public Servico(Dados dados) { this.dados = dados; }

        public string VersaoServico() => dados.Versao;

        #region Erros, credencial e escopo

        /// <summary>
        /// Erro devolvido em DCErro: 1 credencial, 2 permissão, 3 validação.
        /// </summary>
        class Falha : Exception
        {
            public readonly int Codigo;
            public Falha(int codigo, string mensagem) : base(mensagem) { Codigo = codigo; }
        }

        static T Responde<T>(Func<T> consulta) where T : new()
        {
            try { return consulta(); }
            catch (Falha f)
            {
                var resposta = new T();
                typeof(T).GetProperty("Erro").SetValue(resposta, new DCErro { Codigo = f.Codigo, Mensagem = f.Message });
                return resposta;
            }
        }

        /// <summary>
        /// Confere usuário (sem domínio, sem diferenciar maiúsculas), senha codificada, instalação (quando o contrato a traz) e direito.
        /// </summary>
        Usuario Autentica(string usuario, string senhaCodificada, string instalacao, int direito)
        {
            var login = usuario?.Split('@')[0];
            var u = dados.Usuarios.FirstOrDefault(x => string.Equals(x.Login, login, StringComparison.OrdinalIgnoreCase));
            if (u == null || u.SenhaCodificada != senhaCodificada) throw new Falha(1, "Usuário ou senha inválidos.");
            if (instalacao != null && instalacao.Trim() == "") throw new Falha(1, "Instalação do aplicativo não informada.");
            if (direito > 0 && !u.Direitos.Contains(direito)) throw new Falha(2, $"O usuário não tem permissão de acesso a {NomesDireitos[direito]}.");
            return u;
        }

        Usuario Autentica(DCCredencial c, int direito) => Autentica(c?.Usuario, c?.SenhaCodificada, c?.Instalacao ?? "", direito);

        /// <summary>
        /// Confere o escopo pedido e devolve o teste (serviço, cidade) dos registros que ele alcança.
        /// </summary>
        Func<int, int, bool> Escopo(Usuario u, DCEscopo e)
        {
            if (e == null) throw new Falha(3, "Escopo não informado.");
            bool todasRegioes = (e as DCEscopo_V2_18_0)?.TodasRegioes == true, todosServicos = (e as DCEscopo_V2_18_0)?.TodosServicos == true;
            if ((todasRegioes || todosServicos) && !u.Direitos.Contains(TodasRegioesServicos))
                throw new Falha(2, "O usuário não tem permissão para consultar todas as regiões e serviços.");
            if (!todosServicos && !u.Servicos.Contains(e.CodServico)) throw new Falha(2, "O usuário não tem permissão para o serviço informado.");
            int? regiao = e.CodCidade != null ? dados.RegiaoDa(e.CodCidade.Value) : e.CodRegiao;
            if (!todasRegioes && regiao != null && !u.Regioes.Contains(regiao.Value)) throw new Falha(2, "O usuário não tem permissão para a região informada.");
            return (servico, cidade) => (todosServicos || servico == e.CodServico) && (todasRegioes
                || (e.CodCidade != null ? cidade == e.CodCidade : e.CodRegiao != null ? dados.RegiaoDa(cidade) == e.CodRegiao : u.Regioes.Contains(dados.RegiaoDa(cidade))));
        }

        /// <summary>
        /// Confere se um registro consultado pelo código está no alcance do usuário.
        /// </summary>
        void Alcance(Usuario u, int servico, int cidade)
        {
            if (!u.Direitos.Contains(TodasRegioesServicos) && !(u.Servicos.Contains(servico) && u.Regioes.Contains(dados.RegiaoDa(cidade))))
                throw new Falha(2, "O usuário não tem permissão para o serviço ou a região deste registro.");
        }

        static void Grupo(int tipoGrupo)
        {
            if (tipoGrupo != 1 && tipoGrupo != 2) throw new Falha(3, "Tipo de grupo inválido (1 = Atendimento, 2 = Regulação).");
        }

        #endregion

        #region Utilidades

        static string Normaliza(string s) => new string((s ?? "").Normalize(NormalizationForm.FormD)
            .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).ToUpperInvariant();

        static bool Contem(string texto, string parte) => string.IsNullOrEmpty(parte) || Normaliza(texto).Contains(Normaliza(parte));

        static bool Aceita(int[] codigos, int codigo) => codigos == null || codigos.Contains(codigo);

        static string Duracao(TimeSpan t) => t < TimeSpan.Zero ? "00:00" : $"{(int)t.TotalHours:00}:{t.Minutes:00}";

        static byte B(int[] cor, int i) => (byte)cor[i];

        #endregion

        #region Credenciais, acessos e parametrização

        public DCTesteCredenciais TesteCredenciais(DCCredencial c) => Responde(() => { Autentica(c, 0); return new DCTesteCredenciais(); });

        public DCConsultaAcessos ConsultaAcessos(DCCredencial c) => Responde(() =>
        {
            var u = Autentica(c, 0);
            return new DCConsultaAcessos
            {
                Direitos = u.Direitos,
                Servicos = dados.Servicos.Where(s => u.Servicos.Contains(s.Codigo)).ToArray(),
                Regioes = dados.Regioes.Where(r => u.Regioes.Contains(r.Codigo)).ToArray(),
                Cidades = dados.Cidades.Where(x => u.Regioes.Contains(x.Regiao)).Select(x => new DCCidade(x.Nome, x.Codigo)).ToArray()
            };
        });

        public DCConsultaParametrizacao_V2_15_0 ConsultaParametrizacao_V2_15_0(DCCredencial c) =>
            Responde(() => { Autentica(c, 0); return new DCConsultaParametrizacao_V2_15_0 { Resposta = dados.Parametrizacao }; });

        #endregion

        #region Chamados (Regulação)

        public DCConsultaChamados_V2_15_0 ConsultaChamados_V2_15_0(DCCredencial c, DCEscopo e, DCConsultaChamados_V2_15_0.FiltroChamados f) => Chamados(c, e, f);

        public DCConsultaChamados_V2_15_0 ConsultaChamados_V2_18_0(DCCredencial c, DCEscopo_V2_18_0 e, DCConsultaChamados_V2_15_0.FiltroChamados f) => Chamados(c, e, f);

        DCConsultaChamados_V2_15_0 Chamados(DCCredencial c, DCEscopo e, DCConsultaChamados_V2_15_0.FiltroChamados f) => Responde(() =>
        {
            var dentro = Escopo(Autentica(c, Regulacao), e);
            var agora = DateTime.Now;
            return new DCConsultaChamados_V2_15_0
            {
                Chamados = dados.Chamados
                    .Where(x => !x.Encerrado && dentro(x.Servico, x.Cidade) && (f == null || (x.Tipo == 1 ? f.ExibirChamadosSocorro : f.ExibirChamadosTransporte)))
                    .OrderBy(x => x.Abertura)
                    .Select(x => new DCConsultaChamados_V2_15_0.InfoChamado
                    {
                        Codigo = x.Codigo, Situacao = x.Situacao, Hora = x.Abertura.ToString("HH:mm"), Equipe = x.Equipe, Tempo = Duracao(agora - x.Abertura),
                        CorR = B(x.Cor, 0), CorG = B(x.Cor, 1), CorB = B(x.Cor, 2), CorFundoR = B(x.Fundo, 0), CorFundoG = B(x.Fundo, 1), CorFundoB = B(x.Fundo, 2)
                    }).ToArray()
            };
        });

        public DCConsultaDetalhesChamado_V2_15_0 ConsultaDetalhesChamado_V2_15_0(DCCredencial c, int codigoChamado) => Responde(() =>
        {
            var u = Autentica(c, Regulacao);
            var x = dados.Chamados.FirstOrDefault(h => h.Codigo == codigoChamado) ?? throw new Falha(3, $"Chamado {codigoChamado} não encontrado.");
            Alcance(u, x.Servico, x.Cidade);
            return new DCConsultaDetalhesChamado_V2_15_0
            {
                Chamado = new DCConsultaDetalhesChamado_V2_15_0.InfoChamado { UsuarioAbertura = x.Usuario, DataHoraAbertura = x.Abertura, Descricao = x.Descricao },
                Pacientes = x.Pacientes.Select(p => new DCConsultaDetalhesChamado_V2_15_0.InfoPaciente
                { Nome = p.Nome, Sexo = p.Sexo, Anos = p.Anos, Meses = p.Meses, Decisoes = p.Decisoes }).ToArray()
            };
        });

        #endregion

        #region Equipes (Ambulâncias)

        public DCConsultaFiltrosEquipes_V2_15_0 ConsultaFiltrosEquipes_V2_15_0(DCCredencial c) => Responde(() => { Autentica(c, Ambulancias); return dados.FiltrosEquipes; });

        public DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_15_0(DCCredencial c, DCEscopo e, DCConsultaEquipes_V2_15_0.FiltroEquipes f) => Equipes(c, e, f);

        public DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_18_0(DCCredencial c, DCEscopo_V2_18_0 e, DCConsultaEquipes_V2_15_0.FiltroEquipes f) => Equipes(c, e, f);

        DCConsultaEquipes_V2_15_0 Equipes(DCCredencial c, DCEscopo e, DCConsultaEquipes_V2_15_0.FiltroEquipes f) => Responde(() =>
        {
            var dentro = Escopo(Autentica(c, Ambulancias), e);
            return new DCConsultaEquipes_V2_15_0
            {
                Equipes = dados.Equipes
                    .Where(q => dentro(q.Servico, q.Cidade) && Contem(q.Nome, f?.NomeEquipe)
                        && Aceita(f?.SituacaoEquipe, q.Situacao) && Aceita(f?.TipoEquipe, q.TipoEquipe) && Aceita(f?.TipoChamado, q.TipoChamado))
                    .Select(q => new DCConsultaEquipes_V2_15_0.InfoEquipes
                    { Nome = q.Nome, Codigo = q.Codigo, CorR = B(q.Cor, 0), CorG = B(q.Cor, 1), CorB = B(q.Cor, 2), Latitude = q.Latitude, Longitude = q.Longitude }).ToArray()
            };
        });

        public DCConsultaDetalhesEquipes_V2_15_0 ConsultaDetalhesEquipes_V2_15_0(DCCredencial c, int codigoEquipe) => Responde(() =>
        {
            var u = Autentica(c, Ambulancias);
            var q = dados.Equipes.FirstOrDefault(x => x.Codigo == codigoEquipe) ?? throw new Falha(3, $"Equipe {codigoEquipe} não encontrada.");
            Alcance(u, q.Servico, q.Cidade);
            return new DCConsultaDetalhesEquipes_V2_15_0
            {
                Nome = q.Nome, Integrantes = q.Integrantes, Evento = q.Evento, Destino = q.Destino,
                CorR = B(q.Cor, 0), CorG = B(q.Cor, 1), CorB = B(q.Cor, 2), Latitude = q.Latitude, Longitude = q.Longitude
            };
        });

        #endregion

        #region Fila de ligações e posições (Atendimentos)

        public DCConsultaFilaLigacoes_V2_15_0 ConsultaFilaLigacoes_V2_15_0(DCCredencial c, int tipoGrupo) => Responde(() =>
        {
            Autentica(c, Atendimentos);
            Grupo(tipoGrupo);
            var fila = dados.Filas.FirstOrDefault(x => x.Grupo == tipoGrupo) ?? new Fila { Intervalo = 5, Quantidades = new decimal?[0] };
            // As amostras terminam no instante atual, arredondado ao intervalo.
            long passo = TimeSpan.FromMinutes(fila.Intervalo).Ticks, fim = DateTime.Now.Ticks / passo * passo;
            int n = fila.Quantidades.Length;
            return new DCConsultaFilaLigacoes_V2_15_0(null, fila.Quantidades
                .Select((q, i) => new DCConsultaFilaLigacoes_V2_15_0.InfoFila(new DateTime(fim - passo * (n - 1 - i)), q)).ToArray());
        });

        public DCConsultaPosicoesAtendimento_V2_15_0 ConsultaPosicoesAtendimento_V2_15_0(DCCredencial c, int tipoGrupo) => Responde(() =>
        {
            var u = Autentica(c, Atendimentos);
            Grupo(tipoGrupo);
            var agora = DateTime.Now.TimeOfDay;
            return new DCConsultaPosicoesAtendimento_V2_15_0
            {
                Posicoes = dados.Posicoes.Where(p => p.Grupo == tipoGrupo && u.Servicos.Contains(p.Servico)).Select(p => new DCConsultaPosicoesAtendimento_V2_15_0.InfoPosicao(
                    p.Ramal, p.Agente, p.Logado, p.Telefone, p.Usuario, p.Estacao, p.Atendidas.ToString(),
                    Duracao(agora - TimeSpan.Parse(p.UltimaAtendida)), Duracao(agora - TimeSpan.Parse(p.Logado)),
                    B(p.Cor, 0), B(p.Cor, 1), B(p.Cor, 2), B(p.Fundo, 0), B(p.Fundo, 1), B(p.Fundo, 2))).ToArray()
            };
        });

        #endregion

        #region Boletins

        /// <summary>
        /// Pacientes do escopo e do filtro, em ordem de (chamado, nome).
        /// </summary>
        IEnumerable<(Chamado Chamado, Paciente Paciente)> Pacientes(DCCredencial c, DCEscopo e, DCFiltroBoletins_V2_15_0 f)
        {
            var dentro = Escopo(Autentica(c, Boletins), e);
            return from ch in dados.Chamados
                   where dentro(ch.Servico, ch.Cidade) && (f?.CodigoChamado == null || ch.Codigo == f.CodigoChamado)
                       && (f?.Mes == null || (ch.Abertura.Year == f.Mes.Value.Year && ch.Abertura.Month == f.Mes.Value.Month))
                   from p in ch.Pacientes
                   where Contem(p.Nome, f?.NomePaciente)
                   orderby ch.Codigo, p.Nome
                   select (ch, p);
        }

        public DCConsultaQuantidadeBoletins_V2_15_0 ConsultaQuantidadeBoletins_V2_15_0(DCCredencial c, DCEscopo e, DCFiltroBoletins_V2_15_0 f) =>
            Responde(() => new DCConsultaQuantidadeBoletins_V2_15_0 { Quantidade = Pacientes(c, e, f).Count() });

        public DCConsultaBoletins_V2_15_0 ConsultaBoletins_V2_15_0(DCCredencial c, DCEscopo e, DCFiltroBoletins_V2_15_0 f, int registroInicial, int registroFinal) => Responde(() =>
        {
            int inicio = Math.Max(registroInicial, 1);
            return new DCConsultaBoletins_V2_15_0
            {
                Pacientes = Pacientes(c, e, f).Skip(inicio - 1).Take(Math.Max(0, registroFinal - inicio + 1))
                    .Select(x => new DCConsultaBoletins_V2_15_0.InfoPaciente { CodigoPaciente = x.Paciente.Codigo, CodigoChamado = x.Chamado.Codigo, Nome = x.Paciente.Nome }).ToArray()
            };
        });

        public DCDownloadBoletim_V2_15_0 DownloadBoletim_V2_15_0(DCCredencial c, int codigoPaciente) => Responde(() =>
        {
            var u = Autentica(c, Boletins);
            var (ch, p) = (from x in dados.Chamados from y in x.Pacientes where y.Codigo == codigoPaciente select (x, y)).FirstOrDefault();
            if (p == null) throw new Falha(3, $"Paciente {codigoPaciente} não encontrado.");
            Alcance(u, ch.Servico, ch.Cidade);
            if (p.Boletim == null) return new DCDownloadBoletim_V2_15_0();
            var conteudo = Pdf(new[]
            {
                "SELDEBEX Gestão - Boletim de Atendimento", "",
                $"Chamado: {ch.Codigo}    Abertura: {ch.Abertura:dd/MM/yyyy HH:mm}",
                $"Serviço: {dados.Servicos.FirstOrDefault(s => s.Codigo == ch.Servico)?.Nome}    Cidade: {dados.Cidades.FirstOrDefault(x => x.Codigo == ch.Cidade)?.Nome}",
                $"Paciente: {p.Nome} (código {p.Codigo})",
                $"Sexo: {p.Sexo}    Idade: {(p.Anos > 0 ? p.Anos + " anos" : (p.Meses ?? 0) + " meses")}", ""
            }.Concat(Quebra(p.Boletim, 85)));
            return new DCDownloadBoletim_V2_15_0
            { Resposta = new DCDownloadBoletim_V2_15_0.ArquivoBoletim { Nome = $"Boletim_{ch.Codigo}_{p.Codigo}.pdf", Tamanho = conteudo.Length, Conteudo = conteudo } };
        });

        static IEnumerable<string> Quebra(string texto, int largura)
        {
            var linha = "";
            foreach (var palavra in texto.Split(' '))
            {
                if (linha.Length > 0 && linha.Length + palavra.Length >= largura) { yield return linha; linha = ""; }
                linha += (linha.Length > 0 ? " " : "") + palavra;
            }
            yield return linha;
        }

        /// <summary>
        /// PDF de uma página com as linhas em Helvetica (WinAnsi: um byte por caractere, então as posições do xref são as da string).
        /// </summary>
        static byte[] Pdf(IEnumerable<string> linhas)
        {
            var texto = new StringBuilder("BT /F1 11 Tf 50 800 Td 16 TL\n");
            foreach (var l in linhas) texto.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
            texto.Append("ET");
            var objetos = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                $"<< /Length {texto.Length} >>\nstream\n{texto}\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var posicoes = new List<int>();
            for (int i = 0; i < objetos.Length; i++) { posicoes.Add(pdf.Length); pdf.Append($"{i + 1} 0 obj\n{objetos[i]}\nendobj\n"); }
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objetos.Length + 1}\n0000000000 65535 f \n");
            foreach (var p in posicoes) pdf.Append($"{p:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objetos.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return pdf.ToString().Select(ch => (byte)(ch < 256 ? ch : '?')).ToArray();
        }

        #endregion

        #region Relatórios

        /// <summary>
        /// Conta os atendimentos do mês no escopo e nos critérios do filtro (só as missões, decisão 1, quando pedido),
        /// agrupados pela chave entre as categorias; Percentual sobre a soma do relatório.
        /// </summary>
        Relatorio Conta(DCCredencial c, DCEscopo e, Filtro f, bool missoes, Func<Atendimento, int> chave, IEnumerable<Categoria> categorias) => Responde(() =>
        {
            var u = Autentica(c, Relatorios);
            if (f?.Mes == null) throw new Falha(3, "Informe o mês do relatório.");
            var dentro = Escopo(u, e);
            var mes = f.Mes.Value.ToString("yyyy-MM", CultureInfo.InvariantCulture);
            var registros = dados.Atendimentos.Where(a => a.Mes == mes && dentro(a.Servico, a.Cidade) && (!missoes || a.Decisao == 1)
                && (f.Sexo == null || a.Sexo == f.Sexo) && (f.MotivoChamado == null || a.Motivo == f.MotivoChamado)
                && (f.EquipeMedicalizada == null || TipoEquipe(a) == f.EquipeMedicalizada) && (f.CodEquipe == null || a.Equipe == f.CodEquipe)
                && (f.CodTipoSocorro == null || a.TipoSocorro == f.CodTipoSocorro) && (f.Gravidade == null || a.Gravidade == f.Gravidade)).ToList();
            var itens = categorias.Select(k => new Relatorio.ItemRelatorio
            { Codigo = k.Codigo, Nome = k.Nome, Valor = registros.Count(a => chave(a) == k.Codigo), CorR = k.Cor[0], CorG = k.Cor[1], CorB = k.Cor[2] })
                .Where(i => i.Valor > 0).OrderByDescending(i => i.Valor).ThenBy(i => i.Codigo).ToArray();
            int soma = itens.Sum(i => i.Valor);
            foreach (var i in itens) i.Percentual = Math.Round(100m * i.Valor / soma, 2);
            return new Relatorio { Resposta = itens };
        });

        int TipoEquipe(Atendimento a) => dados.Equipes.FirstOrDefault(q => q.Codigo == a.Equipe)?.TipoEquipe ?? 0;

        List<Categoria> Categorias(string nome) => dados.Categorias[nome];

        public Relatorio RelTotalAtendimentos_V2_15_0(DCCredencial c, DCEscopo e, Filtro f) => Conta(c, e, f, false, a => 0, Categorias("Total"));

        public Relatorio RelDecisoes_V2_15_0(DCCredencial c, DCEscopo e, Filtro f) => Conta(c, e, f, false, a => a.Decisao, Categorias("Decisao"));

        public Relatorio RelMissoesPorTipoEquipe_V2_15_0(DCCredencial c, DCEscopo e, Filtro f) => Conta(c, e, f, true, TipoEquipe, Categorias("TipoEquipe"));

        public Relatorio RelMissoesPorEquipe_V2_15_0(DCCredencial c, DCEscopo e, Filtro f) =>
            Conta(c, e, f, true, a => a.Equipe, dados.Equipes.Select(q => new Categoria { Codigo = q.Codigo, Nome = q.Nome, Cor = q.Cor }));

        public Relatorio RelMissoesPorMotivo_V2_15_0(DCCredencial c, DCEscopo e, Filtro f) => Conta(c, e, f, true, a => a.Motivo, Categorias("Motivo"));

        public Relatorio RelMissoesPorTipoSocorro_V2_15_0(DCCredencial c, DCEscopo e, Filtro f) => Conta(c, e, f, true, a => a.TipoSocorro, Categorias("TipoSocorro"));

        public Relatorio RelMissoesPorSexo_V2_15_0(DCCredencial c, DCEscopo e, Filtro f) => Conta(c, e, f, true, a => a.Sexo, Categorias("Sexo"));

        public Relatorio RelMissoesPorGravidade_V2_15_0(DCCredencial c, DCEscopo e, Filtro f) => Conta(c, e, f, true, a => a.Gravidade, Categorias("Gravidade"));

        #endregion

        #region V2_12_10 (os contratos trazem só Erro: conferem o login e o direito)

        T Login<T>(V12.DCLogin l, int direito) where T : new() => Responde(() => { Autentica(l?.Usuario, l?.SenhaCodificada, null, direito); return new T(); });

        public V12.DCTesteLogin TesteLogin(V12.DCLogin loginInfo) => Login<V12.DCTesteLogin>(loginInfo, 0);

        public V12.DCConsultaChamados ConsultaChamados(V12.DCLogin loginInfo, V12.DCConsultaChamados.FiltroChamados filtro) => Login<V12.DCConsultaChamados>(loginInfo, Regulacao);

        public V12.DCConsultaFiltrosEquipes ConsultaFiltrosEquipes(V12.DCLogin loginInfo) => Login<V12.DCConsultaFiltrosEquipes>(loginInfo, Ambulancias);

        public V12.DCConsultaEquipes ConsultaEquipes(V12.DCLogin loginInfo, V12.DCConsultaEquipes.FiltroEquipes filtro) => Login<V12.DCConsultaEquipes>(loginInfo, Ambulancias);

        public V12.DCConsultaDetalhesEquipes ConsultaDetalhesEquipes(V12.DCLogin loginInfo, int CodigoEquipe) => Login<V12.DCConsultaDetalhesEquipes>(loginInfo, Ambulancias);

        public V12.DCConsultaFilaLigacoes ConsultaFilaLigacoes(V12.DCLogin loginInfo, int tipoGrupo) => Login<V12.DCConsultaFilaLigacoes>(loginInfo, Atendimentos);

        public V12.DCConsultaParametrizacao ConsultaParametrizacao(V12.DCLogin loginInfo) => Login<V12.DCConsultaParametrizacao>(loginInfo, 0);

        public V12.DCConsultaPosicoesAtendimento ConsultaPosicoesAtendimento(V12.DCLogin loginInfo, int tipoGrupo) => Login<V12.DCConsultaPosicoesAtendimento>(loginInfo, Atendimentos);

        #endregion
    }
}
