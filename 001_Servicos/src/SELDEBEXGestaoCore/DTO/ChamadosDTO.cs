/*
 * Copies the Regulação call list and the details of one call from the service records into plain
 * classes, and holds the two switches that choose which kinds of call the list shows. The details
 * constructor walks the call, its patients and each patient's decisions, turning every null array
 * into an empty one so screens can loop without null checks. InfoDecisao.ToString builds the
 * one-line text shown for each decision.
 */
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using System;
using System.Linq;

namespace SELDEBEXGestaoCore.DTO
{
    /// <summary>
    /// Chamado em aberto na lista da Regulação, com as cores da linha.
    /// </summary>
    public class InfoChamadoDTO
    {
        public int Codigo { get; set; }
        public string Situacao { get; set; }
        public string Hora { get; set; }
        public string Equipe { get; set; }
        public string Tempo { get; set; }
        public int CorR { get; set; }
        public int CorG { get; set; }
        public int CorB { get; set; }
        public int CorFundoR { get; set; }
        public int CorFundoG { get; set; }
        public int CorFundoB { get; set; }

        public InfoChamadoDTO() { }

        /// <summary>
        /// Every field, including both sets of colour components, is copied as sent, and nothing is
        /// validated.
        /// </summary>
        public InfoChamadoDTO(DCConsultaChamados_V2_15_0.InfoChamado info)
        {
            Codigo = info.Codigo;
            Situacao = info.Situacao;
            Hora = info.Hora;
            Equipe = info.Equipe;
            Tempo = info.Tempo;
            CorR = info.CorR;
            CorG = info.CorG;
            CorB = info.CorB;
            CorFundoR = info.CorFundoR;
            CorFundoG = info.CorFundoG;
            CorFundoB = info.CorFundoB;
        }
    }

    /// <summary>
    /// Tipos de chamado exibidos na lista da Regulação.
    /// </summary>
    public class FiltroChamadosDTO
    {
        /// <summary>
        /// These are two independent flags, and both default to false.
        /// </summary>
        public bool ExibirChamadosSocorro { get; set; }
        public bool ExibirChamadosTransporte { get; set; }
    }

    /// <summary>
    /// Detalhes de um chamado: a queixa e os pacientes com as decisões tomadas.
    /// </summary>
    public class DetalhesChamadoDTO
    {
        public InfoChamadoDetalhe Chamado { get; set; }
        public InfoPaciente[] Pacientes { get; set; } = new InfoPaciente[0];

        public DetalhesChamadoDTO() { }

        public DetalhesChamadoDTO(DCConsultaDetalhesChamado_V2_15_0 detalhes)
        {
            // Chamado stays null when the service sends no call header, so readers of Descricao
            // must check it first.
            if (detalhes.Chamado != null)
                Chamado = new InfoChamadoDetalhe { Descricao = detalhes.Chamado.Descricao };

            // A null patient list or a null decision list becomes an empty array. Anos stays
            // nullable, so a missing age is carried as null.
            Pacientes = (detalhes.Pacientes ?? new DCConsultaDetalhesChamado_V2_15_0.InfoPaciente[0])
                .Select(p => new InfoPaciente
                {
                    Nome = p.Nome,
                    Sexo = p.Sexo,
                    Anos = p.Anos,
                    Decisoes = (p.Decisoes ?? new DCConsultaDetalhesChamado_V2_15_0.InfoDecisao[0])
                        .Select(d => new InfoDecisao { Usuario = d.Usuario, DataHora = d.DataHora, Decisao = d.Decisao, Motivo = d.Motivo, Equipe = d.Equipe })
                        .ToArray()
                }).ToArray();
        }

        public class InfoChamadoDetalhe
        {
            public string Descricao { get; set; }
        }

        public class InfoPaciente
        {
            public string Nome { get; set; }
            public string Sexo { get; set; }
            public int? Anos { get; set; }
            public InfoDecisao[] Decisoes { get; set; } = new InfoDecisao[0];
        }

        public class InfoDecisao
        {
            public string Usuario { get; set; }
            public DateTime DataHora { get; set; }
            public string Decisao { get; set; }
            public string Motivo { get; set; }
            public string Equipe { get; set; }

            /// <summary>
            /// Texto da decisão: usuário, data e hora, decisão, motivo e equipe.
            /// </summary>
            public override string ToString()
            {
                // Builds text such as "u1 - dd/MM/yyyy HH:mm - Encaminhada" and appends " -
                // Motivo: …" and " - Equipe: …" only when each is non-empty. The "/" and ":" in
                // the custom format take the current culture's separators.
                string texto = $"{Usuario} - {DataHora:dd/MM/yyyy HH:mm} - {Decisao}";
                if (!string.IsNullOrEmpty(Motivo))
                    texto += " - Motivo: " + Motivo;
                if (!string.IsNullOrEmpty(Equipe))
                    texto += " - Equipe: " + Equipe;
                return texto;
            }
        }
    }
}
