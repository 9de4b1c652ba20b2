/*
 * Boletim filter whose three members can each be null; with no Order set they serialize as
 * CodigoChamado, Mes, NomePaciente.
 */
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class DCFiltroBoletins_V2_15_0
    {
        [DataMember]
        public System.DateTime? Mes { get; set; }
        [DataMember]
        public int? CodigoChamado { get; set; }
        [DataMember]
        public string NomePaciente { get; set; }
    }
}
