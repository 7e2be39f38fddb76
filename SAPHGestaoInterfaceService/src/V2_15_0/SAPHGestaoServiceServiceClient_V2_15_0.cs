/*
 * Calls a remote query and report service over WCF, with one client method per service operation,
 * each returning the reply object the service sends back. Every public method hands its arguments
 * to base.Channel, which ClientBase obtains from the CreateChannel override at the end, so all
 * traffic goes through the nested channel class. That class packs the arguments into an object
 * array in parameter order, starts the operation by name with BeginInvoke and at once waits on
 * EndInvoke. Each call therefore blocks its caller until the reply or an error arrives. Binding
 * and endpoint come only from the constructor.
 */
namespace SAPHGestaoInterfaceService.V2_15_0 {
    /// <summary>
    /// Derives from ClientBase and also implements the service contract, so callers can hold an
    /// instance as ISAPHGestaoServiceWCF_V2_15_0. Each instance owns the one channel that every
    /// method below shares, and it is opened, closed and aborted through the usual ClientBase
    /// members.
    /// </summary>
    public class SAPHGestaoServiceServiceClient_V2_15_0 : System.ServiceModel.ClientBase<ISAPHGestaoServiceWCF_V2_15_0>, ISAPHGestaoServiceWCF_V2_15_0 {
        /// <summary>
        /// The only constructor, so the caller must supply both the binding and the endpoint
        /// address; both go unchanged to ClientBase, which uses them when the channel is created.
        /// </summary>
        public SAPHGestaoServiceServiceClient_V2_15_0(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <summary>
        /// Sends only the credential to the TesteCredenciais operation and returns the reply as is.
        /// Like every public method below, it adds no logic of its own, so faults or communication
        /// errors raised by the channel reach the caller unchanged as exceptions.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCTesteCredenciais TesteCredenciais(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
            return base.Channel.TesteCredenciais(credencial);
        }
        
        /// <summary>
        /// Same one-argument shape as TesteCredenciais: only the credential goes out, and the
        /// result is whatever DCConsultaParametrizacao_V2_15_0 the channel returns, null included.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaParametrizacao_V2_15_0 ConsultaParametrizacao_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
            return base.Channel.ConsultaParametrizacao_V2_15_0(credencial);
        }
        
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaAcessos ConsultaAcessos(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
            return base.Channel.ConsultaAcessos(credencial);
        }
        
        /// <summary>
        /// Takes only the credential, like the three calls above, and returns
        /// DCConsultaFiltrosEquipes_V2_15_0 without inspecting it.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0 ConsultaFiltrosEquipes_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
            return base.Channel.ConsultaFiltrosEquipes_V2_15_0(credencial);
        }
        
        /// <summary>
        /// The filter type here is nested inside the reply contract DCConsultaEquipes_V2_15_0,
        /// while the boletim and report calls use separate filter contracts. Mixing them up is
        /// caught at compile time.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro) {
            return base.Channel.ConsultaEquipes_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// codigoEquipe is forwarded without any range or existence check on the client, so every
        /// validation of the code happens on the service.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesEquipes_V2_15_0 ConsultaDetalhesEquipes_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoEquipe) {
            return base.Channel.ConsultaDetalhesEquipes_V2_15_0(credencial, codigoEquipe);
        }
        
        /// <summary>
        /// This method and ConsultaPosicoesAtendimento_V2_15_0 have the same parameter shape of a
        /// credential plus tipoGrupo. A wrong call here would still compile, so the method name is
        /// the only thing that keeps the two operations apart.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0 ConsultaFilaLigacoes_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo) {
            return base.Channel.ConsultaFilaLigacoes_V2_15_0(credencial, tipoGrupo);
        }
        
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0 ConsultaPosicoesAtendimento_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo) {
            return base.Channel.ConsultaPosicoesAtendimento_V2_15_0(credencial, tipoGrupo);
        }
        
        /// <summary>
        /// As with ConsultaEquipes_V2_15_0, the filter type is nested in the reply contract, here
        /// DCConsultaChamados_V2_15_0.FiltroChamados.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro) {
            return base.Channel.ConsultaChamados_V2_15_0(credencial, escopo, filtro);
        }
        
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesChamado_V2_15_0 ConsultaDetalhesChamado_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoChamado) {
            return base.Channel.ConsultaDetalhesChamado_V2_15_0(credencial, codigoChamado);
        }
        
        /// <summary>
        /// Shares the credencial, escopo and DCFiltroBoletins_V2_15_0 argument types with
        /// ConsultaBoletins_V2_15_0 below but has no record bounds, and it returns its own reply
        /// type.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaQuantidadeBoletins_V2_15_0 ConsultaQuantidadeBoletins_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro) {
            return base.Channel.ConsultaQuantidadeBoletins_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// registroInicial and registroFinal are forwarded untouched. The client does not check
        /// that the start is below the end or that either bound is positive, so any rule on the
        /// bounds belongs to the service.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaBoletins_V2_15_0 ConsultaBoletins_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro, int registroInicial, int registroFinal) {
            return base.Channel.ConsultaBoletins_V2_15_0(credencial, escopo, filtro, registroInicial, registroFinal);
        }
        
        /// <summary>
        /// The int sent here is named codigoPaciente, and it is passed as is alongside the
        /// credential.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCDownloadBoletim_V2_15_0 DownloadBoletim_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoPaciente) {
            return base.Channel.DownloadBoletim_V2_15_0(credencial, codigoPaciente);
        }
        
        /// <summary>
        /// The eight Rel* methods from here on have the same signature and reply type,
        /// DCRelatoriosResposta_V2_15_0, and differ only in the operation they call. Each one sends
        /// a DCFiltroRelatorio_V2_15_0 whose null members stand for unset criteria.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelTotalAtendimentos_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelTotalAtendimentos_V2_15_0(credencial, escopo, filtro);
        }
        
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelDecisoes_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelDecisoes_V2_15_0(credencial, escopo, filtro);
        }
        
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoEquipe_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorTipoEquipe_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// Same arguments as RelMissoesPorTipoEquipe_V2_15_0 above; only the operation reached
        /// through the channel differs.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorEquipe_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorEquipe_V2_15_0(credencial, escopo, filtro);
        }
        
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorMotivo_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorMotivo_V2_15_0(credencial, escopo, filtro);
        }
        
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoSocorro_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorTipoSocorro_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// The filter's Sexo member travels with every report call, not just this one, so the
        /// caller sets or clears it each time.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorSexo_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorSexo_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// This is the last forwarder. A new operation needs a method here, a matching method in
        /// the nested channel and an entry in the contract interface, because this class implements
        /// that interface.
        /// </summary>
        public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorGravidade_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
            return base.Channel.RelMissoesPorGravidade_V2_15_0(credencial, escopo, filtro);
        }
        
        /// <summary>
        /// A private channel that turns each typed call into ChannelBase's generic invoke by
        /// operation name. It implements the contract so that CreateChannel can return it as the
        /// channel type that ClientBase expects.
        /// </summary>
        private class SAPHGestaoServiceWCFChannel : System.ServiceModel.ClientBase<ISAPHGestaoServiceWCF_V2_15_0>.ChannelBase<ISAPHGestaoServiceWCF_V2_15_0>, ISAPHGestaoServiceWCF_V2_15_0 {
            /// <summary>
            /// Passing the owning client lets ChannelBase send through that client's underlying
            /// channel, so this object holds no endpoint or binding of its own.
            /// </summary>
            public SAPHGestaoServiceWCFChannel(System.ServiceModel.ClientBase<ISAPHGestaoServiceWCF_V2_15_0> client) : 
                    base(client) {
            }
            /// <summary>
            /// Each method here follows three steps: it sizes an object array to the parameter
            /// count, fills the array in declaration order and calls BeginInvoke with no callback
            /// and a fresh state object. It then hands the IAsyncResult straight to EndInvoke,
            /// which blocks until the operation completes and returns the reply as object for the
            /// cast.
            /// </summary>
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCTesteCredenciais TesteCredenciais(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
                object[] _args = new object[1];
                _args[0] = credencial;
                // EndInvoke rethrows any fault or communication error from the operation. A null
                // reply passes through the cast as null, and a reply of another type throws
                // InvalidCastException here instead of in the caller.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCTesteCredenciais)this.EndInvoke("TesteCredenciais", _args, this.BeginInvoke("TesteCredenciais", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaParametrizacao_V2_15_0 ConsultaParametrizacao_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
                object[] _args = new object[1];
                _args[0] = credencial;
                // The operation is chosen only by this string, which appears twice and must be the
                // same in both places. A misspelled name still compiles and fails only at run
                // time.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaParametrizacao_V2_15_0)this.EndInvoke("ConsultaParametrizacao_V2_15_0", _args, this.BeginInvoke("ConsultaParametrizacao_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaAcessos ConsultaAcessos(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
                object[] _args = new object[1];
                _args[0] = credencial;
                // One slot holds the credential, and the reply is cast to DCConsultaAcessos.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaAcessos)this.EndInvoke("ConsultaAcessos", _args, this.BeginInvoke("ConsultaAcessos", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0 ConsultaFiltrosEquipes_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial) {
                object[] _args = new object[1];
                _args[0] = credencial;
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFiltrosEquipes_V2_15_0)this.EndInvoke("ConsultaFiltrosEquipes_V2_15_0", _args, this.BeginInvoke("ConsultaFiltrosEquipes_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0.FiltroEquipes filtro) {
                // There are three slots for credencial, escopo and filtro. The values are matched
                // to the operation's parameters by position, not by name, so swapping two slots
                // would send each value as the wrong parameter.
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaEquipes_V2_15_0)this.EndInvoke("ConsultaEquipes_V2_15_0", _args, this.BeginInvoke("ConsultaEquipes_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesEquipes_V2_15_0 ConsultaDetalhesEquipes_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoEquipe) {
                object[] _args = new object[2];
                _args[0] = credencial;
                // codigoEquipe is boxed into slot 1, so a call with code 42 sends the array
                // {credencial, 42}.
                _args[1] = codigoEquipe;
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesEquipes_V2_15_0)this.EndInvoke("ConsultaDetalhesEquipes_V2_15_0", _args, this.BeginInvoke("ConsultaDetalhesEquipes_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0 ConsultaFilaLigacoes_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo) {
                object[] _args = new object[2];
                _args[0] = credencial;
                // tipoGrupo goes in slot 1, exactly as in ConsultaPosicoesAtendimento_V2_15_0
                // below, so only the name string separates the two operations.
                _args[1] = tipoGrupo;
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaFilaLigacoes_V2_15_0)this.EndInvoke("ConsultaFilaLigacoes_V2_15_0", _args, this.BeginInvoke("ConsultaFilaLigacoes_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0 ConsultaPosicoesAtendimento_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int tipoGrupo) {
                object[] _args = new object[2];
                _args[0] = credencial;
                _args[1] = tipoGrupo;
                // Same two-slot array as ConsultaFilaLigacoes_V2_15_0 above; the cast to
                // DCConsultaPosicoesAtendimento_V2_15_0 is the only other difference.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaPosicoesAtendimento_V2_15_0)this.EndInvoke("ConsultaPosicoesAtendimento_V2_15_0", _args, this.BeginInvoke("ConsultaPosicoesAtendimento_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaChamados_V2_15_0 ConsultaChamados_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaChamados_V2_15_0.FiltroChamados filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // Slot 2 holds the nested FiltroChamados object as given. A null filter is placed
                // in the array unchanged, and the service decides how to treat it.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaChamados_V2_15_0)this.EndInvoke("ConsultaChamados_V2_15_0", _args, this.BeginInvoke("ConsultaChamados_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesChamado_V2_15_0 ConsultaDetalhesChamado_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoChamado) {
                object[] _args = new object[2];
                _args[0] = credencial;
                _args[1] = codigoChamado;
                // codigoChamado is boxed into slot 1 beside the credential, in the same two-slot
                // form as the other lookups by code.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaDetalhesChamado_V2_15_0)this.EndInvoke("ConsultaDetalhesChamado_V2_15_0", _args, this.BeginInvoke("ConsultaDetalhesChamado_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaQuantidadeBoletins_V2_15_0 ConsultaQuantidadeBoletins_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // The layout is the same as the ConsultaBoletins_V2_15_0 array below but stops
                // after three slots, because this operation takes no record bounds.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaQuantidadeBoletins_V2_15_0)this.EndInvoke("ConsultaQuantidadeBoletins_V2_15_0", _args, this.BeginInvoke("ConsultaQuantidadeBoletins_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaBoletins_V2_15_0 ConsultaBoletins_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroBoletins_V2_15_0 filtro, int registroInicial, int registroFinal) {
                // There are five slots, with the two int bounds after the three contract objects.
                // With registroInicial 1 and registroFinal 50, the array is {credencial, escopo,
                // filtro, 1, 50}.
                object[] _args = new object[5];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                _args[3] = registroInicial;
                _args[4] = registroFinal;
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCConsultaBoletins_V2_15_0)this.EndInvoke("ConsultaBoletins_V2_15_0", _args, this.BeginInvoke("ConsultaBoletins_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCDownloadBoletim_V2_15_0 DownloadBoletim_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, int codigoPaciente) {
                object[] _args = new object[2];
                _args[0] = credencial;
                _args[1] = codigoPaciente;
                // codigoPaciente is the only value sent with the credential, and the whole reply
                // comes back through the single EndInvoke call.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCDownloadBoletim_V2_15_0)this.EndInvoke("DownloadBoletim_V2_15_0", _args, this.BeginInvoke("DownloadBoletim_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelTotalAtendimentos_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                // From here on, the eight report methods build identical three-slot arrays, and
                // every reply is cast to DCRelatoriosResposta_V2_15_0.
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelTotalAtendimentos_V2_15_0", _args, this.BeginInvoke("RelTotalAtendimentos_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelDecisoes_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // Same three slots as RelTotalAtendimentos_V2_15_0; only the operation name string
                // differs.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelDecisoes_V2_15_0", _args, this.BeginInvoke("RelDecisoes_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoEquipe_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // The filter is sent as given, so clearing CodEquipe or any other member before
                // the call is the caller's job.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorTipoEquipe_V2_15_0", _args, this.BeginInvoke("RelMissoesPorTipoEquipe_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorEquipe_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // This name differs from RelMissoesPorTipoEquipe_V2_15_0 by only a few letters, so
                // the string must be checked carefully against the contract.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorEquipe_V2_15_0", _args, this.BeginInvoke("RelMissoesPorEquipe_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorMotivo_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // This has the same argument order as every other report call: credential, scope,
                // then filter.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorMotivo_V2_15_0", _args, this.BeginInvoke("RelMissoesPorMotivo_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoSocorro_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // The filter's CodTipoSocorro member is sent unchanged; this method neither reads
                // it nor sets it.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorTipoSocorro_V2_15_0", _args, this.BeginInvoke("RelMissoesPorTipoSocorro_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorSexo_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // The blocking pattern is the same as in the methods above; the caller's thread
                // waits inside EndInvoke until the service answers.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorSexo_V2_15_0", _args, this.BeginInvoke("RelMissoesPorSexo_V2_15_0", _args, null, new object()));
            }
            
            public SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0 RelMissoesPorGravidade_V2_15_0(SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCCredencial credencial, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCEscopo escopo, SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCFiltroRelatorio_V2_15_0 filtro) {
                object[] _args = new object[3];
                _args[0] = credencial;
                _args[1] = escopo;
                _args[2] = filtro;
                // This is the last report operation. Each nullable member of filtro that was left
                // unset is sent as null, so a filter with no members set sends no criteria at all.
                return (SAPHGestaoInterfaceService.V2_15_0.DataContracts.DCRelatoriosResposta_V2_15_0)this.EndInvoke("RelMissoesPorGravidade_V2_15_0", _args, this.BeginInvoke("RelMissoesPorGravidade_V2_15_0", _args, null, new object()));
            }
        }
        
        /// <summary>
        /// ClientBase calls this override when it needs the channel behind base.Channel. Returning
        /// the nested class sends every public method above through its BeginInvoke/EndInvoke
        /// wrapper instead of a channel made by the default implementation.
        /// </summary>
        protected override ISAPHGestaoServiceWCF_V2_15_0 CreateChannel() {
            return new SAPHGestaoServiceServiceClient_V2_15_0.SAPHGestaoServiceWCFChannel(this);
        }
    }
}
