/*
 * Serializable result holding a DCErro and an array of nested InfoPaciente entries. Each entry
 * ties a CodigoPaciente to a CodigoChamado and a Nome.
 */
using System.Runtime.Serialization;
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCConsultaBoletins_V2_15_0
    {
        /// <summary>
        /// Because the nested class is marked DataContract, only its DataMember properties are
        /// serialized.
        /// </summary>
        [DataContract]
        public class InfoPaciente
        {
            [DataMember]
            public int CodigoPaciente { get; set; }

            [DataMember]
            public int CodigoChamado { get; set; }

            [DataMember]
            public string Nome { get; set; }
        }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public InfoPaciente[] Pacientes { get; set; }
    }
}
