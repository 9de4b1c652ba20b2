/*
 * Report reply made of an Erro object plus a Resposta array of ItemRelatorio rows; every Rel
 * operation of the service client returns this same type.
 */
using System.Runtime.Serialization;

namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContractAttribute]
    public class DCRelatoriosResposta_V2_15_0
    {
        [DataMember]
        public DCErro Erro { get; set; }
        [DataMember]
        public ItemRelatorio[] Resposta { get; set; }

        /// <summary>
        /// Row contract; with no Order values its members serialize in ordinal name order: Codigo,
        /// CorB, CorG, CorR, Nome, Percentual, Valor.
        /// </summary>
        [DataContractAttribute]
        public class ItemRelatorio
        {
            [DataMember]
            public int Codigo { get; set; }
            [DataMember]
            public string Nome { get; set; }
            [DataMember]
            public decimal Percentual { get; set; }
            [DataMember]
            public int Valor { get; set; }
            [DataMember]
            public int CorR { get; set; }
            [DataMember]
            public int CorG { get; set; }
            [DataMember]
            public int CorB { get; set; }
        }
    }
}
