/*
 * Three serializable classes, DCServico, DCCidade and DCRegiao, with the same shape: a Nome
 * string, an int Codigo, a parameterless constructor and a constructor that sets both. They are
 * separate types, so a value of one can't be passed where another is expected, even though their
 * members match.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using SELDEBEXGestaoInterfaceService;

namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCServico
    {
        public DCServico()
        {

        }
        /// <summary>
        /// Copies nome and codigo as given, with no validation, so a null name and any int code are
        /// accepted.
        /// </summary>
        public DCServico( string nome, int codigo )
        {
            this.Nome = nome;
            this.Codigo = codigo;
        }

        [DataMember]
        public string Nome { get; set; }

        [DataMember]
        public int Codigo { get; set; }
    }

    [DataContract]
    public class DCCidade
    {
        public DCCidade()
        {

        }
        public DCCidade( string nome, int codigo )
        {
            this.Nome = nome;
            this.Codigo = codigo;
        }

        [DataMember]
        public string Nome { get; set; }

        [DataMember]
        public int Codigo { get; set; }
    }

    [DataContract]
    public class DCRegiao
    {
        public DCRegiao()
        {

        }
        public DCRegiao( string nome, int codigo )
        {
            this.Nome = nome;
            this.Codigo = codigo;
        }

        [DataMember]
        public string Nome { get; set; }

        [DataMember]
        public int Codigo { get; set; }
    }
}
