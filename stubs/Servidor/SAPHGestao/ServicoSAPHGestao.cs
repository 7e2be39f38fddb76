// Stand-in for the SAPH Gestão server: ISAPHGestaoServiceWCF, _V2_12_10 and _V2_15_0 at one address,
// answering from the "SAPHGestao" records of dados.json.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Newtonsoft.Json.Linq;
using SAPHGestaoInterfaceService;
using SAPHGestaoInterfaceService.Enumeradores;
using SAPHGestaoInterfaceService.V2_15_0.DataContracts;
using V12 = SAPHGestaoInterfaceService.V2_12_10.DataContracts;

namespace Servidor.SAPHGestao
{
    /// <summary>
    /// Answers the three contract versions from one set of records read from JSON. Every operation
    /// but VersaoServico goes through Atende, which looks up the login and password in Usuarios and
    /// copies the members of the anonymous answer object, by name through JSON, into the contract's
    /// response type. An ErroSAPH becomes that response's Erro: plain text where the contract
    /// declares Erro as a string, otherwise a DCErro with its code. Records are kept to the user's
    /// services and the requested scope, then to the filters, where a null or empty filter
    /// restricts nothing. Reports group the filtered boletins by one field, with each group's count
    /// and percentage.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ServicoSAPHGestao : ISAPHGestaoServiceWCF, ISAPHGestaoServiceWCF_V2_12_10, ISAPHGestaoServiceWCF_V2_15_0
    {
        private readonly DadosSAPH dados;

        // Servidos juntos em <endereco>/saph: o conector usa um só endereço para os três
        public static readonly Type[] Contratos = { typeof(ISAPHGestaoServiceWCF), typeof(ISAPHGestaoServiceWCF_V2_12_10), typeof(ISAPHGestaoServiceWCF_V2_15_0) };

        // A parte "SAPHGestao" do arquivo de dados
        public ServicoSAPHGestao(JToken dados)
        {
            this.dados = dados.ToObject<DadosSAPH>();
        }

        private class ErroSAPH : Exception
        {
            public readonly eCodigoMensagem Codigo;

            public ErroSAPH(eCodigoMensagem codigo, string mensagem) : base(mensagem)
            {
                Codigo = codigo;
            }
        }

        // Copia os membros de mesmo nome: leva as respostas e filtros de uma versão à outra
        private static T Como<T>(object origem)
        {
            return origem == null ? default(T) : JObject.FromObject(origem).ToObject<T>();
        }

        // Confere a credencial (DCLogin ou DCCredencial) e responde no tipo do contrato; V2_12_10 leva o erro em texto
        private T Atende<T>(object credencial, Func<Usuario, object> resposta)
        {
            var c = Como<DCCredencial>(credencial) ?? new DCCredencial();
            object r;
            try
            {
                var u = dados.Usuarios.FirstOrDefault(x => x.Login == c.Usuario && x.Senha == c.SenhaCodificada);
                if (u == null)
                {
                    throw new ErroSAPH(eCodigoMensagem.UsuarioSenhaInexistente, "Usuário ou senha inválidos.");
                }
                r = resposta(u) ?? new object();
            }
            catch (ErroSAPH e)
            {
                var erro = new DCErro { Codigo = (int)e.Codigo, Mensagem = e.Message };
                r = new { Erro = typeof(T).GetProperty("Erro").PropertyType == typeof(string) ? (object)e.Message : erro };
            }
            return Como<T>(r);
        }

        private static bool Igual(int? filtro, int valor)
        {
            return filtro == null || filtro == valor;
        }

        private static bool Contem(int[] filtro, int valor)
        {
            return filtro == null || filtro.Length == 0 || filtro.Contains(valor);
        }

        private static bool Contem(string texto, string parte)
        {
            return string.IsNullOrEmpty(parte) || texto.IndexOf(parte, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool MesIgual(DateTime? filtro, DateTime mes)
        {
            return filtro == null || (filtro.Value.Year == mes.Year && filtro.Value.Month == mes.Month);
        }

        private static R Tabela<R>(IEnumerable<R> tabela, int codigo) where R : Item, new()
        {
            return tabela.FirstOrDefault(x => x.Codigo == codigo) ?? new R();
        }

        private static R Busca<R>(IEnumerable<R> registros, int codigo, string nome) where R : Item
        {
            return registros.FirstOrDefault(x => x.Codigo == codigo) ?? throw new ErroSAPH(eCodigoMensagem.ValidationException, nome + " " + codigo + " inexistente.");
        }

        // Registros dos serviços do usuário dentro do escopo pedido (sem escopo: todos os seus serviços)
        private static IEnumerable<R> NoEscopo<R>(IEnumerable<R> registros, Usuario u, DCEscopo e) where R : Registro
        {
            if (e != null && e.CodServico != 0 && !u.Servicos.Contains(e.CodServico))
            {
                throw new ErroSAPH(eCodigoMensagem.PermissaoNegada, "Usuário sem acesso ao serviço " + e.CodServico + ".");
            }
            return registros.Where(r => u.Servicos.Contains(r.Servico) && (e == null || ((e.CodServico == 0 || e.CodServico == r.Servico) && Igual(e.CodRegiao, r.Regiao) && Igual(e.CodCidade, r.Cidade))));
        }

        private IEnumerable<Boletim> Boletins(Usuario u, DCEscopo e, DCFiltroBoletins_V2_15_0 f)
        {
            var chamados = NoEscopo(dados.Chamados, u, e).Select(c => c.Codigo).ToList();
            f = f ?? new DCFiltroBoletins_V2_15_0();
            return dados.Boletins.Where(b => chamados.Contains(b.CodigoChamado) && MesIgual(f.Mes, b.Mes) && Igual(f.CodigoChamado, b.CodigoChamado) && Contem(b.Nome, f.NomePaciente)).OrderBy(b => b.Codigo);
        }

        private object Parametrizacao(Usuario u)
        {
            return new { Resposta = dados.Parametrizacao };
        }

        private object FiltrosEquipes(Usuario u)
        {
            return new { dados.SituacoesEquipe, dados.TiposEquipe, dados.TiposChamado };
        }

        // Lista (InfoEquipes) e detalhe de equipe têm os mesmos membros; a cor é a da situação
        private object Equipe(Equipe q)
        {
            var s = Tabela(dados.SituacoesEquipe, q.Situacao);
            return new { q.Codigo, q.Nome, q.Integrantes, q.Evento, q.Destino, s.CorR, s.CorG, s.CorB, q.Latitude, q.Longitude };
        }

        private object Equipes(Usuario u, DCEscopo e, DCConsultaEquipes_V2_15_0.FiltroEquipes f)
        {
            f = f ?? new DCConsultaEquipes_V2_15_0.FiltroEquipes();
            return new { Equipes = NoEscopo(dados.Equipes, u, e).Where(q => Contem(q.Nome, f.NomeEquipe) && Contem(f.SituacaoEquipe, q.Situacao) && Contem(f.TipoEquipe, q.Tipo) && Contem(f.TipoChamado, q.TipoChamado)).Select(Equipe) };
        }

        private object DetalhesEquipe(Usuario u, int codigo)
        {
            return Equipe(Busca(NoEscopo(dados.Equipes, u, null), codigo, "Equipe"));
        }

        private object Fila(int tipoGrupo)
        {
            return new { Dados = dados.FilaLigacoes.TryGetValue(tipoGrupo, out var d) ? d : new DCConsultaFilaLigacoes_V2_15_0.InfoFila[0] };
        }

        private object Posicoes(int tipoGrupo)
        {
            return new { Posicoes = dados.Posicoes.TryGetValue(tipoGrupo, out var p) ? p : new DCConsultaPosicoesAtendimento_V2_15_0.InfoPosicao[0] };
        }

        // A cor do chamado é a da sua gravidade
        private object Chamados(Usuario u, DCEscopo e, DCConsultaChamados_V2_15_0.FiltroChamados f)
        {
            f = f ?? new DCConsultaChamados_V2_15_0.FiltroChamados { ExibirChamadosSocorro = true, ExibirChamadosTransporte = true };
            return new
            {
                Chamados = NoEscopo(dados.Chamados, u, e).Where(c => (f.ExibirChamadosSocorro && c.Tipo == 1) || (f.ExibirChamadosTransporte && c.Tipo == 2)).Select(c =>
                {
                    var g = Tabela(dados.Gravidades, c.Gravidade);
                    return new { c.Codigo, c.Situacao, c.Hora, c.Equipe, c.Acionamento, c.Tempo, g.CorR, g.CorG, g.CorB };
                })
            };
        }

        private object DetalhesChamado(Usuario u, int codigo)
        {
            var c = Busca(NoEscopo(dados.Chamados, u, null), codigo, "Chamado");
            return new
            {
                Chamado = new { c.UsuarioAbertura, c.DataHoraAbertura, c.Descricao },
                Pacientes = dados.Boletins.Where(b => b.CodigoChamado == codigo).Select(b => new
                {
                    b.Nome,
                    Sexo = Tabela(dados.Sexos, b.Sexo).Nome,
                    b.Anos,
                    b.Meses,
                    Decisoes = new[] { new { Usuario = b.Medico, b.DataHora, Decisao = Tabela(dados.Decisoes, b.Decisao).Nome, Motivo = Tabela(dados.Motivos, b.Motivo).Nome, Equipe = Tabela(dados.Equipes, b.Equipe).Nome, c.Acionamento } }
                })
            };
        }

        // Conta os boletins do filtro agrupados pelo campo do relatório, com o percentual de cada grupo
        private DCRelatoriosResposta_V2_15_0 Relatorio(DCCredencial credencial, DCEscopo e, DCFiltroRelatorio_V2_15_0 f, Func<Boletim, int> campo, IEnumerable<Item> tabela)
        {
            f = f ?? new DCFiltroRelatorio_V2_15_0();
            return Atende<DCRelatoriosResposta_V2_15_0>(credencial, u =>
            {
                var lista = Boletins(u, e, new DCFiltroBoletins_V2_15_0 { Mes = f.Mes }).Where(b => Igual(f.Sexo, b.Sexo) && Igual(f.MotivoChamado, b.Motivo) && Igual(f.EquipeMedicalizada, Tabela(dados.Equipes, b.Equipe).Tipo) && Igual(f.CodEquipe, b.Equipe) && Igual(f.CodTipoSocorro, b.TipoSocorro) && Igual(f.Gravidade, b.Gravidade)).ToList();
                return new
                {
                    Resposta = lista.GroupBy(campo).Select(g =>
                    {
                        var i = Tabela(tabela, g.Key);
                        return new { Codigo = g.Key, i.Nome, Valor = g.Count(), Percentual = Math.Round(100m * g.Count() / lista.Count, 2), i.CorR, i.CorG, i.CorB };
                    }).OrderByDescending(x => x.Valor)
                };
            });
        }

        public string VersaoServico()
        {
            return dados.Versao;
        }

        public V12.DCTesteLogin TesteLogin(V12.DCLogin loginInfo) => Atende<V12.DCTesteLogin>(loginInfo, u => null);
        public V12.DCConsultaParametrizacao ConsultaParametrizacao(V12.DCLogin loginInfo) => Atende<V12.DCConsultaParametrizacao>(loginInfo, Parametrizacao);
        public V12.DCConsultaFiltrosEquipes ConsultaFiltrosEquipes(V12.DCLogin loginInfo) => Atende<V12.DCConsultaFiltrosEquipes>(loginInfo, FiltrosEquipes);
        public V12.DCConsultaEquipes ConsultaEquipes(V12.DCLogin loginInfo, V12.DCConsultaEquipes.FiltroEquipes filtro) => Atende<V12.DCConsultaEquipes>(loginInfo, u => Equipes(u, null, Como<DCConsultaEquipes_V2_15_0.FiltroEquipes>(filtro)));
        public V12.DCConsultaDetalhesEquipes ConsultaDetalhesEquipes(V12.DCLogin loginInfo, int CodigoEquipe) => Atende<V12.DCConsultaDetalhesEquipes>(loginInfo, u => DetalhesEquipe(u, CodigoEquipe));
        public V12.DCConsultaFilaLigacoes ConsultaFilaLigacoes(V12.DCLogin loginInfo, int tipoGrupo) => Atende<V12.DCConsultaFilaLigacoes>(loginInfo, u => Fila(tipoGrupo));
        public V12.DCConsultaPosicoesAtendimento ConsultaPosicoesAtendimento(V12.DCLogin loginInfo, int tipoGrupo) => Atende<V12.DCConsultaPosicoesAtendimento>(loginInfo, u => Posicoes(tipoGrupo));
        public V12.DCConsultaChamados ConsultaChamados(V12.DCLogin loginInfo, V12.DCConsultaChamados.FiltroChamados filtro) => Atende<V12.DCConsultaChamados>(loginInfo, u => Chamados(u, null, Como<DCConsultaChamados_V2_15_0.FiltroChamados>(filtro)));

        public DCTesteCredenciais TesteCredenciais(DCCredencial credencial) => Atende<DCTesteCredenciais>(credencial, u => null);
        public DCConsultaParametrizacao_V2_15_0 ConsultaParametrizacao_V2_15_0(DCCredencial credencial) => Atende<DCConsultaParametrizacao_V2_15_0>(credencial, Parametrizacao);
        public DCConsultaFiltrosEquipes_V2_15_0 ConsultaFiltrosEquipes_V2_15_0(DCCredencial credencial) => Atende<DCConsultaFiltrosEquipes_V2_15_0>(credencial, FiltrosEquipes);
        public DCConsultaEquipes_V2_15_0 ConsultaEquipes_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCConsultaEquipes_V2_15_0.FiltroEquipes filtro) => Atende<DCConsultaEquipes_V2_15_0>(credencial, u => Equipes(u, escopo, filtro));
        public DCConsultaDetalhesEquipes_V2_15_0 ConsultaDetalhesEquipes_V2_15_0(DCCredencial credencial, int codigoEquipe) => Atende<DCConsultaDetalhesEquipes_V2_15_0>(credencial, u => DetalhesEquipe(u, codigoEquipe));
        public DCConsultaFilaLigacoes_V2_15_0 ConsultaFilaLigacoes_V2_15_0(DCCredencial credencial, int tipoGrupo) => Atende<DCConsultaFilaLigacoes_V2_15_0>(credencial, u => Fila(tipoGrupo));
        public DCConsultaPosicoesAtendimento_V2_15_0 ConsultaPosicoesAtendimento_V2_15_0(DCCredencial credencial, int tipoGrupo) => Atende<DCConsultaPosicoesAtendimento_V2_15_0>(credencial, u => Posicoes(tipoGrupo));
        public DCConsultaChamados_V2_15_0 ConsultaChamados_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCConsultaChamados_V2_15_0.FiltroChamados filtro) => Atende<DCConsultaChamados_V2_15_0>(credencial, u => Chamados(u, escopo, filtro));
        public DCConsultaDetalhesChamado_V2_15_0 ConsultaDetalhesChamado_V2_15_0(DCCredencial credencial, int codigoChamado) => Atende<DCConsultaDetalhesChamado_V2_15_0>(credencial, u => DetalhesChamado(u, codigoChamado));

        public DCConsultaAcessos ConsultaAcessos(DCCredencial credencial) => Atende<DCConsultaAcessos>(credencial, u => new
        {
            u.Direitos,
            Servicos = dados.Servicos.Where(x => u.Servicos.Contains(x.Codigo)),
            Regioes = dados.Regioes.Where(x => u.Regioes.Contains(x.Codigo)),
            Cidades = dados.Cidades.Where(x => u.Cidades.Contains(x.Codigo))
        });

        public DCConsultaQuantidadeBoletins_V2_15_0 ConsultaQuantidadeBoletins_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCFiltroBoletins_V2_15_0 filtro) => Atende<DCConsultaQuantidadeBoletins_V2_15_0>(credencial, u => new { Quantidade = Boletins(u, escopo, filtro).Count() });

        // Do registro registroInicial ao registroFinal, contados a partir de 1
        public DCConsultaBoletins_V2_15_0 ConsultaBoletins_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCFiltroBoletins_V2_15_0 filtro, int registroInicial, int registroFinal) => Atende<DCConsultaBoletins_V2_15_0>(credencial, u => new
        {
            Pacientes = Boletins(u, escopo, filtro).Skip(registroInicial - 1).Take(registroFinal - registroInicial + 1).Select(b => new { CodigoPaciente = b.Codigo, b.CodigoChamado, b.Nome })
        });

        public DCDownloadBoletim_V2_15_0 DownloadBoletim_V2_15_0(DCCredencial credencial, int codigoPaciente) => Atende<DCDownloadBoletim_V2_15_0>(credencial, u =>
        {
            var b = Busca(Boletins(u, null, null), codigoPaciente, "Boletim");
            var conteudo = Encoding.UTF8.GetBytes(b.Arquivo);
            return new { Resposta = new { Nome = "boletim_" + b.Codigo + ".txt", Tamanho = conteudo.Length, Conteudo = conteudo } };
        });

        public DCRelatoriosResposta_V2_15_0 RelTotalAtendimentos_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCFiltroRelatorio_V2_15_0 filtro)
            => Relatorio(credencial, escopo, filtro, b => b.Mes.Year * 100 + b.Mes.Month, dados.Boletins.Select(b => new Item { Codigo = b.Mes.Year * 100 + b.Mes.Month, Nome = b.Mes.ToString("MM/yyyy") }));
        public DCRelatoriosResposta_V2_15_0 RelDecisoes_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCFiltroRelatorio_V2_15_0 filtro) => Relatorio(credencial, escopo, filtro, b => b.Decisao, dados.Decisoes);
        public DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoEquipe_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCFiltroRelatorio_V2_15_0 filtro) => Relatorio(credencial, escopo, filtro, b => Tabela(dados.Equipes, b.Equipe).Tipo, dados.TiposEquipe);
        public DCRelatoriosResposta_V2_15_0 RelMissoesPorEquipe_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCFiltroRelatorio_V2_15_0 filtro) => Relatorio(credencial, escopo, filtro, b => b.Equipe, dados.Equipes);
        public DCRelatoriosResposta_V2_15_0 RelMissoesPorMotivo_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCFiltroRelatorio_V2_15_0 filtro) => Relatorio(credencial, escopo, filtro, b => b.Motivo, dados.Motivos);
        public DCRelatoriosResposta_V2_15_0 RelMissoesPorTipoSocorro_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCFiltroRelatorio_V2_15_0 filtro) => Relatorio(credencial, escopo, filtro, b => b.TipoSocorro, dados.TiposSocorro);
        public DCRelatoriosResposta_V2_15_0 RelMissoesPorSexo_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCFiltroRelatorio_V2_15_0 filtro) => Relatorio(credencial, escopo, filtro, b => b.Sexo, dados.Sexos);
        public DCRelatoriosResposta_V2_15_0 RelMissoesPorGravidade_V2_15_0(DCCredencial credencial, DCEscopo escopo, DCFiltroRelatorio_V2_15_0 filtro) => Relatorio(credencial, escopo, filtro, b => b.Gravidade, dados.Gravidades);
    }
}
