/*
 * Declares the V2_15_0 WCF contract, published under the same service name, ISAPHGestaoServiceWCF,
 * as the other contract interfaces. Every operation takes a DCCredencial first. Several also take
 * a DCEscopo followed by a filter object, and the eight report operations all return
 * DCRelatoriosResposta_V2_15_0.
 */
namespace SELDEBEXGestaoInterfaceService.V2_15_0
{
    using System.ServiceModel;

    /// <summary>
    /// Contrato de serviço de interface para o SELDEBEXGestao, versão V2_15_0.
    /// </summary>
    [ServiceContract(Name = "ISAPHGestaoServiceWCF")]
    public interface ISAPHGestaoServiceWCF_V2_15_0
    {
        /// <summary>
        /// Takes a DCCredencial where TesteLogin in the V2_12_10 contract takes a DCLogin.
        /// </summary>
        [OperationContract]
        DataContracts.DCTesteCredenciais TesteCredenciais(DataContracts.DCCredencial credencial);

        /// <summary>
        /// The _V2_15_0 suffix keeps these operation names distinct from the V2_12_10 ones, such as
        /// ConsultaParametrizacao, which are declared under the same contract name.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaParametrizacao_V2_15_0 ConsultaParametrizacao_V2_15_0(DataContracts.DCCredencial credencial);

        /// <summary>
        /// Takes only the credential, with no escopo or filter.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaAcessos ConsultaAcessos(DataContracts.DCCredencial credencial);

        [OperationContract]
        DataContracts.DCConsultaFiltrosEquipes_V2_15_0 ConsultaFiltrosEquipes_V2_15_0(DataContracts.DCCredencial credencial);

        /// <summary>
        /// The V2_12_10 ConsultaEquipes takes only a filter. Here a DCEscopo comes between the
        /// credential and the filter, and FiltroEquipes stays nested in the response type.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro);

        [OperationContract]
        DataContracts.DCConsultaDetalhesEquipes_V2_15_0 ConsultaDetalhesEquipes_V2_15_0(DataContracts.DCCredencial credencial, int codigoEquipe);

        [OperationContract]
        DataContracts.DCConsultaFilaLigacoes_V2_15_0 ConsultaFilaLigacoes_V2_15_0(DataContracts.DCCredencial credencial, int tipoGrupo);

        [OperationContract]
        DataContracts.DCConsultaPosicoesAtendimento_V2_15_0 ConsultaPosicoesAtendimento_V2_15_0(DataContracts.DCCredencial credencial, int tipoGrupo);

        /// <summary>
        /// Follows the same credential, escopo, nested-filter order as ConsultaEquipes_V2_15_0.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro);

        /// <summary>
        /// Selects a single call by its int code, with no escopo.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaDetalhesChamado_V2_15_0 ConsultaDetalhesChamado_V2_15_0(DataContracts.DCCredencial credencial, int codigoChamado);

        /// <summary>
        /// Takes the same credential, escopo and DCFiltroBoletins_V2_15_0 as
        /// ConsultaBoletins_V2_15_0, but no record range.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaQuantidadeBoletins_V2_15_0 ConsultaQuantidadeBoletins_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroBoletins_V2_15_0 filtro);

        /// <summary>
        /// Adds the record range registroInicial to registroFinal to the arguments of
        /// ConsultaQuantidadeBoletins_V2_15_0.
        /// </summary>
        [OperationContract]
        DataContracts.DCConsultaBoletins_V2_15_0 ConsultaBoletins_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroBoletins_V2_15_0 filtro, int registroInicial, int registroFinal);

        /// <summary>
        /// Selects the document by patient code alone, with no escopo or filter.
        /// </summary>
        [OperationContract]
        DataContracts.DCDownloadBoletim_V2_15_0 DownloadBoletim_V2_15_0(DataContracts.DCCredencial credencial, int codigoPaciente);

        /// <summary>
        /// This operation and the seven report operations after it share one signature: credential,
        /// escopo and DCFiltroRelatorio_V2_15_0, returning DCRelatoriosResposta_V2_15_0. They
        /// differ only in name.
        /// </summary>
        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelTotalAtendimentos_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);

        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelDecisoes_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);

        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoEquipe_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);

        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorEquipe_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);

        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorMotivo_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);

        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoSocorro_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);

        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorSexo_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);

        [OperationContract]
        DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorGravidade_V2_15_0(DataContracts.DCCredencial credencial, DataContracts.DCEscopo escopo, DataContracts.DCFiltroRelatorio_V2_15_0 filtro);
    }
}
