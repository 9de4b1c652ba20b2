/*
 * Report filter holding one nullable date and six nullable int codes, any of which may be left
 * null; lacking Order values, they serialize as CodEquipe, CodTipoSocorro, EquipeMedicalizada,
 * Gravidade, Mes, MotivoChamado, Sexo.
 */
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class DCFiltroRelatorio_V2_15_0
    {
        [DataMember]
        public System.DateTime? Mes { get; set; }
        [DataMember]
        public int? Sexo { get; set; }
        [DataMember]
        public int? MotivoChamado { get; set; }
        [DataMember]
        public int? EquipeMedicalizada { get; set; }
        [DataMember]
        public int? CodEquipe { get; set; }
        [DataMember]
        public int? CodTipoSocorro { get; set; }
        [DataMember]
        public int? Gravidade { get; set; }
    }
}
