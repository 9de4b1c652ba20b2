/*
 * Copies the service's call-queue records and answering-position records into plain classes, field
 * by field, so the rest of the code reads these classes instead of the service contract types.
 * Each class has an empty constructor and one that takes the matching record, and no value is
 * checked or converted on the way.
 */
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
using System;

namespace SELDEBEXGestaoCore.DTO
{
    /// <summary>
    /// Quantidade de ligações na fila num instante.
    /// </summary>
    public class FilaLigacaoDTO
    {
        public DateTime DataHora { get; set; }
        public decimal? Quantidade { get; set; }

        public FilaLigacaoDTO() { }

        /// <summary>
        /// Keeps the instant and the count exactly as the record gives them, and a null count stays
        /// null.
        /// </summary>
        public FilaLigacaoDTO(DCConsultaFilaLigacoes_V2_15_0.InfoFila info)
        {
            DataHora = info.DataHora;
            Quantidade = info.Quantidade;
        }
    }

    /// <summary>
    /// Posição de atendimento (ramal e atendente) com as cores da linha.
    /// </summary>
    public class InfoPosicaoDTO
    {
        public string Ramal { get; set; }
        public string Agente { get; set; }
        public string Logado { get; set; }
        public string Telefone { get; set; }
        public string Usuario { get; set; }
        public string Estacao { get; set; }
        public string Atendidas { get; set; }
        public string TempoUltimaAtendida { get; set; }
        public string TempoTotal { get; set; }
        /// <summary>
        /// CorR/G/B and CorFundoR/G/B are the line's two colours, Fundo being the background,
        /// copied component by component with no range check.
        /// </summary>
        public int CorR { get; set; }
        public int CorG { get; set; }
        public int CorB { get; set; }
        public int CorFundoR { get; set; }
        public int CorFundoG { get; set; }
        public int CorFundoB { get; set; }

        public InfoPosicaoDTO() { }

        public InfoPosicaoDTO(DCConsultaPosicoesAtendimento_V2_15_0.InfoPosicao info)
        {
            Ramal = info.Ramal;
            Agente = info.Agente;
            Logado = info.Logado;
            Telefone = info.Telefone;
            Usuario = info.Usuario;
            Estacao = info.Estacao;
            Atendidas = info.Atendidas;
            TempoUltimaAtendida = info.TempoUltimaAtendida;
            TempoTotal = info.TempoTotal;
            CorR = info.CorR;
            CorG = info.CorG;
            CorB = info.CorB;
            CorFundoR = info.CorFundoR;
            CorFundoG = info.CorFundoG;
            CorFundoB = info.CorFundoB;
        }
    }
}
