/*
 * Serializable object made of a DCErro, an int array Direitos, and arrays of DCServico, DCRegiao
 * and DCCidade entries. An instance made with the empty constructor has every member null.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using SELDEBEXGestaoInterfaceService;

namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCConsultaAcessos
    {
        public DCConsultaAcessos()
        {

        }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public int[] Direitos { get; set; }

        [DataMember]
        public DCServico[] Servicos { get; set; }

        [DataMember]
        public DCRegiao[] Regioes { get; set; }

        [DataMember]
        public DCCidade[] Cidades { get; set; }
    }
}
