/*
 * Exemplo das bibliotecas cliente: PCRConnectorWCF (VersaoServico, RecusaPCR) e SAPHGestaoConnectorWCF
 * (V2_12_10 e V2_15_0) contra <endereço base>/pcr.. e <endereço base>/saph.
 * Uso: mono Exemplo.exe <endereço base> <usuário> <senha> [opção=valor ...]
 * Opções: chave, caso (RecusaPCR); servico (escopo); equipe (nome), situacao, tipo (códigos separados por vírgula);
 * grupo (fila e posições); chamados=socorro|transporte; mes=aaaa-mm, chamado, paciente, de, ate (boletins);
 * sexo, gravidade (relatórios).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PCRInterfaceService;
using SAPHGestaoInterfaceService;
using SAPHGestaoInterfaceService.V2_15_0.DataContracts;
using V12 = SAPHGestaoInterfaceService.V2_12_10.DataContracts;

namespace Exemplo
{
    public static class Programa
    {
        /// <summary>
        /// Filled once in Main from the arguments after the third; Opcao and its helpers read it.
        /// </summary>
        private static Dictionary<string, string> opcoes;

        private static string Opcao(string nome, string padrao = null)
        {
            // An absent option yields padrao, but one given as "nome=" yields the empty string,
            // not padrao.
            return opcoes.TryGetValue(nome, out var valor) ? valor : padrao;
        }

        private static int? Numero(string nome)
        {
            // An absent option gives null; a value int.Parse cannot read, such as "abc" or an
            // empty one, throws FormatException.
            return Opcao(nome) == null ? (int?)null : int.Parse(Opcao(nome));
        }

        private static int[] Codigos(string nome)
        {
            // "3,7" becomes [3, 7]. An absent option gives null rather than an empty array, and an
            // empty piece, as in "3,,7", throws.
            return Opcao(nome)?.Split(',').Select(int.Parse).ToArray();
        }

        private static string Lista<T>(IEnumerable<T> itens, Func<T, string> texto)
        {
            // A null or empty sequence prints "(nenhum)"; otherwise each item is formatted and the
            // results are joined with "; ".
            return itens == null || !itens.Any() ? "(nenhum)" : string.Join("; ", itens.Select(texto));
        }

        private static void Mostra(string titulo, DCErro erro, Func<string> texto)
        {
            // texto runs only when erro is null, so the lambdas may read response fields that
            // exist only on success.
            Console.WriteLine(titulo + ": " + (erro != null ? "erro " + erro.Codigo + ": " + erro.Mensagem : texto()));
        }

        private static void Mostra(string titulo, string erro, Func<string> texto)
        {
            // Overload for responses whose error is a plain string.
            Console.WriteLine(titulo + ": " + (erro != null ? "erro: " + erro : texto()));
        }

        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("Uso: mono Exemplo.exe <endereço base> <usuário> <senha> [opção=valor ...]");
                return 1;
            }
            // Splits on the first '=' only: "paciente=a=b" keeps "a=b", a word without '=' maps to
            // "", and a repeated name makes ToDictionary throw.
            opcoes = args.Skip(3).Select(a => a.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
            // Trailing slashes are removed so that a base ending in "/" does not produce "//"
            // before the "/pcr" and "/saph" suffixes.
            var endereco = args[0].TrimEnd('/');

            // L1: serviço PCR do domínio da chave
            var chave = Opcao("chave", "AB3F9K");
            var instalacao = "exemplo-" + chave;
            var caso = Numero("caso") ?? 1001;
            // The address takes the first two letters of the key in lower case, so key "XY12"
            // leads to base + "/pcrxy". A key shorter than two characters makes Substring throw.
            // Credentials are empty and all four timeouts are 10 s.
            var pcr = new PCRConnectorWCF(endereco + "/pcr" + chave.Substring(0, 2).ToLower(), "", "", 10, 10, 10, 10);
            Console.WriteLine("L1 PCR versão: " + pcr.VersaoServico());
            var registro = pcr.RegistraDispositivo(chave, instalacao).Erro;
            // The refusal is sent for the same installation name that was just registered.
            var recusa = pcr.RecusaPCR(instalacao, caso).Erro;
            // A null error is shown as "registrada" for both steps.
            Console.WriteLine("L1 instalação " + instalacao + ": " + (registro?.Mensagem ?? "registrada") + "; recusa do caso " + caso + ": " + (recusa == null ? "registrada" : "erro " + recusa.Codigo + ": " + recusa.Mensagem));

            var saph = new SAPHGestaoConnectorWCF(endereco + "/saph", "", "", 10, 10, 10, 10);
            var login = new V12.DCLogin { Usuario = args[1], SenhaCodificada = args[2] };
            // Both versions get the same user and password; only the V2_15_0 credential also
            // carries the installation name.
            var credencial = new DCCredencial { Usuario = args[1], SenhaCodificada = args[2], Instalacao = instalacao };
            // Without servico the scope code is 0.
            var escopo = new DCEscopo { CodServico = Numero("servico") ?? 0 };
            // Used for both the call queue and the positions queries.
            var grupo = Numero("grupo") ?? 1;

            // L2
            Console.WriteLine("L2 SAPH Gestão versão: " + saph.VersaoServico());
            // The V2_12_10 and V2_15_0 login tests run side by side; each prints "ok" only when
            // there is no error.
            Mostra("L2 TesteLogin (V2_12_10)", saph.TesteLogin(login).Erro, () => "ok");
            Mostra("L2 TesteCredenciais (V2_15_0)", saph.TesteCredenciais(credencial).Erro, () => "ok");

            // L3
            var p12 = saph.ConsultaParametrizacao(login);
            // p12.Resposta is dereferenced only inside the lambda, that is, only when there is no
            // error.
            Mostra("L3 parametrização (V2_12_10)", p12.Erro, () => "atualização a cada " + p12.Resposta.TempoAtualizacao + " s");
            var p15 = saph.ConsultaParametrizacao_V2_15_0(credencial);
            Mostra("L3 parametrização (V2_15_0)", p15.Erro, () => "atualização " + p15.Resposta.TempoAtualizacao + " s, ambulâncias " + p15.Resposta.TempoAtualizacaoAmbulancia + " s por " + p15.Resposta.PeriodoAtualizacaoAmbulancia + " s");
            var acessos = saph.ConsultaAcessos(credencial);
            Mostra("L3 acessos", acessos.Erro, () => "direitos " + string.Join(",", acessos.Direitos) + "; serviços " + Lista(acessos.Servicos, s => s.Codigo + " " + s.Nome) + "; regiões " + Lista(acessos.Regioes, r => r.Nome) + "; cidades " + Lista(acessos.Cidades, c => c.Nome));

            // L4
            var filtros = saph.ConsultaFiltrosEquipes_V2_15_0(credencial);
            Mostra("L4 filtros de equipes", filtros.Erro, () => "situações " + Lista(filtros.SituacoesEquipe, f => f.Codigo + " " + f.NomeLongo) + "; tipos " + Lista(filtros.TiposEquipe, f => f.Codigo + " " + f.NomeCurto) + "; chamados " + Lista(filtros.TiposChamado, f => f.Codigo + " " + f.NomeLongo));
            // For the V2_12_10 variants only the error is checked; their data is not printed.
            Mostra("L4 filtros de equipes (V2_12_10)", saph.ConsultaFiltrosEquipes(login).Erro, () => "ok");
            var equipes = saph.ConsultaEquipes_V2_15_0(credencial, escopo, new DCConsultaEquipes_V2_15_0.FiltroEquipes { NomeEquipe = Opcao("equipe"), SituacaoEquipe = Codigos("situacao"), TipoEquipe = Codigos("tipo") });
            Mostra("L4 equipes", equipes.Erro, () => Lista(equipes.Equipes, q => q.Codigo + " " + q.Nome + " (" + q.Latitude + ", " + q.Longitude + ") cor " + q.CorR + "," + q.CorG + "," + q.CorB));
            var equipes12 = saph.ConsultaEquipes(login, new V12.DCConsultaEquipes.FiltroEquipes { NomeEquipe = Opcao("equipe"), SituacaoEquipe = Codigos("situacao"), TipoEquipe = Codigos("tipo") });
            Mostra("L4 equipes (V2_12_10)", equipes12.Erro, () => Lista(equipes12.Equipes, q => q.Codigo + " " + q.Nome));
            // Takes the first listed team, or 0 when the list is null or empty; the detail queries
            // run with that code either way.
            var codEquipe = equipes.Equipes?.FirstOrDefault()?.Codigo ?? 0;
            var equipe = saph.ConsultaDetalhesEquipes_V2_15_0(credencial, codEquipe);
            Mostra("L4 detalhes da equipe " + codEquipe, equipe.Erro, () => equipe.Nome + ", evento \"" + equipe.Evento + "\", destino " + equipe.Destino + ", integrantes " + Lista(equipe.Integrantes, i => i.Nome + " (" + i.FuncaoProfissional + ")"));
            Mostra("L4 detalhes da equipe " + codEquipe + " (V2_12_10)", saph.ConsultaDetalhesEquipes(login, codEquipe).Erro, () => "ok");

            // L5
            var fila = saph.ConsultaFilaLigacoes_V2_15_0(credencial, grupo);
            Mostra("L5 fila de ligações do grupo " + grupo, fila.Erro, () => Lista(fila.Dados, d => d.DataHora.ToString("HH:mm") + " " + d.Quantidade));
            Mostra("L5 fila de ligações (V2_12_10)", saph.ConsultaFilaLigacoes(login, grupo).Erro, () => "ok");
            var posicoes = saph.ConsultaPosicoesAtendimento_V2_15_0(credencial, grupo);
            Mostra("L5 posições de atendimento", posicoes.Erro, () => Lista(posicoes.Posicoes, x => x.Ramal + " " + x.Agente + " logado " + x.Logado + ", " + x.Atendidas + " atendidas"));
            Mostra("L5 posições de atendimento (V2_12_10)", saph.ConsultaPosicoesAtendimento(login, grupo).Erro, () => "ok");

            // L6
            var tipo = Opcao("chamados");
            // "socorro" turns off transport calls and "transporte" turns off rescue calls; an
            // absent or any other value shows both.
            var chamados = saph.ConsultaChamados_V2_15_0(credencial, escopo, new DCConsultaChamados_V2_15_0.FiltroChamados { ExibirChamadosSocorro = tipo != "transporte", ExibirChamadosTransporte = tipo != "socorro" });
            Mostra("L6 chamados", chamados.Erro, () => Lista(chamados.Chamados, c => c.Codigo + " " + c.Hora + " " + c.Situacao + " (" + c.Equipe + ")"));
            var chamados12 = saph.ConsultaChamados(login, new V12.DCConsultaChamados.FiltroChamados { ExibirChamadosSocorro = tipo != "transporte", ExibirChamadosTransporte = tipo != "socorro" });
            Mostra("L6 chamados (V2_12_10)", chamados12.Erro, () => Lista(chamados12.Chamados, c => c.Codigo + " acionamento " + c.Acionamento));
            // An explicit chamado option wins; otherwise the first listed call is used, otherwise
            // 0. The same option also filters the bulletins below.
            var codChamado = Numero("chamado") ?? chamados.Chamados?.FirstOrDefault()?.Codigo ?? 0;
            var chamado = saph.ConsultaDetalhesChamado_V2_15_0(credencial, codChamado);
            Mostra("L6 detalhes do chamado " + codChamado, chamado.Erro, () => "aberto por " + chamado.Chamado.UsuarioAbertura + " em " + chamado.Chamado.DataHoraAbertura.ToString("dd/MM/yyyy HH:mm") + ": " + chamado.Chamado.Descricao + "; pacientes " + Lista(chamado.Pacientes, x => x.Nome + " (" + x.Sexo + ", " + x.Anos + " anos): " + Lista(x.Decisoes, d => d.Decisao + " por " + d.Usuario)));

            // L7
            var mes = Opcao("mes") == null ? (DateTime?)null : DateTime.Parse(Opcao("mes") + "-01");
            var filtro = new DCFiltroBoletins_V2_15_0 { Mes = mes, CodigoChamado = Numero("chamado"), NomePaciente = Opcao("paciente") };
            // The count and the page below share one filter object.
            var quantidade = saph.ConsultaQuantidadeBoletins_V2_15_0(credencial, escopo, filtro);
            Mostra("L7 quantidade de boletins", quantidade.Erro, () => quantidade.Quantidade.ToString());
            // The range defaults to 1 to 10 and is passed unchanged.
            int de = Numero("de") ?? 1, ate = Numero("ate") ?? 10;
            var boletins = saph.ConsultaBoletins_V2_15_0(credencial, escopo, filtro, de, ate);
            Mostra("L7 boletins " + de + " a " + ate, boletins.Erro, () => Lista(boletins.Pacientes, b => b.CodigoPaciente + " " + b.Nome + " (chamado " + b.CodigoChamado + ")"));
            // Takes the first bulletin's patient code, or 0; the download is attempted even with
            // 0.
            var codPaciente = boletins.Pacientes?.FirstOrDefault()?.CodigoPaciente ?? 0;
            var arquivo = saph.DownloadBoletim_V2_15_0(credencial, codPaciente);
            // The file bytes are decoded as UTF-8 only for printing.
            Mostra("L7 download do boletim " + codPaciente, arquivo.Erro, () => arquivo.Resposta.Nome + ", " + arquivo.Resposta.Tamanho + " bytes: " + Encoding.UTF8.GetString(arquivo.Resposta.Conteudo));

            // L8
            var rel = new DCFiltroRelatorio_V2_15_0 { Mes = mes, Sexo = Numero("sexo"), Gravidade = Numero("gravidade") };
            // All eight report methods share one signature, so they can be stored as method groups
            // and run in one loop.
            var relatorios = new Dictionary<string, Func<DCCredencial, DCEscopo, DCFiltroRelatorio_V2_15_0, DCRelatoriosResposta_V2_15_0>>
            {
                { "total de atendimentos", saph.RelTotalAtendimentos_V2_15_0 },
                { "decisões", saph.RelDecisoes_V2_15_0 },
                { "missões por tipo de equipe", saph.RelMissoesPorTipoEquipe_V2_15_0 },
                { "missões por equipe", saph.RelMissoesPorEquipe_V2_15_0 },
                { "missões por motivo", saph.RelMissoesPorMotivo_V2_15_0 },
                { "missões por tipo de socorro", saph.RelMissoesPorTipoSocorro_V2_15_0 },
                { "missões por sexo", saph.RelMissoesPorSexo_V2_15_0 },
                { "missões por gravidade", saph.RelMissoesPorGravidade_V2_15_0 }
            };
            foreach (var r in relatorios)
            {
                // Each report gets the same credential, scope and filter. Mostra runs right away,
                // so resposta is read within the same iteration.
                var resposta = r.Value(credencial, escopo, rel);
                Mostra("L8 " + r.Key, resposta.Erro, () => Lista(resposta.Resposta, i => i.Nome + " " + i.Valor + " (" + i.Percentual + "%)"));
            }
            // Returns 0 even when responses carried errors; only missing arguments give 1.
            return 0;
        }
    }
}
