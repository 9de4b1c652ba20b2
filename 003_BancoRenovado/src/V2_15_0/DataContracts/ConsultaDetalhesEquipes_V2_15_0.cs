/*
 * Serializable detail of one record: Nome, Evento, Destino, a byte-triple color, a coordinate
 * pair, a DCErro and an InfoIntegrantes array of Nome and FuncaoProfissional pairs.
 */
using System.Runtime.Serialization;
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCConsultaDetalhesEquipes_V2_15_0
    {
        [DataContract]
        public class InfoIntegrantes
        {
            [DataMember]
            public string Nome { get; set; }

            [DataMember]
            public string FuncaoProfissional { get; set; }
        }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public string Nome { get; set; }

        [DataMember]
        public InfoIntegrantes[] Integrantes { get; set; }

        [DataMember]
        public string Evento { get; set; }

        [DataMember]
        public string Destino { get; set; }

        /// <summary>
        /// One color as three bytes, each 0 to 255.
        /// </summary>
        [DataMember]
        public byte CorR { get; set; }

        [DataMember]
        public byte CorG { get; set; }

        [DataMember]
        public byte CorB { get; set; }

        /// <summary>
        /// Latitude and Longitude are non-nullable doubles. An unset position therefore reads as
        /// 0,0, which cannot be told apart from a real 0,0.
        /// </summary>
        [DataMember]
        public double Latitude { get; set; }

        [DataMember]
        public double Longitude { get; set; }
    }
}
