namespace SELDEBEXGestaoInterfaceService
{
    using System.ServiceModel;

    /// <summary>
    /// Contrato de serviço padrão de interface Web Service para o SELDEBEXGestao.
    /// </summary>
    [ServiceContract(Name = "ISAPHGestaoServiceWCF")]
    public interface ISAPHGestaoServiceWCF
    {
        /// <summary>
        /// Retorna a versão atual do serviço.
        /// </summary>
        [OperationContract]
        string VersaoServico();
    }
}
