/*
 * Serializable result whose only member is a DCErro, so it carries nothing else.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCTesteCredenciais
    {
        [DataMember]
        public DCErro Erro { get; set; }
    }
}
