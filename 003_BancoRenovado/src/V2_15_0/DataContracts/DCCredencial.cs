/*
 * Serializable group of three strings: Usuario, SenhaCodificada and Instalacao. It has the members
 * of DCLogin in V2_12_10 plus Instalacao.
 */
using System.Runtime.Serialization;

namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCCredencial
    {
        public DCCredencial()
        {
        }

        [DataMember]
        public string Usuario { get; set; }

        [DataMember]
        public string SenhaCodificada { get; set; }

        [DataMember]
        public string Instalacao { get; set; }
    }
}
