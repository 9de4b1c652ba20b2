/*
 * Serializable list of InfoChamado rows plus a DCErro. Each row carries strings for display and
 * two colors held as RGB byte triples. Hora and Tempo are strings rather than time types, so
 * nothing here parses or checks their format.
 */
using System.Runtime.Serialization;
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCConsultaChamados_V2_15_0
    {
        [DataContract]
        public class InfoChamado
        {
            [DataMember]
            public int Codigo { get; set; }

            [DataMember]
            public string Situacao { get; set; }

            [DataMember]
            public string Hora { get; set; }

            [DataMember]
            public string Equipe { get; set; }

            [DataMember]
            public string Tempo { get; set; }

            /// <summary>
            /// CorR, CorG and CorB together form one color, each channel a byte from 0 to 255. For
            /// example, 255,0,0 gives pure red.
            /// </summary>
            [DataMember]
            public byte CorR { get; set; }

            [DataMember]
            public byte CorG { get; set; }

            [DataMember]
            public byte CorB { get; set; }

            /// <summary>
            /// The CorFundo triple is a second, independent color with the same 0 to 255 range per
            /// channel. An unset row carries 0,0,0.
            /// </summary>
            [DataMember]
            public byte CorFundoR { get; set; }

            [DataMember]
            public byte CorFundoG { get; set; }

            [DataMember]
            public byte CorFundoB { get; set; }
        }

        /// <summary>
        /// FiltroChamados is not a DataMember of the outer class. It is serialized only where it is
        /// used on its own.
        /// </summary>
        [DataContract]
        public class FiltroChamados
        {
            [DataMember]
            public bool ExibirChamadosSocorro { get; set; }

            [DataMember]
            public bool ExibirChamadosTransporte { get; set; }
        }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public InfoChamado[] Chamados { get; set; }
    }
}
