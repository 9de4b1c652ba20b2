/*
 * Serializable list of InfoPosicao rows with a DCErro. Each row has nine string fields and two
 * colors held as byte triples. The fifteen-argument constructor fills every field in declaration
 * order. The parameterless one leaves the strings null and the bytes 0.
 */
using System.Runtime.Serialization;
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCConsultaPosicoesAtendimento_V2_15_0
    {
        [DataContract]
        public class InfoPosicao
        {
            /// <summary>
            /// All nine text fields are strings, even Atendidas and TempoTotal, so the contract
            /// imposes no numeric type or format on any of them.
            /// </summary>
            [DataMember]
            public string Ramal { get; set; }

            [DataMember]
            public string Agente { get; set; }

            [DataMember]
            public string Logado { get; set; }

            [DataMember]
            public string Telefone { get; set; }

            [DataMember]
            public string Usuario { get; set; }

            [DataMember]
            public string Estacao { get; set; }

            [DataMember]
            public string Atendidas { get; set; }

            [DataMember]
            public string TempoUltimaAtendida { get; set; }

            [DataMember]
            public string TempoTotal { get; set; }

            /// <summary>
            /// Foreground color, one byte per channel from 0 to 255.
            /// </summary>
            [DataMember]
            public byte CorR { get; set; }

            [DataMember]
            public byte CorG { get; set; }

            [DataMember]
            public byte CorB { get; set; }

            /// <summary>
            /// The CorFundo triple is a second, independent color. A row built with the
            /// parameterless constructor has 0,0,0 in both triples.
            /// </summary>
            [DataMember]
            public byte CorFundoR { get; set; }

            [DataMember]
            public byte CorFundoG { get; set; }

            [DataMember]
            public byte CorFundoB { get; set; }

            public InfoPosicao() { }
            /// <summary>
            /// The arguments are positional and many share a type. Swapping two strings, or corR
            /// with corFundoR, compiles but puts the values in the wrong fields.
            /// </summary>
            public InfoPosicao( string ramal, string agente, string logado, string telefone, string usuario, string estacao, string atendidas, string tempoUltimaAtendida, string tempoTotal, byte corR, byte corG, byte corB, byte corFundoR, byte corFundoG, byte corFundoB )
            {
                this.Ramal = ramal;
                this.Agente = agente;
                this.Logado = logado;
                this.Telefone = telefone;
                this.Usuario = usuario;
                this.Estacao = estacao;
                this.Atendidas = atendidas;
                this.TempoUltimaAtendida = tempoUltimaAtendida;
                this.TempoTotal = tempoTotal;
                this.CorR = corR;
                this.CorG = corG;
                this.CorB = corB;
                this.CorFundoR = corFundoR;
                this.CorFundoG = corFundoG;
                this.CorFundoB = corFundoB;
            }
        }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public InfoPosicao[] Posicoes { get; set; }
    }
}
