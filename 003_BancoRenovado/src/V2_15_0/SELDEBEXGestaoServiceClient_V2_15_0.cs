#pragma warning disable 1591

namespace SELDEBEXGestaoInterfaceService.V2_15_0 {

    // The client implementation
    public class SELDEBEXGestaoServiceServiceClient_V2_15_0 : System.ServiceModel.ClientBase<SELDEBEXGestaoInterfaceService.V2_15_0.ISAPHGestaoServiceWCF_V2_15_0>, SELDEBEXGestaoInterfaceService.V2_15_0.ISAPHGestaoServiceWCF_V2_15_0 {
        
        /// <summary>
        /// ClientBase calls this when base.Channel is first needed; returning the nested channel,
        /// tied to this client, makes every wrapper below dispatch through its hand-written
        /// BeginInvoke/EndInvoke pairs rather than through a channel built by the base class.
        /// </summary>
        protected override SELDEBEXGestaoInterfaceService.V2_15_0.ISAPHGestaoServiceWCF_V2_15_0 CreateChannel() {
            return new SELDEBEXGestaoServiceServiceClient_V2_15_0.SELDEBEXGestaoServiceWCFChannel(this);
        }
        /// <summary>
        /// Binding and address go straight to ClientBase, which owns the channel factory and the
        /// Open, Close and Abort lifecycle; this is the class's only constructor, so the caller
        /// must supply both.
        /// </summary>
        public SELDEBEXGestaoServiceServiceClient_V2_15_0(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Credential-only call; like every wrapper here it blocks the calling thread until
        /// EndInvoke returns, and any exception from the channel reaches the caller unchanged
        /// because nothing catches it.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCTesteCredenciais TesteCredenciais(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
            return base.Channel.TesteCredenciais(credencial);
        }
        
        /// <summary>
        /// Both the operation name and the reply type carry the _V2_15_0 suffix, unlike
        /// TesteCredenciais and ConsultaAcessos, which have none.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaParametrizacao_V2_15_0 ConsultaParametrizacao_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
            return base.Channel.ConsultaParametrizacao_V2_15_0(credencial);
        }
        
        /// <summary>
        /// Dispatch uses the literal ConsultaAcessos string inside the channel, not this method's
        /// name, so that literal has to stay equal to the contract operation name.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaAcessos ConsultaAcessos(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
            return base.Channel.ConsultaAcessos(credencial);
        }
        
        /// <summary>
        /// Last of the four credential-only operations; the others add a scope and filter, an int
        /// code, or two int bounds.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0 ConsultaFiltrosEquipes_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
            return base.Channel.ConsultaFiltrosEquipes_V2_15_0(credencial);
        }
        
        /// <summary>
        /// The filter type is nested in the reply contract DCConsultaEquipes_V2_15_0; escopo and
        /// filtro are relayed as given, null included, since no argument is checked here.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro) {
            return base.Channel.ConsultaEquipes_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// codigoEquipe is sent as is; zero or negative values are not rejected on this side.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesEquipes_V2_15_0 ConsultaDetalhesEquipes_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoEquipe) {
            return base.Channel.ConsultaDetalhesEquipes_V2_15_0(credencial, codigoEquipe);
        }
        
        /// <summary>
        /// tipoGrupo is forwarded unchecked; ConsultaPosicoesAtendimento_V2_15_0 takes the same
        /// credential-plus-int shape.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0 ConsultaFilaLigacoes_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo) {
            return base.Channel.ConsultaFilaLigacoes_V2_15_0(credencial, tipoGrupo);
        }
        
        /// <summary>
        /// Differs from ConsultaFilaLigacoes_V2_15_0 only in operation name and reply type, so
        /// swapping their name strings in the channel would call the other operation and then fail
        /// at the reply cast.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0 ConsultaPosicoesAtendimento_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo) {
            return base.Channel.ConsultaPosicoesAtendimento_V2_15_0(credencial, tipoGrupo);
        }
        
        /// <summary>
        /// As with ConsultaEquipes_V2_15_0, the filter type FiltroChamados is nested inside this
        /// operation's own reply contract.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro) {
            return base.Channel.ConsultaChamados_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// codigoChamado is a plain int here, while DCFiltroBoletins_V2_15_0 holds CodigoChamado as
        /// int? so that filter can leave it out.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesChamado_V2_15_0 ConsultaDetalhesChamado_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoChamado) {
            return base.Channel.ConsultaDetalhesChamado_V2_15_0(credencial, codigoChamado);
        }
        
        /// <summary>
        /// Shares credential, scope and DCFiltroBoletins_V2_15_0 with ConsultaBoletins_V2_15_0, so
        /// one filter object can serve both the count and the ranged listing; this reply carries
        /// only Erro and Quantidade.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaQuantidadeBoletins_V2_15_0 ConsultaQuantidadeBoletins_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro) {
            return base.Channel.ConsultaQuantidadeBoletins_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// registroInicial and registroFinal follow the filter in that order; the wrapper checks
        /// neither their relative order nor their sign.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaBoletins_V2_15_0 ConsultaBoletins_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro, int registroInicial, int registroFinal) {
            return base.Channel.ConsultaBoletins_V2_15_0(credencial, escopo, filtro, registroInicial, registroFinal);
        }
        
        /// <summary>
        /// Keyed by codigoPaciente, not by a boletim or chamado code; the int is forwarded without
        /// checks.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCDownloadBoletim_V2_15_0 DownloadBoletim_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoPaciente) {
            return base.Channel.DownloadBoletim_V2_15_0(credencial, codigoPaciente);
        }
        
        /// <summary>
        /// From here on, each Rel operation takes credential, scope and DCFiltroRelatorio_V2_15_0
        /// and returns DCRelatoriosResposta_V2_15_0; only the operation name differs between them.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelTotalAtendimentos_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelTotalAtendimentos_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// The reply is returned without looking at Erro or Resposta, so checking the error object
        /// is left to the caller.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelDecisoes_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelDecisoes_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// The whole filter is relayed, CodEquipe and EquipeMedicalizada included; nothing on this
        /// side applies any of its fields.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoEquipe_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorTipoEquipe_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// A null filtro reaches the service as null, because the wrapper builds no default filter.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorEquipe_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorEquipe_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// MotivoChamado in the filter travels like every other field; this method adds nothing but
        /// its operation name.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorMotivo_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorMotivo_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// Relays the filter unchanged, CodTipoSocorro included; the rows come back in the shared
        /// ItemRelatorio form.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoSocorro_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorTipoSocorro_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// Sexo in the filter is an int? code, and the wrapper does not interpret it.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorSexo_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorSexo_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// Last report operation; like the rest, it blocks until the reply arrives.
        /// </summary>
        public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorGravidade_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorGravidade_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// Hand-written implementation of the contract on ChannelBase: each method turns its
        /// parameters into an object array and invokes the operation by name through the
        /// asynchronous pair. It is private and has no fields of its own, so its only state is the
        /// client passed to the base constructor.
        /// </summary>
        private class SELDEBEXGestaoServiceWCFChannel : System.ServiceModel.ClientBase<SELDEBEXGestaoInterfaceService.V2_15_0.ISAPHGestaoServiceWCF_V2_15_0>.ChannelBase<SELDEBEXGestaoInterfaceService.V2_15_0.ISAPHGestaoServiceWCF_V2_15_0>, SELDEBEXGestaoInterfaceService.V2_15_0.ISAPHGestaoServiceWCF_V2_15_0 {
            
            /// <summary>
            /// The owning client is handed to ChannelBase, which sends every invocation through
            /// that client.
            /// </summary>
            public SELDEBEXGestaoServiceWCFChannel(System.ServiceModel.ClientBase<SELDEBEXGestaoInterfaceService.V2_15_0.ISAPHGestaoServiceWCF_V2_15_0> client) : 
                    base(client) {
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCTesteCredenciais TesteCredenciais(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
                // Array length must equal the contract operation's parameter count, and elements
                // must follow its parameter order, because they are matched to parameters by
                // position.
                object[] _args = new object[1];
                _args[0] = credencial;
                // BeginInvoke starts the call with no callback and a fresh state object that
                // nothing reads. EndInvoke then waits on the returned IAsyncResult, which makes
                // the pair a blocking call, and its object result is cast to the reply type. Both
                // calls must receive the same name string.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCTesteCredenciais)this.EndInvoke("TesteCredenciais", _args, this.BeginInvoke("TesteCredenciais", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaParametrizacao_V2_15_0 ConsultaParametrizacao_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
                object[] _args = new object[1];
                _args[0] = credencial;
                // The name literal appears twice, once for BeginInvoke and once for EndInvoke, so
                // renaming the contract operation means changing both copies.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaParametrizacao_V2_15_0)this.EndInvoke("ConsultaParametrizacao_V2_15_0", _args, this.BeginInvoke("ConsultaParametrizacao_V2_15_0", _args, null, new object()));
            }

            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaAcessos ConsultaAcessos(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
                object[] _args = new object[1];
                _args[0] = credencial;
                // If the reply is some other type, the cast throws InvalidCastException; a null
                // reply passes the cast and is returned as null.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaAcessos)this.EndInvoke("ConsultaAcessos", _args, this.BeginInvoke("ConsultaAcessos", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0 ConsultaFiltrosEquipes_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
                object[] _args = new object[1];
                _args[0] = credencial;
                // Same single-argument pattern as TesteCredenciais; only the name string and the
                // cast differ.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0)this.EndInvoke("ConsultaFiltrosEquipes_V2_15_0", _args, this.BeginInvoke("ConsultaFiltrosEquipes_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro) {
                // Three slots: credential at 0, scope at 1, filter at 2, the order every
                // credential-scope-filter operation in this class uses.
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0)this.EndInvoke("ConsultaEquipes_V2_15_0", _args, this.BeginInvoke("ConsultaEquipes_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesEquipes_V2_15_0 ConsultaDetalhesEquipes_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoEquipe) {
                // codigoEquipe is boxed when stored as object in slot 1; the value reaches the
                // service unchanged.
                object[] _args = new object[2];
                _args[0] = credencial;
                _args[1] = codigoEquipe;
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesEquipes_V2_15_0)this.EndInvoke("ConsultaDetalhesEquipes_V2_15_0", _args, this.BeginInvoke("ConsultaDetalhesEquipes_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0 ConsultaFilaLigacoes_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo) {
                object[] _args = new object[2];
                _args[0] = credencial;
                _args[1] = tipoGrupo;
                // With tipoGrupo 3 the array is {credencial, 3}, a boxed int in slot 1, dispatched
                // under the name ConsultaFilaLigacoes_V2_15_0.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0)this.EndInvoke("ConsultaFilaLigacoes_V2_15_0", _args, this.BeginInvoke("ConsultaFilaLigacoes_V2_15_0", _args, null, new object()));
            }

            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0 ConsultaPosicoesAtendimento_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo) {
                object[] _args = new object[2];
                _args[0] = credencial;
                _args[1] = tipoGrupo;
                // Same arguments as the queue call above; only this name string and the cast
                // decide which operation runs and which type comes back.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0)this.EndInvoke("ConsultaPosicoesAtendimento_V2_15_0", _args, this.BeginInvoke("ConsultaPosicoesAtendimento_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // A null escopo or filtro is stored as null in its slot and sent that way.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaChamados_V2_15_0)this.EndInvoke("ConsultaChamados_V2_15_0", _args, this.BeginInvoke("ConsultaChamados_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesChamado_V2_15_0 ConsultaDetalhesChamado_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoChamado) {
                object[] _args = new object[2];
                _args[0] = credencial;
                _args[1] = codigoChamado;
                // codigoChamado is boxed into slot 1, just as codigoEquipe is in the team-details
                // call.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesChamado_V2_15_0)this.EndInvoke("ConsultaDetalhesChamado_V2_15_0", _args, this.BeginInvoke("ConsultaDetalhesChamado_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaQuantidadeBoletins_V2_15_0 ConsultaQuantidadeBoletins_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // Same three slots as the listing call below, so both requests can carry identical
                // credential, scope and filter.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaQuantidadeBoletins_V2_15_0)this.EndInvoke("ConsultaQuantidadeBoletins_V2_15_0", _args, this.BeginInvoke("ConsultaQuantidadeBoletins_V2_15_0", _args, null, new object()));
            }
                        
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaBoletins_V2_15_0 ConsultaBoletins_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro, int registroInicial, int registroFinal) {
                // Five slots; with registroInicial 0 and registroFinal 49 the array is
                // {credencial, escopo, filtro, 0, 49}, and swapping slots 3 and 4 would send the
                // bounds reversed with no error on this side.
                object[] _args = new object[5];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                _args[3] = registroInicial;
                _args[4] = registroFinal;
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaBoletins_V2_15_0)this.EndInvoke("ConsultaBoletins_V2_15_0", _args, this.BeginInvoke("ConsultaBoletins_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCDownloadBoletim_V2_15_0 DownloadBoletim_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoPaciente) {
                object[] _args = new object[2];
                _args[0] = credencial;
                _args[1] = codigoPaciente;
                // The reply size is bounded only by the quotas, such as MaxReceivedMessageSize, of
                // the binding given to the outer constructor.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCDownloadBoletim_V2_15_0)this.EndInvoke("DownloadBoletim_V2_15_0", _args, this.BeginInvoke("DownloadBoletim_V2_15_0", _args, null, new object()));
            }

            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelTotalAtendimentos_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // Every report call builds this same three-slot array; only the name literal
                // selects which report the service produces.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelTotalAtendimentos_V2_15_0", _args, this.BeginInvoke("RelTotalAtendimentos_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelDecisoes_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // The cast target is the shared DCRelatoriosResposta_V2_15_0, so a reply from the
                // wrong report operation would still pass the cast; the name string is the only
                // thing that keeps the reports apart.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelDecisoes_V2_15_0", _args, this.BeginInvoke("RelDecisoes_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoEquipe_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // Slots 0 to 2 as in every report call; only the literal changes.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorTipoEquipe_V2_15_0", _args, this.BeginInvoke("RelMissoesPorTipoEquipe_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorEquipe_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // A mistyped literal here would not be caught at compile time, since the name is a
                // plain string rather than a member reference.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorEquipe_V2_15_0", _args, this.BeginInvoke("RelMissoesPorEquipe_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorMotivo_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // Name string and EndInvoke name must match exactly, including the _V2_15_0
                // suffix.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorMotivo_V2_15_0", _args, this.BeginInvoke("RelMissoesPorMotivo_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoSocorro_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // Same array and cast as the other reports; filtro is passed even when every one
                // of its fields is null.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorTipoSocorro_V2_15_0", _args, this.BeginInvoke("RelMissoesPorTipoSocorro_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorSexo_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // The boxed array holds only references here, since all three parameters are
                // contract objects.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorSexo_V2_15_0", _args, this.BeginInvoke("RelMissoesPorSexo_V2_15_0", _args, null, new object()));
            }
            
            public SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorGravidade_V2_15_0(SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // Last operation of the contract; like every other one, it waits in EndInvoke and
                // returns the cast reply.
                return (SELDEBEXGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorGravidade_V2_15_0", _args, this.BeginInvoke("RelMissoesPorGravidade_V2_15_0", _args, null, new object()));
            }
        }
    }
}
#pragma warning restore 1591
