/*
 * A WCF client proxy for eight service operations, built on ClientBase. Each public method
 * forwards to base.Channel, which ClientBase gets from the overridden CreateChannel as the nested
 * ChannelBase subclass. That channel packs the arguments into an object array, starts the call
 * with BeginInvoke, then blocks in EndInvoke until the reply arrives and casts the returned object
 * to the operation's result type. A binding and an endpoint address must be given at construction,
 * because no other constructor is declared.
 */
using System.ServiceModel;

namespace SELDEBEXGestaoInterfaceService.V2_12_10
{
    /// <summary>
    /// The class implements the same interface it is a ClientBase of, so callers can use the proxy
    /// and the raw channel interchangeably.
    /// </summary>
    public class SELDEBEXGestaoServiceServiceClient_V2_12_10 : ClientBase<ISAPHGestaoServiceWCF_V2_12_10>, ISAPHGestaoServiceWCF_V2_12_10
    {
        /// <summary>
        /// Overridden so that the channel ClientBase hands out is the nested class below rather
        /// than the one its channel factory would build by default.
        /// </summary>
        protected override ISAPHGestaoServiceWCF_V2_12_10 CreateChannel()
        {
            return new SELDEBEXGestaoServiceWCFChannel(this);
        }

        /// <summary>
        /// The caller supplies the binding and the endpoint directly, so no endpoint is looked up
        /// by name in configuration.
        /// </summary>
        public SELDEBEXGestaoServiceServiceClient_V2_12_10(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// The public methods only forward to the channel. Each call's real work, packing, sending
        /// and casting, happens in the matching method of the nested class.
        /// </summary>
        public DataContracts.DCTesteLogin TesteLogin(DataContracts.DCLogin loginInfo)
        {
            return base.Channel.TesteLogin(loginInfo);
        }

        public DataContracts.DCConsultaChamados ConsultaChamados(DataContracts.DCLogin loginInfo, DataContracts.DCConsultaChamados.FiltroChamados filtro)
        {
            return base.Channel.ConsultaChamados(loginInfo, filtro);
        }

        public DataContracts.DCConsultaFiltrosEquipes ConsultaFiltrosEquipes(DataContracts.DCLogin loginInfo)
        {
            return base.Channel.ConsultaFiltrosEquipes(loginInfo);
        }

        public DataContracts.DCConsultaEquipes ConsultaEquipes(DataContracts.DCLogin loginInfo, DataContracts.DCConsultaEquipes.FiltroEquipes filtro)
        {
            return base.Channel.ConsultaEquipes(loginInfo, filtro);
        }

        public DataContracts.DCConsultaDetalhesEquipes ConsultaDetalhesEquipes(DataContracts.DCLogin loginInfo, int CodigoEquipe)
        {
            return base.Channel.ConsultaDetalhesEquipes(loginInfo, CodigoEquipe);
        }

        public DataContracts.DCConsultaFilaLigacoes ConsultaFilaLigacoes(DataContracts.DCLogin loginInfo, int tipoGrupo)
        {
            return base.Channel.ConsultaFilaLigacoes(loginInfo, tipoGrupo);
        }

        public DataContracts.DCConsultaParametrizacao ConsultaParametrizacao(DataContracts.DCLogin loginInfo)
        {
            return base.Channel.ConsultaParametrizacao(loginInfo);
        }

        public DataContracts.DCConsultaPosicoesAtendimento ConsultaPosicoesAtendimento(DataContracts.DCLogin loginInfo, int tipoGrupo)
        {
            return base.Channel.ConsultaPosicoesAtendimento(loginInfo, tipoGrupo);
        }

        /// <summary>
        /// ChannelBase&lt;T&gt; supplies BeginInvoke and EndInvoke, which send and receive by
        /// operation name. Each method here therefore needs only the name string and the argument
        /// array.
        /// </summary>
        private class SELDEBEXGestaoServiceWCFChannel : ChannelBase<ISAPHGestaoServiceWCF_V2_12_10>, ISAPHGestaoServiceWCF_V2_12_10
        {
            public SELDEBEXGestaoServiceWCFChannel(ClientBase<ISAPHGestaoServiceWCF_V2_12_10> client) : base(client) { }

            public DataContracts.DCTesteLogin TesteLogin(DataContracts.DCLogin loginInfo)
            {
                // The order of elements in _args must follow the parameter order of the operation
                // contract, because ChannelBase maps the array to message parts by position.
                object[] _args = new object[1];
                _args[0] = loginInfo;
                // BeginInvoke gets no callback and a throwaway state object. EndInvoke, given the
                // same name, the same args and the IAsyncResult, waits for the reply and returns
                // it as object. A service fault is thrown from EndInvoke, and the cast throws if
                // the object has another type.
                return (DataContracts.DCTesteLogin)this.EndInvoke("TesteLogin", _args, base.BeginInvoke("TesteLogin", _args, null, new object()));
            }

            public DataContracts.DCConsultaChamados ConsultaChamados(DataContracts.DCLogin loginInfo, DataContracts.DCConsultaChamados.FiltroChamados filtro)
            {
                object[] _args = new object[2];
                _args[0] = loginInfo;
                _args[1] = filtro;
                // The operation name string must match the contract's operation exactly. A typo
                // compiles and fails only at run time.
                return (DataContracts.DCConsultaChamados)this.EndInvoke("ConsultaChamados", _args, base.BeginInvoke("ConsultaChamados", _args, null, new object()));
            }

            public DataContracts.DCConsultaFiltrosEquipes ConsultaFiltrosEquipes(DataContracts.DCLogin loginInfo)
            {
                object[] _args = new object[1];
                _args[0] = loginInfo;
                return (DataContracts.DCConsultaFiltrosEquipes)this.EndInvoke("ConsultaFiltrosEquipes", _args, base.BeginInvoke("ConsultaFiltrosEquipes", _args, null, new object()));
            }

            public DataContracts.DCConsultaEquipes ConsultaEquipes(DataContracts.DCLogin loginInfo, DataContracts.DCConsultaEquipes.FiltroEquipes filtro)
            {
                object[] _args = new object[2];
                _args[0] = loginInfo;
                _args[1] = filtro;
                return (DataContracts.DCConsultaEquipes)this.EndInvoke("ConsultaEquipes", _args, base.BeginInvoke("ConsultaEquipes", _args, null, new object()));
            }

            public DataContracts.DCConsultaDetalhesEquipes ConsultaDetalhesEquipes(DataContracts.DCLogin loginInfo, int CodigoEquipe)
            {
                object[] _args = new object[2];
                _args[0] = loginInfo;
                // CodigoEquipe is boxed when it is stored. The object array carries no types, so a
                // wrong element type would also fail only at run time.
                _args[1] = CodigoEquipe;
                return (DataContracts.DCConsultaDetalhesEquipes)this.EndInvoke("ConsultaDetalhesEquipes", _args, base.BeginInvoke("ConsultaDetalhesEquipes", _args, null, new object()));
            }

            public DataContracts.DCConsultaFilaLigacoes ConsultaFilaLigacoes(DataContracts.DCLogin loginInfo, int tipoGrupo)
            {
                object[] _args = new object[2];
                _args[0] = loginInfo;
                _args[1] = tipoGrupo;
                return (DataContracts.DCConsultaFilaLigacoes)this.EndInvoke("ConsultaFilaLigacoes", _args, base.BeginInvoke("ConsultaFilaLigacoes", _args, null, new object()));
            }

            public DataContracts.DCConsultaParametrizacao ConsultaParametrizacao(DataContracts.DCLogin loginInfo)
            {
                object[] _args = new object[1];
                _args[0] = loginInfo;
                return (DataContracts.DCConsultaParametrizacao)this.EndInvoke("ConsultaParametrizacao", _args, base.BeginInvoke("ConsultaParametrizacao", _args, null, new object()));
            }

            public DataContracts.DCConsultaPosicoesAtendimento ConsultaPosicoesAtendimento(DataContracts.DCLogin loginInfo, int tipoGrupo)
            {
                object[] _args = new object[2];
                _args[0] = loginInfo;
                _args[1] = tipoGrupo;
                return (DataContracts.DCConsultaPosicoesAtendimento)this.EndInvoke("ConsultaPosicoesAtendimento", _args, base.BeginInvoke("ConsultaPosicoesAtendimento", _args, null, new object()));
            }
        }
    }
}
