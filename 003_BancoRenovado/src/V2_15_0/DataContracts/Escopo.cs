/*
 * Serializable scope of three codes. CodRegiao and CodCidade may be null, while CodServico is a
 * plain int that reads as 0 when unset.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using SELDEBEXGestaoInterfaceService;

namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCEscopo
    {
        public DCEscopo()
        {
        }

        [DataMember]
        public int? CodRegiao { get; set; }

        [DataMember]
        public int? CodCidade { get; set; }

        [DataMember]
        public int CodServico { get; set; }
    }
}
