/*
 * Reply that carries a boletim count together with an error object; the serializer writes Erro
 * before Quantidade.
 */
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class DCConsultaQuantidadeBoletins_V2_15_0
    {
        [DataMember]
        public DCErro Erro { get; set; }
        [DataMember]
        public int Quantidade { get; set; }
    }
}
