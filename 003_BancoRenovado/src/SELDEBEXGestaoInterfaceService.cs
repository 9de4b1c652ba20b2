namespace SELDEBEXGestaoInterfaceService
{
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using V2_15_0_DataContracts = SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
    using V2_18_0_DataContracts = SELDEBEXGestaoInterfaceService.V2_18_0.DataContracts;
    using SELDEBEXGestaoInterfaceService.V2_15_0;

    /// <summary>
    /// Cliente proxy para o serviço padrão de interface Web Service para o SELDEBEXGestao.
    /// </summary>
    public class SELDEBEXGestaoServiceServiceClient : System.ServiceModel.ClientBase<ISAPHGestaoServiceWCF>, ISAPHGestaoServiceWCF
    {
        #region Construtores

        /// <summary>
        /// Cria um novo objeto SELDEBEXGestaoServiceServiceClient.
        /// </summary>
        public SELDEBEXGestaoServiceServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        #endregion Construtores

        /// <summary>
        /// Cria o canal utilizado pelo cliente proxy.
        /// </summary>
        protected override ISAPHGestaoServiceWCF CreateChannel()
        {
            // Overriding CreateChannel makes the proxy send its calls through the nested channel
            // class below. The Channel property used by the methods gets its channel from here.
            return new SELDEBEXGestaoServiceWCFChannel(this);
        }

        #region Métodos

        /// <summary>
        /// Retorna a versão atual do serviço.
        /// </summary>
        /// <returns>
        /// Retorna a versão atual do serviço.
        /// </returns>
        public string VersaoServico()
        {
            // The call goes through the channel from CreateChannel. Executa closes or aborts the
            // client afterwards.
            return this.Channel.VersaoServico();
        }
        #endregion Métodos

        /// <summary>
        /// Canal utilizado pelo cliente proxy SELDEBEXGestaoServiceServiceClient.
        /// </summary>
        private class SELDEBEXGestaoServiceWCFChannel : System.ServiceModel.ClientBase<ISAPHGestaoServiceWCF>.ChannelBase<ISAPHGestaoServiceWCF>, ISAPHGestaoServiceWCF
        {
            /// <summary>
            /// Inicializa a instância do tipo SELDEBEXGestaoServiceWCFChannel.
            /// </summary>
            /// <param name="client">Cliente associado ao canal.</param>
            public SELDEBEXGestaoServiceWCFChannel(System.ServiceModel.ClientBase<ISAPHGestaoServiceWCF> client) :
                    base(client)
            {
            }

            /// <summary>
            /// Retorna a versão atual do serviço.
            /// </summary>
            /// <returns>
            /// Retorna a versão atual do serviço.
            /// </returns>
            public string VersaoServico()
            {
                object[] _args = new object[1];
                _args[0] = null;
                // BeginInvoke followed at once by EndInvoke makes the call synchronous. EndInvoke
                // blocks until the reply arrives and rethrows any fault from the service. The
                // operation name string must match the contract's operation name exactly, and must
                // be the same in both calls.
                string _result = (string)this.EndInvoke("VersaoServico", _args, this.BeginInvoke("VersaoServico", _args, null, new object()));
                return _result;
            }
        }
    }

    public class SELDEBEXGestaoConnectorWCF
    {
        internal string serviceURI;
        internal string userName;
        internal string password;
        internal TimeSpan openTimeout;
        internal TimeSpan closeTimeout;
        internal TimeSpan sendTimeout;
        internal TimeSpan receiveTimeout;
        /// <summary>
        /// Invoca novo cliente proxy para o serviço padrão de interface Web Service para o SELDEBEXGestao.
        /// </summary>
        /// <param name="serviceURI"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="openTimeoutSec"></param>
        /// <param name="closeTimeoutSec"></param>
        /// <param name="sendTimeoutSec"></param>
        /// <param name="receiveTimeoutSec"></param>
        public SELDEBEXGestaoConnectorWCF(string serviceURI, string userName, string password, int openTimeoutSec, int closeTimeoutSec, int sendTimeoutSec, int receiveTimeoutSec)
        {
            // Values are stored as given. Nothing is validated until a binding or endpoint is
            // built on the first call.
            this.serviceURI = serviceURI;
            this.userName = userName;
            this.password = password;
            // Seconds become a TimeSpan with no other check. For example, 30 gives 00:00:30 and 0
            // gives TimeSpan.Zero. Negative values are stored as negative spans and only rejected
            // when a binding is built.
            this.openTimeout = new TimeSpan(0, 0, openTimeoutSec);
            this.closeTimeout = new TimeSpan(0, 0, closeTimeoutSec);
            this.sendTimeout = new TimeSpan(0, 0, sendTimeoutSec);
            this.receiveTimeout = new TimeSpan(0, 0, receiveTimeoutSec);
        }
        /// <summary>
        /// Invoca novo cliente proxy para o serviço padrão de interface Web Service para o SELDEBEXGestao.
        /// </summary>
        /// <returns></returns>
        public ISAPHGestaoServiceWCF GetClient()
        {
            // Each GetClient call creates its own factory. The caller owns the returned channel
            // and must close or abort it, which also closes the factory through CriaCanal.
            ChannelFactory<ISAPHGestaoServiceWCF> channelFactory = new ChannelFactory<ISAPHGestaoServiceWCF>(GetBinding(), GetEndpoint());
            return CriaCanal(channelFactory);
        }

        private ISAPHGestaoServiceWCF GetTransactionService()
        {
            SELDEBEXGestaoServiceServiceClient rp = new SELDEBEXGestaoServiceServiceClient(GetBinding(), GetEndpoint());
            // The user name and password are set only when the same https test used by GetBinding
            // passes, so they travel only on the binding configured for Basic transport
            // credentials.
            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                rp.ClientCredentials.UserName.UserName = this.userName;
                rp.ClientCredentials.UserName.Password = this.password;
            }
            return rp;
        }
        /// <summary>
        /// Executa a chamada no cliente proxy e fecha o cliente em seguida; se a chamada falhar, o canal é abortado.
        /// </summary>
        private static TRetorno Executa<TCliente, TRetorno>(TCliente rp, Func<TCliente, TRetorno> chamada)
        {
            // The cast holds because every proxy built by the GetTransactionService methods
            // derives from ClientBase, which implements ICommunicationObject. Any TCliente that
            // does not implement it throws InvalidCastException before the call is made.
            ICommunicationObject canal = (ICommunicationObject)rp;
            try
            {
                TRetorno retorno = chamada(rp);
                // Close is inside the try so that a failure while closing also reaches the catch
                // and aborts the proxy. In that case the exception from Close propagates and the
                // result already received is discarded.
                canal.Close();
                return retorno;
            }
            catch
            {
                // After a failure the proxy is aborted rather than closed, because Close on a
                // faulted channel throws and would replace the original exception. The bare throw
                // rethrows the original exception with its stack trace.
                canal.Abort();
                throw;
            }
        }
        /// <summary>
        /// Cria o canal da fábrica; como o chamador recebe só o canal, a fábrica é fechada quando o canal é fechado ou abortado.
        /// </summary>
        private static TCanal CriaCanal<TCanal>(ChannelFactory<TCanal> channelFactory)
        {
            // The factory is never handed to the caller, so it is closed from the channel's Closed
            // event instead. WCF raises Closed after both Close and Abort, so either call on the
            // returned channel also releases the factory. A caller that never closes or aborts the
            // channel leaves the factory open as well.
            TCanal canal = channelFactory.CreateChannel();
            ((ICommunicationObject)canal).Closed += (sender, e) =>
            {
                // Only a factory in the Opened state is closed here. A factory that has already
                // closed or has faulted is left alone, so the handler does not throw from inside
                // the channel's Closed event. CreateChannel normally leaves the factory Opened,
                // which is the usual path.
                if (channelFactory.State == CommunicationState.Opened)
                    channelFactory.Close();
            };
            return canal;
        }
        internal System.ServiceModel.Channels.Binding GetBinding()
        {
            System.ServiceModel.Channels.Binding binding = null;
            // The scheme picks the binding. A URI that starts with https, in any case, gets
            // BasicHttpsBinding with transport security. Anything else gets a plain
            // BasicHttpBinding. This test must stay the same as the one in each
            // GetTransactionService method; otherwise credentials would be set on a binding that
            // does not use them, or left out where they are required. A null serviceURI throws
            // NullReferenceException here.
            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                binding = GetHttpsBinding();
            }
            else
            {
                binding = GetHttpBinding();
            }
            // Timeouts are applied after the binding is chosen so both branches get the same
            // values. WCF rejects negative timeout values, so a negative seconds value given to
            // the constructor fails here on the first call, not in the constructor.
            binding.OpenTimeout = this.openTimeout;
            binding.CloseTimeout = this.closeTimeout;
            binding.SendTimeout = this.sendTimeout;
            binding.ReceiveTimeout = this.receiveTimeout;
            return binding;
        }
        internal BasicHttpBinding GetHttpBinding()
        {
            // A default BasicHttpBinding uses no security mode, so no credentials are sent on this
            // path.
            BasicHttpBinding binding = new BasicHttpBinding();
            return binding;
        }
        internal BasicHttpsBinding GetHttpsBinding()
        {
            BasicHttpsBinding binding = new BasicHttpsBinding()
            {
                Security =
                {
                    Mode = BasicHttpsSecurityMode.Transport,
                    Transport =
                    {
                        ClientCredentialType = System.ServiceModel.HttpClientCredentialType.Basic
                    }
                }
            };
            return binding;
        }
        internal EndpointAddress GetEndpoint()
        {
            // The URI is parsed when the endpoint is built. A malformed value fails on each call
            // here, not when the connector is constructed.
            return new System.ServiceModel.EndpointAddress(this.serviceURI);
        }

        /// <summary>
        /// Retorna a versão atual do serviço.
        /// </summary>
        /// <returns>
        /// Retorna a versão atual do serviço.
        /// </returns>
        public string VersaoServico()
        {
            // Each call builds a new proxy and Executa closes it, so no proxy or channel is shared
            // between calls or between threads that use the same connector.
            return Executa(GetTransactionService(), rp => rp.VersaoServico());
        }

        /// <summary>
        /// Retorna o cliente proxy  para a versão V2_12_10 do contrato de serviço de interface para o SELDEBEXGestao.
        /// </summary>
        /// <returns>Retorna o cliente proxy  para a versão V2_12_10 do contrato de serviço de interface para o SELDEBEXGestao.</returns>
        public ISAPHGestaoServiceWCF_V2_12_10 GetClient_V2_12_10()
        {
            // Like GetClient, this creates a separate factory per call. The returned channel must
            // be closed or aborted to release it.
            ChannelFactory<ISAPHGestaoServiceWCF_V2_12_10> channelFactory = new ChannelFactory<ISAPHGestaoServiceWCF_V2_12_10>(GetBinding(), GetEndpoint());
            return CriaCanal(channelFactory);
        }

        private ISAPHGestaoServiceWCF_V2_12_10 GetTransactionService_V2_12_10()
        {
            // A new 2.12.10 proxy per call. Executa is responsible for closing or aborting it.
            V2_12_10.SELDEBEXGestaoServiceServiceClient_V2_12_10 rp = new V2_12_10.SELDEBEXGestaoServiceServiceClient_V2_12_10(GetBinding(), GetEndpoint());
            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                rp.ClientCredentials.UserName.UserName = this.userName;
                rp.ClientCredentials.UserName.Password = this.password;
            }
            return rp;
        }
        /// <summary>
        /// Teste login
        /// </summary>
        /// <param name="loginInfo">Login informations</param>
        /// <returns>Response of the process</returns>
        public V2_12_10.DataContracts.DCTesteLogin TesteLogin(V2_12_10.DataContracts.DCLogin loginInfo)
        {
            return Executa(GetTransactionService_V2_12_10(), rp => rp.TesteLogin(loginInfo));
        }

        /// <summary>
        /// Consulta chamados
        /// </summary>
        /// <param name="loginInfo">Login informations</param>
        /// <param name="filtro">Filtro chamados</param>
        /// <returns>Lista de chamados</returns>
        public V2_12_10.DataContracts.DCConsultaChamados ConsultaChamados(V2_12_10.DataContracts.DCLogin loginInfo, V2_12_10.DataContracts.DCConsultaChamados.FiltroChamados filtro)
        {
            return Executa(GetTransactionService_V2_12_10(), rp => rp.ConsultaChamados(loginInfo, filtro));
        }

        /// <summary>
        /// Consulta atributos associados as equipes.
        /// </summary>
        /// <param name="loginInfo">Login informations</param>
        /// <returns>Lista atributos</returns>
        public V2_12_10.DataContracts.DCConsultaFiltrosEquipes ConsultaFiltrosEquipes(V2_12_10.DataContracts.DCLogin loginInfo)
        {
            return Executa(GetTransactionService_V2_12_10(), rp => rp.ConsultaFiltrosEquipes(loginInfo));
        }

        /// <summary>
        /// Consulta equipes
        /// </summary>
        /// <param name="loginInfo">Login informations</param>
        /// <param name="filtro">Filtro equipes</param>
        /// <returns>Lista de equipes</returns>
        public V2_12_10.DataContracts.DCConsultaEquipes ConsultaEquipes(V2_12_10.DataContracts.DCLogin loginInfo, V2_12_10.DataContracts.DCConsultaEquipes.FiltroEquipes filtro)
        {
            return Executa(GetTransactionService_V2_12_10(), rp => rp.ConsultaEquipes(loginInfo, filtro));
        }

        /// <summary>
        /// Consulta detalhes da equipe
        /// </summary>
        /// <param name="loginInfo">Login informations</param>
        /// <param name="CodigoEquipe">Codigo da equipe</param>
        /// <returns>Detalhes da equipe</returns>
        public V2_12_10.DataContracts.DCConsultaDetalhesEquipes ConsultaDetalhesEquipes(V2_12_10.DataContracts.DCLogin loginInfo, int CodigoEquipe)
        {
            return Executa(GetTransactionService_V2_12_10(), rp => rp.ConsultaDetalhesEquipes(loginInfo, CodigoEquipe));
        }

        /// <summary>
        /// Consulta Fila de Ligações
        /// </summary>
        /// <param name="loginInfo">Login informations</param>
        /// <param name="tipoGrupo">Tipo de Grupo</param>
        /// <returns>Resposta da consulta</returns>
        public V2_12_10.DataContracts.DCConsultaFilaLigacoes ConsultaFilaLigacoes(V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo)
        {
            return Executa(GetTransactionService_V2_12_10(), rp => rp.ConsultaFilaLigacoes(loginInfo, tipoGrupo));
        }

        /// <summary>
        /// Consulta Parametrização
        /// </summary>
        /// <param name="loginInfo">Login informations</param>
        /// <returns>Resposta da consulta</returns>
        public V2_12_10.DataContracts.DCConsultaParametrizacao ConsultaParametrizacao(V2_12_10.DataContracts.DCLogin loginInfo)
        {
            return Executa(GetTransactionService_V2_12_10(), rp => rp.ConsultaParametrizacao(loginInfo));
        }

        /// <summary>
        /// Consulta Posições de Atendimento
        /// </summary>
        /// <param name="loginInfo">Login informations</param>
        /// <param name="tipoGrupo">Tipo de Grupo</param>
        /// <returns>Resposta da consulta</returns>
        public V2_12_10.DataContracts.DCConsultaPosicoesAtendimento ConsultaPosicoesAtendimento(V2_12_10.DataContracts.DCLogin loginInfo, int tipoGrupo)
        {
            return Executa(GetTransactionService_V2_12_10(), rp => rp.ConsultaPosicoesAtendimento(loginInfo, tipoGrupo));
        }

        /// <summary>
        /// Retorna o cliente proxy  para a versão V2_15_0 do contrato de serviço de interface para o SELDEBEXGestao.
        /// </summary>
        /// <returns>Retorna o cliente proxy  para a versão V2_15_0 do contrato de serviço de interface para o SELDEBEXGestao.</returns>
        public ISAPHGestaoServiceWCF_V2_15_0 GetClient_V2_15_0()
        {
            ChannelFactory<ISAPHGestaoServiceWCF_V2_15_0> channelFactory = new ChannelFactory<ISAPHGestaoServiceWCF_V2_15_0>(GetBinding(), GetEndpoint());
            return CriaCanal(channelFactory);
        }

        private ISAPHGestaoServiceWCF_V2_15_0 GetTransactionService_V2_15_0()
        {
            // A new 2.15.0 proxy per call. Executa is responsible for closing or aborting it.
            V2_15_0.SELDEBEXGestaoServiceServiceClient_V2_15_0 rp = new V2_15_0.SELDEBEXGestaoServiceServiceClient_V2_15_0(GetBinding(), GetEndpoint());
            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                rp.ClientCredentials.UserName.UserName = this.userName;
                rp.ClientCredentials.UserName.Password = this.password;
            }
            return rp;
        }
        /// <summary>
        /// Teste credenciais de acesso ao módulo de gestão operacional do SELDEBEXGestao
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCTesteCredenciais TesteCredenciais(V2_15_0.DataContracts.DCCredencial credencial)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.TesteCredenciais(credencial));
        }

        /// <summary>
        /// Consulta Parametrização
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaParametrizacao_V2_15_0 ConsultaParametrizacao_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaParametrizacao_V2_15_0(credencial));
        }

        /// <summary>
        /// Consulta os acessos de um usuário.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaAcessos ConsultaAcessos(V2_15_0.DataContracts.DCCredencial credencial)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaAcessos(credencial));
        }

        /// <summary>
        /// Consulta atributos associados as equipes.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0 ConsultaFiltrosEquipes_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaFiltrosEquipes_V2_15_0(credencial));
        }

        /// <summary>
        /// Consulta equipes
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaEquipes_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Consulta detalhes da equipe.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="codigoEquipe"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaDetalhesEquipes_V2_15_0 ConsultaDetalhesEquipes_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, int codigoEquipe)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaDetalhesEquipes_V2_15_0(credencial, codigoEquipe));
        }

        /// <summary>
        /// Consulta Fila de Ligações.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="tipoGrupo"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0 ConsultaFilaLigacoes_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaFilaLigacoes_V2_15_0(credencial, tipoGrupo));
        }

        /// <summary>
        /// Consulta Posições de Atendimento.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="tipoGrupo"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0 ConsultaPosicoesAtendimento_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaPosicoesAtendimento_V2_15_0(credencial, tipoGrupo));
        }

        /// <summary>
        /// Consulta chamados.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaChamados_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Consulta detalhes do chamado.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="codigoChamado"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaDetalhesChamado_V2_15_0 ConsultaDetalhesChamado_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, int codigoChamado)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaDetalhesChamado_V2_15_0(credencial, codigoChamado));
        }

        /// <summary>
        /// Consulta a quantidade de boletins.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaQuantidadeBoletins_V2_15_0 ConsultaQuantidadeBoletins_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaQuantidadeBoletins_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Consulta os boletins.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <param name="registroInicial"></param>
        /// <param name="registroFinal"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaBoletins_V2_15_0 ConsultaBoletins_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro, int registroInicial, int registroFinal)
        {
            // registroInicial and registroFinal are passed through unchanged. No range or order
            // check is made on this side.
            return Executa(GetTransactionService_V2_15_0(), rp => rp.ConsultaBoletins_V2_15_0(credencial, escopo, filtro, registroInicial, registroFinal));
        }

        /// <summary>
        /// Download do boletim de atendimento.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="codigoPaciente"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCDownloadBoletim_V2_15_0 DownloadBoletim_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, int codigoPaciente)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.DownloadBoletim_V2_15_0(credencial, codigoPaciente));
        }

        /// <summary>
        /// Solicita o relatório - TOTAL DE ATENDIMENTOS SOLICITADOS E ATENDIDOS POR PERIODO.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelTotalAtendimentos_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.RelTotalAtendimentos_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Solicita o relatório – TOTAL DE DECISÕES POR PERÍODO
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelDecisoes_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.RelDecisoes_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Solicita o relatório – MISSÕES POR TIPO DE EQUIPE
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoEquipe_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.RelMissoesPorTipoEquipe_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Solicita o relatório – MISSÕES POR EQUIPE
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorEquipe_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.RelMissoesPorEquipe_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Solicita o relatório – MISSÕES POR MOTIVO
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorMotivo_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.RelMissoesPorMotivo_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Solicita o relatório – MISSÕES POR TIPO DE SOCORRO
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoSocorro_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.RelMissoesPorTipoSocorro_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Solicita o relatório – MISSÕES POR SEXO
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorSexo_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.RelMissoesPorSexo_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Solicita o relatório – MISSÕES POR GRAVIDADE
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorGravidade_V2_15_0(V2_15_0.DataContracts.DCCredencial credencial, V2_15_0.DataContracts.DCEscopo escopo, V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro)
        {
            return Executa(GetTransactionService_V2_15_0(), rp => rp.RelMissoesPorGravidade_V2_15_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Retorna o cliente proxy  para a versão V2_18_0 do contrato de serviço de interface para o SELDEBEXGestao.
        /// </summary>
        /// <returns>Retorna o cliente proxy  para a versão V2_18_0 do contrato de serviço de interface para o SELDEBEXGestao.</returns>
        public ISAPHGestaoServiceWCF_V2_18_0 GetClient_V2_18_0()
        {
            ChannelFactory<ISAPHGestaoServiceWCF_V2_18_0> channelFactory = new ChannelFactory<ISAPHGestaoServiceWCF_V2_18_0>(GetBinding(), GetEndpoint());
            return CriaCanal(channelFactory);
        }

        private ISAPHGestaoServiceWCF_V2_18_0 GetTransactionService_V2_18_0()
        {
            // A new 2.18.0 proxy per call. Executa is responsible for closing or aborting it.
            V2_18_0.SELDEBEXGestaoServiceServiceClient_V2_18_0 rp = new V2_18_0.SELDEBEXGestaoServiceServiceClient_V2_18_0(GetBinding(), GetEndpoint());
            if (this.serviceURI.ToLower().StartsWith("https"))
            {
                rp.ClientCredentials.UserName.UserName = this.userName;
                rp.ClientCredentials.UserName.Password = this.password;
            }
            return rp;
        }
        /// <summary>
        /// Consulta equipes
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_18_0(V2_15_0.DataContracts.DCCredencial credencial, V2_18_0.DataContracts.DCEscopo_V2_18_0 escopo, V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro)
        {
            // The 2.18.0 operations take the extended scope but still return the 2.15.0 result
            // contracts. Callers therefore handle the same response types as with the _V2_15_0
            // methods.
            return Executa(GetTransactionService_V2_18_0(), rp => rp.ConsultaEquipes_V2_18_0(credencial, escopo, filtro));
        }

        /// <summary>
        /// Consulta chamados.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_18_0(V2_15_0.DataContracts.DCCredencial credencial, V2_18_0.DataContracts.DCEscopo_V2_18_0 escopo, V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro)
        {
            return Executa(GetTransactionService_V2_18_0(), rp => rp.ConsultaChamados_V2_18_0(credencial, escopo, filtro));
        }
    }
}

namespace SELDEBEXGestaoInterfaceService.V2_18_0
{
    using System;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using V2_15_0 = SELDEBEXGestaoInterfaceService.V2_15_0;
    using V2_18_0 = SELDEBEXGestaoInterfaceService.V2_18_0;
    using V2_15_0_DataContracts = SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts;
    using V2_18_0_DataContracts = SELDEBEXGestaoInterfaceService.V2_18_0.DataContracts;

    ///<summary>
    ///Cliente proxy para o serviço padrão de interface Web Service para o SELDEBEXGestao.
    /// </summary>
    public class SELDEBEXGestaoServiceServiceClient_V2_18_0 : System.ServiceModel.ClientBase<ISAPHGestaoServiceWCF_V2_18_0>, ISAPHGestaoServiceWCF_V2_18_0
    {
        #region Construtores

        /// <summary>
        /// Cria um novo objeto SELDEBEXGestaoServiceServiceClient.
        /// </summary>
        public SELDEBEXGestaoServiceServiceClient_V2_18_0(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        #endregion Construtores

        /// <summary>
        /// Cria o canal utilizado pelo cliente proxy.
        /// </summary>
        protected override ISAPHGestaoServiceWCF_V2_18_0 CreateChannel()
        {
            // The nested channel is built over this client, so its calls use the binding, endpoint
            // and credentials configured on the client.
            return new SELDEBEXGestaoServiceWCFChannel(this);
        }

        #region Métodos

        /// <summary>
        /// Consulta equipes
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_18_0(V2_15_0.DataContracts.DCCredencial credencial, V2_18_0.DataContracts.DCEscopo_V2_18_0 escopo, V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro)
        {
            return this.Channel.ConsultaEquipes_V2_18_0(credencial, escopo, filtro);
        }

        /// <summary>
        /// Consulta chamados.
        /// </summary>
        /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
        /// <param name="escopo"></param>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_18_0(V2_15_0.DataContracts.DCCredencial credencial, V2_18_0.DataContracts.DCEscopo_V2_18_0 escopo, V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro)
        {
            return this.Channel.ConsultaChamados_V2_18_0(credencial, escopo, filtro);
        }
        #endregion Métodos

        /// <summary>
        /// Canal utilizado pelo cliente proxy SELDEBEXGestaoServiceServiceClient.
        /// </summary>
        private class SELDEBEXGestaoServiceWCFChannel : System.ServiceModel.ClientBase<ISAPHGestaoServiceWCF_V2_18_0>.ChannelBase<ISAPHGestaoServiceWCF_V2_18_0>, ISAPHGestaoServiceWCF_V2_18_0
        {
            /// <summary>
            /// Inicializa a instância do tipo SELDEBEXGestaoServiceWCFChannel.
            /// </summary>
            /// <param name="client">Cliente associado ao canal.</param>
            public SELDEBEXGestaoServiceWCFChannel(System.ServiceModel.ClientBase<ISAPHGestaoServiceWCF_V2_18_0> client) :
                    base(client)
            {
            }
            /// <summary>
            /// Consulta equipes
            /// </summary>
            /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
            /// <param name="escopo"></param>
            /// <param name="filtro"></param>
            /// <returns></returns>
            public V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_18_0(V2_15_0.DataContracts.DCCredencial credencial, V2_18_0.DataContracts.DCEscopo_V2_18_0 escopo, V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro)
            {
                // Arguments are placed in the order of the contract operation's parameters. They
                // are matched by position, so reordering this array sends values to the wrong
                // parameters.
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // The name passed to BeginInvoke and EndInvoke must be the contract operation name
                // ConsultaEquipes_V2_18_0. The cast expects the 2.15.0 response contract this
                // operation declares.
                V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 _result = (V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0)this.EndInvoke("ConsultaEquipes_V2_18_0", _args, this.BeginInvoke("ConsultaEquipes_V2_18_0", _args, null, new object()));
                return _result;
            }

            /// <summary>
            /// Consulta chamados.
            /// </summary>
            /// <param name="credencial">Credenciais de acesso ao SELDEBEXGestao</param>
            /// <param name="escopo"></param>
            /// <param name="filtro"></param>
            /// <returns></returns>
            public V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_18_0(V2_15_0.DataContracts.DCCredencial credencial, V2_18_0.DataContracts.DCEscopo_V2_18_0 escopo, V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro)
            {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // Same pattern as ConsultaEquipes_V2_18_0: a synchronous call through BeginInvoke
                // and EndInvoke, with the operation name matching the contract and the 2.15.0
                // response type.
                V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 _result = (V2_15_0.DataContracts.DCConsultaChamados_V2_15_0)this.EndInvoke("ConsultaChamados_V2_18_0", _args, this.BeginInvoke("ConsultaChamados_V2_18_0", _args, null, new object()));
                return _result;
            }
        }
    }
}

namespace SELDEBEXGestaoInterfaceService.V2_18_0.DataContracts
{
    using System;
    using System.Runtime.Serialization;

    ///<summary>
    ///classe de contrato com os dados de escopo. Retorna dados do operador para o qual a credencial foi gerada.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DCEscopo_V2_18_0 : V2_15_0.DataContracts.DCEscopo
    {
        /// <summary>
        /// The scope extends DCEscopo, so it is serialized with the base members plus these two.
        /// Nullable lets an unset value be told apart from false.
        /// </summary>
        private System.Nullable<bool> TodasRegioesField;

        private System.Nullable<bool> TodosServicosField;

        /// <summary>
        /// With no Name given, the property name is the element name on the wire. Renaming the
        /// property changes the contract the service receives.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> TodasRegioes
        {
            get
            {
                return this.TodasRegioesField;
            }
            set
            {
                this.TodasRegioesField = value;
            }
        }

        /// <summary>
        /// Same rule as TodasRegioes: the property name is the serialized element name, and null
        /// means the value was not set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<bool> TodosServicos
        {
            get
            {
                return this.TodosServicosField;
            }
            set
            {
                this.TodosServicosField = value;
            }
        }
    }
}
