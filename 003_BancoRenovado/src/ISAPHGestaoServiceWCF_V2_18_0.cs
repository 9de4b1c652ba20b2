/*
 * Declares a WCF service contract, published under the name ISAPHGestaoServiceWCF, with two query
 * operations that take a credential, a scope and a filter.
 */
namespace SELDEBEXGestaoInterfaceService
{
    using System.ServiceModel;

    /// <summary>
    /// Contrato de serviço de interface para o SELDEBEXGestao, versão V2_18_0.
    /// </summary>
    [ServiceContract(Name = "ISAPHGestaoServiceWCF")]
    public interface ISAPHGestaoServiceWCF_V2_18_0
    {
        /// <summary>
        /// Only the scope type is from V2_18_0; the credential, filter and result contracts are
        /// from V2_15_0.
        /// </summary>
        [OperationContract]
        V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_18_0(V2_15_0.DataContracts.DCCredencial credencial, V2_18_0.DataContracts.DCEscopo_V2_18_0 escopo, V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro);

        [OperationContract]
        V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_18_0(V2_15_0.DataContracts.DCCredencial credencial, V2_18_0.DataContracts.DCEscopo_V2_18_0 escopo, V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro);
    }
}
