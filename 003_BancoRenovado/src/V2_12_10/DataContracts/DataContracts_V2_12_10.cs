/*
 * Defines the data contracts returned by ISAPHGestaoServiceWCF_V2_12_10. Each response class
 * exposes a single serialized member, Erro, of type DCErro. The two filter classes are nested
 * inside the responses they filter.
 */
using System.Runtime.Serialization;
using SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;

namespace SELDEBEXGestaoInterfaceService.V2_12_10.DataContracts
{
    [DataContract]
    public class DCTesteLogin
    {
        [DataMember]
        public DCErro Erro { get; set; }
    }

    [DataContract]
    public class DCConsultaChamados
    {
        /// <summary>
        /// Marked [DataContract] but declares no [DataMember], so DataContractSerializer writes and
        /// reads it with no fields.
        /// </summary>
        [DataContract]
        public class FiltroChamados
        {
        }

        [DataMember]
        public DCErro Erro { get; set; }
    }

    [DataContract]
    public class DCConsultaFiltrosEquipes
    {
        [DataMember]
        public DCErro Erro { get; set; }
    }

    [DataContract]
    public class DCConsultaEquipes
    {
        /// <summary>
        /// Like FiltroChamados, this filter has no data members.
        /// </summary>
        [DataContract]
        public class FiltroEquipes
        {
        }

        [DataMember]
        public DCErro Erro { get; set; }
    }

    [DataContract]
    public class DCConsultaDetalhesEquipes
    {
        [DataMember]
        public DCErro Erro { get; set; }
    }

    [DataContract]
    public class DCConsultaFilaLigacoes
    {
        [DataMember]
        public DCErro Erro { get; set; }
    }

    [DataContract]
    public class DCConsultaParametrizacao
    {
        [DataMember]
        public DCErro Erro { get; set; }
    }

    [DataContract]
    public class DCConsultaPosicoesAtendimento
    {
        [DataMember]
        public DCErro Erro { get; set; }
    }
}
