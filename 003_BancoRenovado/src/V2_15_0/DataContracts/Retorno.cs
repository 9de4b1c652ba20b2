/*
 * The DCErro type used by the other contracts: a Mensagem string and an int Codigo. A new instance
 * has a null Mensagem and Codigo 0.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using SELDEBEXGestaoInterfaceService;

namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCErro
    {
        public DCErro()
        {

        }

        [DataMember]
        public string Mensagem { get; set; }

        [DataMember]
        public int Codigo { get; set; }
    }
}
