/*
 * Serializable series of InfoFila entries, each a DateTime with an optional decimal Quantidade,
 * plus a DCErro. Both the outer class and the entry class have a parameterless constructor and one
 * that only copies its arguments into the properties.
 */
using System;
using System.Runtime.Serialization;
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCConsultaFilaLigacoes_V2_15_0
    {
        [DataContract]
        public class InfoFila
        {
            [DataMember]
            public DateTime DataHora { get; set; }

            /// <summary>
            /// Quantidade is decimal?, so an entry can have a DataHora and no quantity, which is
            /// distinct from 0.
            /// </summary>
            [DataMember]
            public decimal? Quantidade { get; set; }

            public InfoFila() { }
            public InfoFila (DateTime dataHora, decimal? quantidade)
            {
                this.DataHora = dataHora;
                this.Quantidade = quantidade;
            }
        }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public InfoFila[] Dados { get; set; }

        public DCConsultaFilaLigacoes_V2_15_0()
        { }
        /// <summary>
        /// Stores the given array reference as it is, with no copy and no null check.
        /// </summary>
        public DCConsultaFilaLigacoes_V2_15_0( DCErro erro, InfoFila[] dados )
        {
            this.Erro = erro;
            this.Dados = dados;
        }
    }
}
