/*
 * Serializable list of InfoEquipes entries with a DCErro. FiltroEquipes is a separate nested shape
 * holding a NomeEquipe string and three int arrays; the outer class does not hold it.
 */
using System.Runtime.Serialization;
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCConsultaEquipes_V2_15_0
    {
        [DataContract]
        public class InfoEquipes
        {
            [DataMember]
            public string Nome { get; set; }

            [DataMember]
            public int Codigo { get; set; }

            /// <summary>
            /// Color channels are bytes 0 to 255, so 0,0,0 is what an unset entry carries.
            /// </summary>
            [DataMember]
            public byte CorR { get; set; }

            [DataMember]
            public byte CorG { get; set; }

            [DataMember]
            public byte CorB { get; set; }

            /// <summary>
            /// Coordinates default to 0 when unset, so 0,0 looks the same as a missing position.
            /// </summary>
            [DataMember]
            public double Latitude { get; set; }

            [DataMember]
            public double Longitude { get; set; }
        }

        [DataContract]
        public class FiltroEquipes
        {
            [DataMember]
            public string NomeEquipe { get; set; }

            /// <summary>
            /// Each filter array holds int codes. A null array and an empty array serialize
            /// differently, so the two are distinct values.
            /// </summary>
            [DataMember]
            public int[] SituacaoEquipe { get; set; }

            [DataMember]
            public int[] TipoEquipe { get; set; }

            [DataMember]
            public int[] TipoChamado { get; set; }
        }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public InfoEquipes[] Equipes { get; set; }
    }
}
