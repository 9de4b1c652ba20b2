/*
 * Serializable result pairing a DCErro with one nested Parametrizacao of three int settings. The
 * outer constructor leaves Resposta null, so readers must check it before use.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using SELDEBEXGestaoInterfaceService;
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCConsultaParametrizacao_V2_15_0
    {
        [DataContract]
        public class Parametrizacao
        {
            /// <summary>
            /// All three settings are plain ints with no unit fixed here, and unset ones read as 0.
            /// </summary>
            [DataMember]
            public int TempoAtualizacao { get; set; }

            [DataMember]
            public int TempoAtualizacaoAmbulancia { get; set; }

            [DataMember]
            public int PeriodoAtualizacaoAmbulancia { get; set; }
        }

        public DCConsultaParametrizacao_V2_15_0() { }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public Parametrizacao Resposta { get; set; }
    }
}
