/*
 * Serializable set of three TipoFiltro arrays plus a DCErro. Every array uses the same entry
 * shape: Codigo, NomeCurto, NomeLongo and EstadoInicial.
 */
using System.Runtime.Serialization;
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCConsultaFiltrosEquipes_V2_15_0
    {
        [DataContract]
        public class TipoFiltro
        {
            [DataMember]
            public int Codigo { get; set; }

            [DataMember]
            public string NomeCurto { get; set; }

            [DataMember]
            public string NomeLongo { get; set; }

            /// <summary>
            /// EstadoInicial is a plain bool, so an entry that never sets it serializes as false.
            /// </summary>
            [DataMember]
            public bool EstadoInicial { get; set; }
        }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public TipoFiltro[] SituacoesEquipe { get; set; }

        [DataMember]
        public TipoFiltro[] TiposEquipe { get; set; }

        [DataMember]
        public TipoFiltro[] TiposChamado { get; set; }
    }
}
