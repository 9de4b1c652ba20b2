/*
 * Declares a WCF service contract published under the name ISAPHGestaoServiceWCF, the same Name
 * the other contract interfaces in this namespace use. Each of its operations takes a DCLogin
 * first and returns a V2_12_10 data contract whose only member is a DCErro.
 */
using System.ServiceModel;

namespace SELDEBEXGestaoInterfaceService
{
    /// <summary>
    /// Contrato de serviço de interface para o SELDEBEXGestao, versão V2_12_10.
    /// </summary>
    [ServiceContract(Name = "ISAPHGestaoServiceWCF")]
    public interface ISAPHGestaoServiceWCF_V2_12_10
    {
        [OperationContract]
        V2_12_10.DataContracts.DCTesteLogin TesteLogin(V2_12_10.DataContracts.DCLogin loginInfo);

        /// <summary>
        /// FiltroChamados is nested inside the response class, so the request filter is written as
        /// DCConsultaChamados.FiltroChamados. ConsultaEquipes follows the same pattern.
        /// </summary>
        [OperationContract]
        V2_12_10.DataContracts.DCConsultaChamados ConsultaChamados(V2_12_10.DataContracts.DCLogin loginInfo, V2_12_10.DataContracts.DCConsultaChamados.FiltroChamados filtro);

        [OperationContract]
        V2_12_10.DataContracts.DCConsultaFiltrosEquipes ConsultaFiltrosEquipes(V2_12_10.DataContracts.DCLogin loginInfo);

        [OperationContract]
        V2_12_10.DataContracts.DCConsultaEquipes ConsultaEquipes(V2_12_10.DataContracts.DCLogin loginInfo, V2_12_10.DataContracts.DCConsultaEquipes.FiltroEquipes filtro);

        /// <summary>
        /// Selects the team by a plain int code rather than a filter object.
        /// </summary>
        [OperationContract]
        V2_12_10.DataContracts.DCConsultaDetalhesEquipes ConsultaDetalhesEquipes(V2_12_10.DataContracts.DCLogin loginInfo, int CodigoEquipe);

        /// <summary>
        /// Takes the same int tipoGrupo argument as ConsultaPosicoesAtendimento.
        /// </summary>
        [OperationContract]
        V2_12_10.DataContracts.DCConsultaFilaLigacoes ConsultaFilaLigacoes(V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo);

        [OperationContract]
        V2_12_10.DataContracts.DCConsultaParametrizacao ConsultaParametrizacao(V2_12_10.DataContracts.DCLogin loginInfo);

        [OperationContract]
        V2_12_10.DataContracts.DCConsultaPosicoesAtendimento ConsultaPosicoesAtendimento(V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo);
    }
}
