/*
 * Serializable detail object holding one InfoChamado, an array of InfoPaciente and a DCErro.
 * Pacientes sits beside Chamado rather than inside it. Each InfoPaciente holds its own InfoDecisao
 * array, so decisions are grouped per patient entry.
 */
using System;
using System.Runtime.Serialization;
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCConsultaDetalhesChamado_V2_15_0
    {
        [DataContract]
        public class InfoChamado
        {
            [DataMember]
            public string UsuarioAbertura { get; set; }

            /// <summary>
            /// DataHoraAbertura is a non-nullable DateTime, so if it is never set it still
            /// serializes, as DateTime.MinValue.
            /// </summary>
            [DataMember]
            public DateTime DataHoraAbertura { get; set; }

            [DataMember]
            public string Descricao { get; set; }
        }

        [DataContract]
        public class InfoPaciente
        {
            [DataMember]
            public string Nome { get; set; }

            [DataMember]
            public string Sexo { get; set; }

            /// <summary>
            /// Anos and Meses are null independently of each other, so neither implies the other.
            /// For example, Anos 2 with Meses null is a valid combination.
            /// </summary>
            [DataMember]
            public int? Anos { get; set; } // Nullable properties

            [DataMember]
            public int? Meses { get; set; } // Nullable properties

            /// <summary>
            /// A null Decisoes array and an empty one are distinct values on the wire, so readers
            /// must handle both.
            /// </summary>
            [DataMember]
            public InfoDecisao[] Decisoes { get; set; } // Array of InfoDecisao
        }

        [DataContract]
        public class InfoDecisao
        {
            [DataMember]
            public string Usuario { get; set; }

            /// <summary>
            /// Apoio is a plain bool, so an entry that never sets it reads as false.
            /// </summary>
            [DataMember]
            public bool Apoio { get; set; }

            /// <summary>
            /// DataHoraInicio may be absent. DataHora below always carries a value and falls back
            /// to DateTime.MinValue when unset.
            /// </summary>
            [DataMember]
            public DateTime? DataHoraInicio { get; set; } // Nullable properties

            [DataMember]
            public DateTime DataHora { get; set; }

            [DataMember]
            public string Decisao { get; set; }

            [DataMember]
            public string Motivo { get; set; }

            [DataMember]
            public string Equipe { get; set; }

            [DataMember]
            public string Acionamento { get; set; }
        }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public InfoChamado Chamado { get; set; }

        [DataMember]
        public InfoPaciente[] Pacientes { get; set; }
    }
}
