/*
 * Wraps a remote SELDEBEXGestao service so the rest of the core can work with DTO types instead of
 * the connector's data contracts. Every public operation follows the same path: turn the caller's
 * credential, scope and filter DTOs into V2_15_0 or V2_18_0 data contracts, make one call on a
 * freshly built connector, check the response's Erro object, then wrap the payload in DTOs. The
 * connector is rebuilt on each property access from the server settings that Broker returns, so
 * the class keeps no connection state between calls. Exceptions raised during conversion, the
 * remote call or error translation all go through LancarExcecoesConexao before being rethrown. The
 * V2_18_0 methods differ only in the scope contract they send; they reuse the V2_15_0 credential,
 * filter and response types.
 */
using SELDEBEXGestaoInterfaceService;
using V2_15_0 = SELDEBEXGestaoInterfaceService.V2_15_0;
using V2_18_0 = SELDEBEXGestaoInterfaceService.V2_18_0;
using System;
using System.Collections.Generic;

namespace SELDEBEXGestaoCore.Servicos
{
    /// <summary>
    /// Holds no per-call state besides the connector it builds on demand, so each method call is
    /// independent of the order of earlier calls; the only shared side effect is
    /// Broker.tempUserName, written by TesteCredenciais.
    /// </summary>
    class WebService
    {
        private readonly string msgFalha = "Falha ao retornar dados do Serviço. Detalhes: ";

        /// <summary>
        /// Cria um objeto de conexão com o SELDEBEXGestaoConnector, utilizando as configurações do servidor
        /// salvas no storage.
        /// </summary>
        private SELDEBEXGestaoConnectorWCF ServiceConnector
        {
            // Each read of this property runs the body again, so each operation below gets its own
            // new connector, and any change to the stored server settings takes effect on the next
            // call.
            get
            {
                // The server URI and account come from Broker on every access; a missing server
                // object would make the next line throw NullReferenceException, which the calling
                // method's catch then passes to LancarExcecoesConexao.
                DTO.ServidorDTO servidor = Broker.RecuperarServidor();
                // The four numeric arguments are passed to the connector unchanged; this class
                // gives them no meaning of its own.
                return new SELDEBEXGestaoConnectorWCF(servidor.Uri, servidor.UserName, servidor.Password, 10, 10, 10, 10);
            }
        }

        private string RetiraDominioDoUserName(string userName) => userName?.Split('@')[0];

        /// <summary>
        /// Gera uma instância do objeto DCCredencial a partir de um CredencialDTO.
        /// </summary>
        /// <param name="credencial">Credencial no formato DTO</param>
        /// <returns>Retorna a credencial no formato DCCredencial</returns>
        private V2_15_0.DataContracts.DCCredencial GeraCredencial(DTO.CredencialDTO credencial) => 
            new V2_15_0.DataContracts.DCCredencial
            {
                SenhaCodificada = credencial.SenhaCodificada,
                Usuario = RetiraDominioDoUserName(credencial.Usuario),
                Instalacao = credencial.Instalacao
            };

        /// <summary>
        /// Gera uma instância do objeto DCEscopo a partir de um EscopoDTO.
        /// </summary>
        /// <param name="escopo">Escopo no formato DTO</param>
        /// <returns>Retorna o escopo no formato DCEscopo</returns>
        private V2_15_0.DataContracts.DCEscopo GeraEscopo(DTO.EscopoDTO escopo) =>
            new V2_15_0.DataContracts.DCEscopo
            {
                CodRegiao = escopo.CodRegiao,
                CodCidade = escopo.CodCidade,
                CodServico = escopo.CodServico
            };

        /// <summary>
        /// Gera uma instância do objeto DCEscopo_V2_18_0 a partir de um EscopoDTO.
        /// </summary>
        /// <param name="escopo">Escopo no formato DTO</param>
        /// <returns>Retorna o escopo no formato DCEscopo_V2_18_0</returns>
        private V2_18_0.DataContracts.DCEscopo_V2_18_0 GeraEscopo_V2_18(DTO.EscopoDTO escopo) =>
            new V2_18_0.DataContracts.DCEscopo_V2_18_0
            {
                CodRegiao = escopo.CodRegiao,
                CodCidade = escopo.CodCidade,
                CodServico = escopo.CodServico,
                TodasRegioes = escopo.TodasRegioes,
                TodosServicos = escopo.TodosServicos
            };

        /// <summary>
        /// Gera uma instância do objeto DCFiltroRelatorio_V2_15_0 a partir de um FiltroRelatorioDTO.
        /// </summary>
        /// <param name="filtro">Filtro no formato DTO</param>
        /// <returns>Retorna o filtro no formato DCFiltroRelatorio_V2_15_0</returns>
        private V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 GeraFiltroRelatorio(DTO.FiltroRelatorioDTO filtro) =>
            new V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0
            {
                Mes = filtro.Mes,
                Sexo = filtro.Sexo,
                MotivoChamado = filtro.MotivoChamado,
                EquipeMedicalizada = filtro.EquipeMedicalizada,
                CodEquipe = filtro.CodEquipe,
                CodTipoSocorro = filtro.CodTipoSocorro,
                Gravidade = filtro.Gravidade
            };

        /// <summary>
        /// Realiza a consulta os dados das credenciais, para validar o login.
        /// </summary>
        /// <param name="credencial">Informações do login</param>
        /// <returns>Retorno se as informações de login são válidas ou não</returns>
        internal bool TesteCredenciais(DTO.CredencialDTO credencial)
        {
            // TesteCredenciais signals an invalid login only by throwing; the value it returns is
            // never used to report failure.
            try
            {
                // GeraCredencial strips the domain from the user name, so the service receives
                // "ana" even when the user typed "ana@empresa"; a null credencial throws here and
                // goes to the catch.
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);

                // Set before the remote call, so it still holds the attempted name when the call
                // fails, and it keeps the full typed name including any domain, unlike
                // dcCredencial.Usuario.
                Broker.tempUserName = credencial.Usuario;  //para rastreio de problemas no App Center

                // One service round trip on a new connector; a transport failure surfaces as an
                // exception and goes straight to the catch block.
                V2_15_0.DataContracts.DCTesteCredenciais testeCredenciais = ServiceConnector.TesteCredenciais(dcCredencial);

                // A response counts as failed only when Erro exists and its Mensagem is non-empty;
                // a null Erro or an Erro with an empty message is treated as success.
                if (testeCredenciais.Erro != null && !string.IsNullOrEmpty(testeCredenciais.Erro.Mensagem))
                {
                    // This call is inside the try, so any exception it throws also goes through
                    // the catch below and LancarExcecoesConexao before reaching the caller.
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(testeCredenciais.Erro);
                }

                // The only value this method returns; reaching here means the service sent no
                // error message and LancarExcecoesEnumerador, if called, did not throw.
                return true;
            }
            catch (Exception ex)
            {
                // Every exception from the steps above, whether from conversion, the connector or
                // error translation, is handed to LancarExcecoesConexao first.
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                // If LancarExcecoesConexao returns without throwing, the same exception object
                // caught above is thrown again, so the caller always sees an exception on failure.
                throw ex;
            }
        }

        #region Listar_Chamados_Equipes_Operacionais

        /// <summary>
        /// Realiza a consulta dos chamados.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <returns>Retorno os dados dos chamados</returns>
        internal List<DTO.InfoChamadoDTO> ConsultaChamados(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroChamadosDTO filtro)
        {
            // Converts credential and scope, builds the chamados filter, queries the service, and
            // maps each returned InfoChamado to an InfoChamadoDTO.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                // A null escopo makes GeraEscopo throw NullReferenceException, which is then
                // routed through the catch block.
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                // Created empty first so that a request is still possible when the caller passes
                // no filter; its properties keep their default values in that case.
                V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados dcFiltroChamados = new V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados();

                // Only this method and ConsultaChamados_V2_18_0 accept a null filter; the team and
                // report methods read their filter without a null check.
                if (filtro != null)
                {
                    // Copies both flags; with filtro null neither flag is set and the service
                    // receives the contract defaults.
                    dcFiltroChamados.ExibirChamadosSocorro = filtro.ExibirChamadosSocorro;
                    dcFiltroChamados.ExibirChamadosTransporte = filtro.ExibirChamadosTransporte;
                }

                V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 chamados = ServiceConnector.ConsultaChamados_V2_15_0(dcCredencial, dcEscopo, dcFiltroChamados);

                if (chamados.Erro != null && !string.IsNullOrEmpty(chamados.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(chamados.Erro);
                }

                // The service may send no array at all; the check below covers both null and
                // empty.
                V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.InfoChamado[] arrDcInfoChamado = chamados.Chamados;

                List<DTO.InfoChamadoDTO> arrInfoChamado = new List<DTO.InfoChamadoDTO>();
                // Null or empty responses produce an empty list, so callers receive a list and
                // never null on success.
                if (arrDcInfoChamado != null && arrDcInfoChamado.Length > 0)
                {
                    foreach (V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.InfoChamado infoChamado in arrDcInfoChamado)
                    {
                        // One DTO per contract item in the order the service returned them; a
                        // response with 3 chamados yields a 3-element list.
                        arrInfoChamado.Add(new DTO.InfoChamadoDTO(infoChamado));
                    }
                }

                return arrInfoChamado;
            }
            catch (Exception ex)
            {
                // Same error path as TesteCredenciais: handler first, then the caught exception is
                // rethrown.
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Realiza a consulta dos detalhes de um chamado.
        /// </summary>
        /// <param name="codigoChamado">Codigo do chamado</param>
        /// <returns>Retorno os dados dos detalhes do chamado</returns>
        internal DTO.DetalhesChamadoDTO ConsultaDetalhesChamados(DTO.CredencialDTO credencial, int codigoChamado)
        {
            // Fetches one chamado by code and wraps the whole response, not just its data, in
            // DetalhesChamadoDTO.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);

                // codigoChamado is passed through unchanged; this method does not check it against
                // any list returned by ConsultaChamados.
                V2_15_0.DataContracts.DCConsultaDetalhesChamado_V2_15_0 detalhesChamado = ServiceConnector.ConsultaDetalhesChamado_V2_15_0(dcCredencial, codigoChamado);

                if (detalhesChamado.Erro != null && !string.IsNullOrEmpty(detalhesChamado.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(detalhesChamado.Erro);
                }

                // The DTO receives the full response contract, so what it extracts and how it
                // treats missing fields is decided by DetalhesChamadoDTO.
                return new DTO.DetalhesChamadoDTO(detalhesChamado);
            }
            catch (Exception ex)
            {
                // Exceptions from DTO construction are caught here as well, since the constructor
                // runs inside the try.
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        #endregion

        #region Posicoes_Equipes
        /// <summary>
        /// Realiza a consulta dos dados das equipes.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <returns>Retorno os dados das equipes</returns>
        internal List<DTO.InfoEquipesDTO> ConsultaEquipes(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroEquipeDTO filtro)
        {
            // Same shape as ConsultaChamados, but the filter is copied field by field without a
            // null check on filtro.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                // Filled below with exactly four fields; a field added to FiltroEquipeDTO has no
                // effect on the request until it is copied here too.
                V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes dcFiltroEquipe = new V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes();

                // filtro must not be null: reading NomeEquipe on a null filtro throws
                // NullReferenceException, which goes to the catch like any other failure.
                dcFiltroEquipe.NomeEquipe = filtro.NomeEquipe;
                dcFiltroEquipe.SituacaoEquipe = filtro.SituacaoEquipe;
                dcFiltroEquipe.TipoChamado = filtro.TipoChamado;
                dcFiltroEquipe.TipoEquipe = filtro.TipoEquipe;

                // The values copied above are usually chosen from the lists that
                // ConsultaFiltrosEquipes returns, though this method does not check that.
                V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 equipes = ServiceConnector.ConsultaEquipes_V2_15_0(dcCredencial, dcEscopo, dcFiltroEquipe);

                if (equipes.Erro != null && !string.IsNullOrEmpty(equipes.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(equipes.Erro);
                }

                // May be null when the service has no teams for the scope and filter.
                V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.InfoEquipes[] arrDcInfoEquipes = equipes.Equipes;

                List<DTO.InfoEquipesDTO> arrInfoEquipes = new List<DTO.InfoEquipesDTO>();
                // Null or empty arrays give an empty list rather than null.
                if (arrDcInfoEquipes != null && arrDcInfoEquipes.Length > 0)
                {
                    foreach (V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.InfoEquipes infoEquipes in arrDcInfoEquipes)
                    {
                        // Order of teams matches the service response; nothing is sorted or
                        // deduplicated here.
                        arrInfoEquipes.Add(new DTO.InfoEquipesDTO(infoEquipes));
                    }
                }

                return arrInfoEquipes;
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Realiza a consulta dos valores de filtro referente as equipes.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <returns>Retorna os valores de tipos de filtros de equipes</returns>
        internal Dictionary<Utils.Enums.eTipoFiltroEquipe, List<DTO.TipoFiltroEquipeDTO>> ConsultaFiltrosEquipes(DTO.CredencialDTO credencial)
        {
            // Fetches the three lists of filter values for teams in one call and returns them
            // keyed by eTipoFiltroEquipe.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);

                // Only the credential is sent, so the filter values returned do not depend on any
                // region, city or service scope.
                V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0 filtros = ServiceConnector.ConsultaFiltrosEquipes_V2_15_0(dcCredencial);

                if (filtros.Erro != null && !string.IsNullOrEmpty(filtros.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(filtros.Erro);
                }

                // Each of the three arrays may independently be null or empty; they are converted
                // separately below.
                V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0.TipoFiltro[] arrDcSitEquipe = filtros.SituacoesEquipe;
                V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0.TipoFiltro[] arrDcTpChamado = filtros.TiposChamado;
                V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0.TipoFiltro[] arrDcTpEquipe = filtros.TiposEquipe;

                // Each list starts empty so a missing array from the service still yields a
                // present, empty entry in the dictionary.
                List<DTO.TipoFiltroEquipeDTO> arrFiltroSitEquipe = new List<DTO.TipoFiltroEquipeDTO>();
                if (arrDcSitEquipe != null && arrDcSitEquipe.Length > 0)
                {
                    foreach (V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0.TipoFiltro tpFiltro in arrDcSitEquipe)
                    {
                        // One TipoFiltroEquipeDTO per item, in service order.
                        arrFiltroSitEquipe.Add(new DTO.TipoFiltroEquipeDTO(tpFiltro));
                    }
                }

                // Same conversion for the call-type values; a null TiposChamado array leaves this
                // list empty.
                List<DTO.TipoFiltroEquipeDTO> arrFiltroTpChamado = new List<DTO.TipoFiltroEquipeDTO>();
                if (arrDcTpChamado != null && arrDcTpChamado.Length > 0)
                {
                    foreach (V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0.TipoFiltro tpFiltro in arrDcTpChamado)
                    {
                        arrFiltroTpChamado.Add(new DTO.TipoFiltroEquipeDTO(tpFiltro));
                    }
                }

                // Same conversion for the team-type values.
                List<DTO.TipoFiltroEquipeDTO> arrFiltroTpEquipe = new List<DTO.TipoFiltroEquipeDTO>();
                if (arrDcTpEquipe != null && arrDcTpEquipe.Length > 0)
                {
                    foreach (V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0.TipoFiltro tpFiltro in arrDcTpEquipe)
                    {
                        arrFiltroTpEquipe.Add(new DTO.TipoFiltroEquipeDTO(tpFiltro));
                    }
                }

                // The dictionary holds all three keys on every successful call, so callers can
                // index it by any of the three eTipoFiltroEquipe values without a ContainsKey
                // check.
                return new Dictionary<Utils.Enums.eTipoFiltroEquipe, List<DTO.TipoFiltroEquipeDTO>>
                {
                    { Utils.Enums.eTipoFiltroEquipe.SituacaoEquipe, arrFiltroSitEquipe },
                    { Utils.Enums.eTipoFiltroEquipe.TipoChamado, arrFiltroTpChamado },
                    { Utils.Enums.eTipoFiltroEquipe.TipoEquipe, arrFiltroTpEquipe }
                };
            }
            catch (Exception ex)
            {
                // Conversion and dictionary creation are inside the try, so their exceptions
                // follow the same handler path.
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Realiza a consulta dos detalhes de uma equipe.
        /// </summary>
        /// <param name="codigoEquipe">Codigo da equipe</param>
        /// <returns>Retorno os dados dos detalhes da equipe</returns>
        internal DTO.DetalhesEquipesDTO ConsultaDetalhesEquipes(DTO.CredencialDTO credencial, int codigoEquipe)
        {
            // Fetches one team by code and wraps the full response in DetalhesEquipesDTO.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);

                // codigoEquipe is sent as given; no local check is made against the list from
                // ConsultaEquipes.
                V2_15_0.DataContracts.DCConsultaDetalhesEquipes_V2_15_0 detalhesEquipe = ServiceConnector.ConsultaDetalhesEquipes_V2_15_0(dcCredencial, codigoEquipe);

                if (detalhesEquipe.Erro != null && !string.IsNullOrEmpty(detalhesEquipe.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(detalhesEquipe.Erro);
                }

                // Whatever DetalhesEquipesDTO reads from the response is decided by its
                // constructor, which runs inside the try.
                return new DTO.DetalhesEquipesDTO(detalhesEquipe);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }
        #endregion

        #region Disponibilidade_Equipes
        /// <summary>
        /// Realiza a consulta da fila de ligação.
        /// </summary>
        /// <param name="tipoGrupo">Tipo de 1=Socorro, 2=Transporte</param>
        internal List<DTO.FilaLigacaoDTO> ConsultaFilaLigacao(DTO.CredencialDTO credencial, int tipoGrupo)
        {
            // Fetches the call queue for one group type and maps each InfoFila to FilaLigacaoDTO.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);

                // tipoGrupo is forwarded as an int with no range check; the documented values are
                // 1 and 2.
                V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0 filaLigacao = ServiceConnector.ConsultaFilaLigacoes_V2_15_0(dcCredencial, tipoGrupo);

                if (filaLigacao?.Erro != null && !string.IsNullOrEmpty(filaLigacao.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(filaLigacao.Erro);
                }

                // The queue entries are in Dados on this response type, unlike the Chamados or
                // Equipes arrays used elsewhere.
                V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0.InfoFila[] arrDcFilaLigacao = filaLigacao.Dados;

                List<DTO.FilaLigacaoDTO> arrFilaLigacao = new List<DTO.FilaLigacaoDTO>();
                // An empty or missing queue gives an empty list.
                if (arrDcFilaLigacao != null && arrDcFilaLigacao.Length > 0)
                {
                    foreach (V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0.InfoFila infoFila in arrDcFilaLigacao)
                    {
                        // Entries keep the order the service sent.
                        arrFilaLigacao.Add(new DTO.FilaLigacaoDTO(infoFila));
                    }
                }

                return arrFilaLigacao;
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Realiza a consulta das posicoes de atendimento das equipes disponíveis.
        /// </summary>
        /// <param name="tipoGrupo">Tipo de 1=Socorro, 2=Transporte</param>
        internal List<DTO.InfoPosicaoDTO> ConsultaPosicoesAtendimento(DTO.CredencialDTO credencial, int tipoGrupo)
        {
            // Fetches the attendance positions for one group type and maps each InfoPosicao to
            // InfoPosicaoDTO.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);

                // tipoGrupo is passed through with the same 1 or 2 convention as
                // ConsultaFilaLigacao and is not validated here.
                V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0 posicoesAtendimento = ServiceConnector.ConsultaPosicoesAtendimento_V2_15_0(dcCredencial, tipoGrupo);

                if (posicoesAtendimento.Erro != null && !string.IsNullOrEmpty(posicoesAtendimento.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(posicoesAtendimento.Erro);
                }

                // The array may be null; handled by the check below.
                V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0.InfoPosicao[] arrDcPosAtendimento = posicoesAtendimento.Posicoes;

                List<DTO.InfoPosicaoDTO> arrPosAtendimento = new List<DTO.InfoPosicaoDTO>();
                // Null or empty arrays yield an empty list.
                if (arrDcPosAtendimento != null && arrDcPosAtendimento.Length > 0)
                {
                    foreach (V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0.InfoPosicao infoPosicao in arrDcPosAtendimento)
                    {
                        arrPosAtendimento.Add(new DTO.InfoPosicaoDTO(infoPosicao));
                    }
                }

                return arrPosAtendimento;
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }
        #endregion

        #region Consulta_Boletins
        /// <summary>
        /// Busca a quantidade de boletins na consulta passada.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <param name="filtro">Dados de pesquisa dos boletins</param>
        /// <returns>Quantidade de boletins encentradas</returns>
        internal int ConsultaQuantidadeBoletins(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroBoletinsDTO filtro)
        {
            // Returns only the number of boletins matching the scope and filter, so a caller can
            // size its paging before calling ConsultaBoletins.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                // Built with the same three fields as in ConsultaBoletins; the two must stay in
                // step, or the count would describe a different result set than the pages.
                V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 dcFiltroBoletins = new V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0
                {
                    Mes = filtro.Mes,
                    CodigoChamado = filtro.CodigoChamado,
                    NomePaciente = filtro.NomePaciente,
                };

                // filtro must not be null, since its properties were read above while building the
                // contract.
                V2_15_0.DataContracts.DCConsultaQuantidadeBoletins_V2_15_0 quantidadeBoletins = ServiceConnector.ConsultaQuantidadeBoletins_V2_15_0(dcCredencial, dcEscopo, dcFiltroBoletins);

                if (quantidadeBoletins.Erro != null && !string.IsNullOrEmpty(quantidadeBoletins.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(quantidadeBoletins.Erro);
                }

                // Returned as the service sent it; a response whose Erro had an empty Mensagem is
                // treated as valid and its Quantidade is returned too.
                return quantidadeBoletins.Quantidade;
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Realiza a consulta dos boletins.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <param name="filtro">Dados de pesquisa dos boletins</param>
        /// <param name="registroInicial">Registro inicial a ser exibido</param>
        /// <param name="registroFinal">Registro final a ser exibido</param>
        /// <returns>Retorna os dados dos boletins com as informações solicitadas</returns>
        internal DTO.ConsultaBoletinsDTO ConsultaBoletins(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroBoletinsDTO filtro, int registroInicial, int registroFinal)
        {
            // Fetches one page of boletins; registroInicial and registroFinal select the range and
            // are forwarded unchanged.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                // Same three filter fields as ConsultaQuantidadeBoletins so that pages come from
                // the same set that was counted.
                V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 dcFiltroBoletins = new V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0
                {
                    Mes = filtro.Mes,
                    CodigoChamado = filtro.CodigoChamado,
                    NomePaciente = filtro.NomePaciente,
                };

                // No local check that registroInicial is not greater than registroFinal or that
                // either is within the count; the service decides how to treat such ranges.
                V2_15_0.DataContracts.DCConsultaBoletins_V2_15_0 boletins = ServiceConnector.ConsultaBoletins_V2_15_0(dcCredencial, dcEscopo, dcFiltroBoletins, registroInicial, registroFinal);

                if (boletins.Erro != null && !string.IsNullOrEmpty(boletins.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(boletins.Erro);
                }


                // Only the Pacientes array is passed to the DTO; the rest of the response is
                // dropped once the error check has passed.
                return new DTO.ConsultaBoletinsDTO(boletins.Pacientes);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Realiza o download do boletim para impressão.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="codigoPaciente">Código do paciente</param>
        /// <returns>Retorna o dados do arquivo do boletim</returns>
        internal DTO.ArquivoBoletimDTO DownloadBoletim(DTO.CredencialDTO credencial, int codigoPaciente)
        {
            // Downloads the printable boletim for one patient and wraps the file data in
            // ArquivoBoletimDTO.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);

                // codigoPaciente is forwarded as given.
                V2_15_0.DataContracts.DCDownloadBoletim_V2_15_0 downloadBoletim = ServiceConnector.DownloadBoletim_V2_15_0(dcCredencial, codigoPaciente);

                if (downloadBoletim.Erro != null && !string.IsNullOrEmpty(downloadBoletim.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(downloadBoletim.Erro);
                }

                // An error-free response with no Resposta is turned into a ValidationException, so
                // callers do not receive an empty file object.
                if (downloadBoletim.Resposta == null)
                    throw new Exceptions.ValidationException("Não há boletim disponível para este paciente!");

                // Reached only when Resposta is present.
                return new DTO.ArquivoBoletimDTO(downloadBoletim.Resposta);
            }
            catch (Exception ex)
            {
                // The ValidationException thrown above is inside the try, so it also passes
                // through LancarExcecoesConexao before being rethrown.
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        #endregion

        #region Relatorios
        /// <summary>
        /// Gera o relatório de Total de Atendimentos.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <param name="filtro">Dados de Filtro para pesquisa</param>
        /// <returns>Retorna os dados do relatório</returns>
        internal DTO.RelatorioRespostaDTO RelTotalAtendimentos(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroRelatorioDTO filtro)
        {
            // All seven report methods in this region share one shape: credential, V2_15_0 scope
            // and report filter are converted, one report call is made, and the whole response is
            // wrapped in RelatorioRespostaDTO; they differ only in the connector method called.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                // GeraFiltroRelatorio reads filtro without a null check, so a null filter throws
                // here and is routed through the catch.
                V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 dcFiltro = this.GeraFiltroRelatorio(filtro);

                // The response type is shared by every report, which is why the same
                // RelatorioRespostaDTO constructor can wrap any of them.
                V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 resposta = ServiceConnector.RelTotalAtendimentos_V2_15_0(dcCredencial, dcEscopo, dcFiltro);

                if (resposta.Erro != null && !string.IsNullOrEmpty(resposta.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(resposta.Erro);
                }

                // The whole response contract is handed to the DTO, which decides what to extract.
                return new DTO.RelatorioRespostaDTO(resposta);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gera o relatório de Decisões.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <param name="filtro">Dados de Filtro para pesquisa</param>
        /// <returns>Retorna os dados do relatório</returns>
        internal DTO.RelatorioRespostaDTO RelDecisoes(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroRelatorioDTO filtro)
        {
            // Same steps as RelTotalAtendimentos; only the connector method differs.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 dcFiltro = this.GeraFiltroRelatorio(filtro);

                // Decisions report over the same scope and filter fields as the other reports.
                V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 resposta = ServiceConnector.RelDecisoes_V2_15_0(dcCredencial, dcEscopo, dcFiltro);

                if (resposta.Erro != null && !string.IsNullOrEmpty(resposta.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(resposta.Erro);
                }

                return new DTO.RelatorioRespostaDTO(resposta);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gera o relatório de Missões por Tipo de Equipe.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <param name="filtro">Dados de Filtro para pesquisa</param>
        /// <returns>Retorna os dados do relatório</returns>
        internal DTO.RelatorioRespostaDTO RelMissoesPorTipoEquipe(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroRelatorioDTO filtro)
        {
            // Same steps as the other reports, calling the mission-by-team-type report.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 dcFiltro = this.GeraFiltroRelatorio(filtro);

                // Filter values such as CodEquipe are sent as the caller set them; none are
                // validated locally.
                V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 resposta = ServiceConnector.RelMissoesPorTipoEquipe_V2_15_0(dcCredencial, dcEscopo, dcFiltro);

                if (resposta.Erro != null && !string.IsNullOrEmpty(resposta.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(resposta.Erro);
                }

                return new DTO.RelatorioRespostaDTO(resposta);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gera o relatório de Missões por Equipe.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <param name="filtro">Dados de Filtro para pesquisa</param>
        /// <returns>Retorna os dados do relatório</returns>
        internal DTO.RelatorioRespostaDTO RelMissoesPorEquipe(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroRelatorioDTO filtro)
        {
            // Same steps as the other reports, calling the mission-by-team report.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 dcFiltro = this.GeraFiltroRelatorio(filtro);

                // One service call per invocation; no result is cached between report requests.
                V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 resposta = ServiceConnector.RelMissoesPorEquipe_V2_15_0(dcCredencial, dcEscopo, dcFiltro);

                if (resposta.Erro != null && !string.IsNullOrEmpty(resposta.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(resposta.Erro);
                }

                return new DTO.RelatorioRespostaDTO(resposta);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gera o relatório de Missões por Motivo.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <param name="filtro">Dados de Filtro para pesquisa</param>
        /// <returns>Retorna os dados do relatório</returns>
        internal DTO.RelatorioRespostaDTO RelMissoesPorMotivo(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroRelatorioDTO filtro)
        {
            // Same steps as the other reports, calling the mission-by-reason report.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 dcFiltro = this.GeraFiltroRelatorio(filtro);

                // MotivoChamado and the other filter fields reach the service exactly as copied by
                // GeraFiltroRelatorio.
                V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 resposta = ServiceConnector.RelMissoesPorMotivo_V2_15_0(dcCredencial, dcEscopo, dcFiltro);

                if (resposta.Erro != null && !string.IsNullOrEmpty(resposta.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(resposta.Erro);
                }

                return new DTO.RelatorioRespostaDTO(resposta);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gera o relatório de Missões por Tipo de Socorro.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <param name="filtro">Dados de Filtro para pesquisa</param>
        /// <returns>Retorna os dados do relatório</returns>
        internal DTO.RelatorioRespostaDTO RelMissoesPorTipoSocorro(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroRelatorioDTO filtro)
        {
            // Same steps as the other reports, calling the mission-by-rescue-type report.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 dcFiltro = this.GeraFiltroRelatorio(filtro);

                // CodTipoSocorro and the other filter fields go out exactly as copied by
                // GeraFiltroRelatorio.
                V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 resposta = ServiceConnector.RelMissoesPorTipoSocorro_V2_15_0(dcCredencial, dcEscopo, dcFiltro);

                if (resposta.Erro != null && !string.IsNullOrEmpty(resposta.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(resposta.Erro);
                }

                return new DTO.RelatorioRespostaDTO(resposta);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gera o relatório de Missões por Sexo.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <param name="filtro">Dados de Filtro para pesquisa</param>
        /// <returns>Retorna os dados do relatório</returns>
        internal DTO.RelatorioRespostaDTO RelMissoesPorSexo(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroRelatorioDTO filtro)
        {
            // Same steps as the other reports, calling the mission-by-sex report.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 dcFiltro = this.GeraFiltroRelatorio(filtro);

                // Sexo and the other filter fields are forwarded without local checks.
                V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 resposta = ServiceConnector.RelMissoesPorSexo_V2_15_0(dcCredencial, dcEscopo, dcFiltro);

                if (resposta.Erro != null && !string.IsNullOrEmpty(resposta.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(resposta.Erro);
                }

                return new DTO.RelatorioRespostaDTO(resposta);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gera o relatório de Missões por Gravidade.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopo">Dados referente ao escopo</param>
        /// <param name="filtro">Dados de Filtro para pesquisa</param>
        /// <returns>Retorna os dados do relatório</returns>
        internal DTO.RelatorioRespostaDTO RelMissoesPorGravidade(DTO.CredencialDTO credencial, DTO.EscopoDTO escopo, DTO.FiltroRelatorioDTO filtro)
        {
            // Same steps as the other reports, calling the mission-by-severity report.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_15_0.DataContracts.DCEscopo dcEscopo = this.GeraEscopo(escopo);
                V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 dcFiltro = this.GeraFiltroRelatorio(filtro);

                // Gravidade and the other filter fields are forwarded as given.
                V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 resposta = ServiceConnector.RelMissoesPorGravidade_V2_15_0(dcCredencial, dcEscopo, dcFiltro);

                if (resposta.Erro != null && !string.IsNullOrEmpty(resposta.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(resposta.Erro);
                }

                return new DTO.RelatorioRespostaDTO(resposta);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }
        #endregion

        #region Parametrizacao
        /// <summary>
        /// Reads the refresh settings from the service using only the credential and returns them
        /// as a ParametrizacaoDTO.
        /// </summary>
        internal DTO.ParametrizacaoDTO ConsultaParametrizacao_V2_15_0(DTO.CredencialDTO credencial)
        {
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);

                // No scope is sent, so the values returned do not depend on region, city or
                // service.
                V2_15_0.DataContracts.DCConsultaParametrizacao_V2_15_0 resposta = ServiceConnector.ConsultaParametrizacao_V2_15_0(dcCredencial);

                if (resposta.Erro != null && !string.IsNullOrEmpty(resposta.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(resposta.Erro);
                }

                // Reads three fields from resposta.Resposta; if the service sends no Resposta,
                // this line throws NullReferenceException, which the catch routes through
                // LancarExcecoesConexao.
                return new DTO.ParametrizacaoDTO(resposta.Resposta.TempoAtualizacao, resposta.Resposta.TempoAtualizacaoAmbulancia, resposta.Resposta.PeriodoAtualizacaoAmbulancia);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }
        #endregion

        #region Acesso ao Sistema

        /// <summary>
        /// Fetches what the user may access, rights plus the services, regions and cities, from the
        /// credential alone.
        /// </summary>
        internal DTO.ConsultaAcessosDTO ConsultaAcessos(DTO.CredencialDTO credencial)
        {
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);

                // Unlike most calls here, this connector method name has no version suffix, though
                // it still takes the V2_15_0 credential.
                V2_15_0.DataContracts.DCConsultaAcessos resposta = ServiceConnector.ConsultaAcessos(dcCredencial);

                if (resposta.Erro != null && !string.IsNullOrEmpty(resposta.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(resposta.Erro);
                }

                // The four arrays are passed to ConsultaAcessosDTO exactly as received, in the
                // constructor's order: rights, services, regions, cities.
                return new DTO.ConsultaAcessosDTO(resposta.Direitos, resposta.Servicos, resposta.Regioes, resposta.Cidades);
            }
            catch (Exception ex)
            {
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Realiza a consulta dos dados das equipes do v2_18_0.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopoRegioesServicos">Dados referente ao escopo</param>
        /// <returns>Retorno os dados das equipes</returns>
        internal List<DTO.InfoEquipesDTO> ConsultaEquipes_V2_18_0(DTO.CredencialDTO credencial, DTO.EscopoDTO escopoRegioesServicos, DTO.FiltroEquipeDTO filtroEquipe)
        {
            // Same steps as ConsultaEquipes, but the scope is sent as the V2_18_0 contract; the
            // filter and the response stay V2_15_0 types, so the same DTO conversion applies.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                V2_18_0.DataContracts.DCEscopo_V2_18_0 dcEscopo = this.GeraEscopo_V2_18(escopoRegioesServicos);
                // The filter contract is the V2_15_0 type, filled exactly as in ConsultaEquipes.
                V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes dcFiltroEquipe = new V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes();

                // filtroEquipe must not be null; reading its fields on null throws and goes to the
                // catch.
                dcFiltroEquipe.NomeEquipe = filtroEquipe.NomeEquipe;
                dcFiltroEquipe.SituacaoEquipe = filtroEquipe.SituacaoEquipe;
                dcFiltroEquipe.TipoChamado = filtroEquipe.TipoChamado;
                dcFiltroEquipe.TipoEquipe = filtroEquipe.TipoEquipe;

                // Only the scope contract is newer here; the service answers with the V2_15_0
                // equipes contract.
                V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 equipes = ServiceConnector.ConsultaEquipes_V2_18_0(dcCredencial, dcEscopo, dcFiltroEquipe);

                if (equipes.Erro != null && !string.IsNullOrEmpty(equipes.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(equipes.Erro);
                }

                // May be null or empty, handled by the check below.
                V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.InfoEquipes[] arrDcInfoEquipes = equipes.Equipes;

                List<DTO.InfoEquipesDTO> arrInfoEquipes = new List<DTO.InfoEquipesDTO>();
                // Null or empty arrays give an empty list, never null.
                if (arrDcInfoEquipes != null && arrDcInfoEquipes.Length > 0)
                {
                    foreach (V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.InfoEquipes infoEquipes in arrDcInfoEquipes)
                    {
                        // Converted with the same InfoEquipesDTO constructor as the V2_15_0 query.
                        arrInfoEquipes.Add(new DTO.InfoEquipesDTO(infoEquipes));
                    }
                }

                return arrInfoEquipes;
            }
            catch (Exception ex)
            {
                // Same error path as the other operations.
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Realiza a consulta dos chamados do v2_18_0.
        /// </summary>
        /// <param name="credencial">Dados de login e acesso ao Serviço</param>
        /// <param name="escopoRegioesServicos">Dados referente ao escopo</param>
        /// <returns>Retorno os dados dos chamados</returns>
        internal List<DTO.InfoChamadoDTO> ConsultaChamados_V2_18_0(DTO.CredencialDTO credencial, DTO.EscopoDTO escopoRegioesServicos, DTO.FiltroChamadosDTO filtro)
        {
            // Same steps as ConsultaChamados, but sends the V2_18_0 scope with the all-regions and
            // all-services flags.
            try
            {
                V2_15_0.DataContracts.DCCredencial dcCredencial = this.GeraCredencial(credencial);
                // Converts escopoRegioesServicos; a null scope throws inside GeraEscopo_V2_18 and
                // is routed through the catch.
                V2_18_0.DataContracts.DCEscopo_V2_18_0 dcEscopo = GeraEscopo_V2_18(escopoRegioesServicos);
                // Starts from an empty filter so a null filtro still produces a valid request with
                // default flags.
                V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados dcFiltroChamados = new V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados();

                // Only these two flags are copied; with filtro null the service receives the
                // contract defaults.
                if (filtro != null)
                {
                    dcFiltroChamados.ExibirChamadosSocorro = filtro.ExibirChamadosSocorro;
                    dcFiltroChamados.ExibirChamadosTransporte = filtro.ExibirChamadosTransporte;
                }

                // The response uses the V2_15_0 chamados contract, so the conversion below matches
                // ConsultaChamados.
                V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 chamados = ServiceConnector.ConsultaChamados_V2_18_0(dcCredencial, dcEscopo, dcFiltroChamados);

                if (chamados.Erro != null && !string.IsNullOrEmpty(chamados.Erro.Mensagem))
                {
                    Exceptions.ExceptionHandler.LancarExcecoesEnumerador(chamados.Erro);
                }

                // The array may be missing when the service finds no chamados.
                V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.InfoChamado[] arrDcInfoChamado = chamados.Chamados;

                List<DTO.InfoChamadoDTO> arrInfoChamado = new List<DTO.InfoChamadoDTO>();
                // Null or empty results give an empty list.
                if (arrDcInfoChamado != null && arrDcInfoChamado.Length > 0)
                {
                    foreach (V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.InfoChamado infoChamado in arrDcInfoChamado)
                    {
                        // One InfoChamadoDTO per item, in service order.
                        arrInfoChamado.Add(new DTO.InfoChamadoDTO(infoChamado));
                    }
                }

                return arrInfoChamado;
            }
            catch (Exception ex)
            {
                // Handler runs first, then the caught exception is thrown again if the handler
                // returns.
                Exceptions.ExceptionHandler.LancarExcecoesConexao(ex);
                throw ex;
            }
        }


        #endregion
    }
}
