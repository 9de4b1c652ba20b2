/*
 * Serializable result with a DCErro and one ArquivoBoletim holding Nome, Tamanho and the Conteudo
 * byte array.
 */
using System.Runtime.Serialization;
namespace SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts
{
    [DataContract]
    public class DCDownloadBoletim_V2_15_0
    {
        [DataContract]
        public class ArquivoBoletim
        {
            [DataMember]
            public string Nome { get; set; }

            /// <summary>
            /// Tamanho is a separate int and is not derived from Conteudo.Length, so the two can
            /// disagree.
            /// </summary>
            [DataMember]
            public int Tamanho { get; set; }

            [DataMember]
            public byte[] Conteudo { get; set; }
        }

        [DataMember]
        public DCErro Erro { get; set; }

        [DataMember]
        public ArquivoBoletim Resposta { get; set; }
    }
}
