/*
 * Carries two string members, Usuario and SenhaCodificada, that WCF's DataContractSerializer
 * writes and reads as one object.
 */
using System.Runtime.Serialization;

namespace SELDEBEXGestaoInterfaceService.V2_12_10.DataContracts
{
    [DataContract]
    public class DCLogin
    {
        [DataMember]
        public string Usuario { get; set; }

        [DataMember]
        public string SenhaCodificada { get; set; }
    }
}
