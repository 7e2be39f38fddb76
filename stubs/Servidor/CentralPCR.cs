/*
 * Stand-in for a PCR central's web service (IPCRServiceWCF and IPCRServiceWCF_V2_16_0) for one
 * domain: activation keys with their volunteer and cases from the data file, registered
 * installations and each one's step in each case in memory. Errors carry eCodigoMensagem's codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using PCRInterfaceService;
using PCRInterfaceService.Enumeradores;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace Servidor
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class CentralPCR : IPCRServiceWCF, IPCRServiceWCF_V2_16_0
    {
        public const string VERSAO = "PCR Service 2.16.0";

        // Do arquivo de dados
        public string Usuario;
        public string Senha;
        public Dictionary<string, DCVoluntario> Chaves;
        public Dictionary<int, DCInfoPCR> Casos;

        public string Dominio;

        private enum Etapa { Recusada, Desistiu, Aceita, ACaminho, NoLocal }

        private class Instalacao
        {
            public string Chave;
            public DCVoluntario Voluntario;
            public DCFCMData FCM;
            public Dictionary<int, Etapa> Casos = new Dictionary<int, Etapa>();
        }

        private readonly Dictionary<string, Instalacao> instalacoes = new Dictionary<string, Instalacao>();
        private readonly HashSet<int> encerrados = new HashSet<int>();

        public string VersaoServico()
        {
            ServidorPCR.Log(Dominio, "VersaoServico", "", VERSAO);
            return VERSAO;
        }

        public DCRespRegistraDispositivo RegistraDispositivo(string chave, string instalacao)
        {
            var resposta = new DCRespRegistraDispositivo();
            resposta.Erro = Atender("RegistraDispositivo " + chave, instalacao, () =>
            {
                if (chave == null || !Chaves.ContainsKey(chave))
                {
                    return Erro(eCodigoMensagem.ChaveInexistente, "Chave de ativação não encontrada nesta central.");
                }
                instalacoes[instalacao] = new Instalacao { Chave = chave, Voluntario = Chaves[chave] };
                resposta.Voluntario = Chaves[chave];
                return null;
            });
            return resposta;
        }

        public DCRespConsultaDispositivo ConsultaDispositivo(string instalacao)
        {
            var resposta = new DCRespConsultaDispositivo();
            resposta.Erro = Atender("ConsultaDispositivo", instalacao, () =>
            {
                var registro = Registro(instalacao);
                resposta.Voluntario = registro?.Voluntario;
                return registro == null ? NaoRegistrado() : null;
            });
            return resposta;
        }

        public DCRespGenericaPCR AtualizaRegistroFCM(string instalacao, DCFCMData fcm)
        {
            return new DCRespGenericaPCR
            {
                Erro = Atender("AtualizaRegistroFCM " + fcm?.FCMRegistrationID, instalacao, () =>
                {
                    var registro = Registro(instalacao);
                    if (registro == null)
                    {
                        return NaoRegistrado();
                    }
                    registro.FCM = new DCFCMData { FCMRegistrationID = fcm.FCMRegistrationID, Identificador = fcm.Identificador };
                    return null;
                })
            };
        }

        public DCRespAceitaPCR AceitaPCR(string instalacao, int codPaciente)
        {
            var resposta = new DCRespAceitaPCR();
            resposta.Erro = Atender("AceitaPCR " + codPaciente, instalacao, () =>
            {
                Etapa etapa;
                var registro = Registro(instalacao);
                if (registro == null)
                {
                    return NaoRegistrado();
                }
                if (!Aberto(codPaciente))
                {
                    return Inexistente();
                }
                if (!registro.Casos.TryGetValue(codPaciente, out etapa) || etapa < Etapa.Aceita)
                {
                    registro.Casos[codPaciente] = Etapa.Aceita;
                }
                resposta.Info = Casos[codPaciente];
                return null;
            });
            return resposta;
        }

        public DCRespGenericaPCR RecusaPCR(string instalacao, int codPaciente)
        {
            return new DCRespGenericaPCR
            {
                Erro = Atender("RecusaPCR " + codPaciente, instalacao, () =>
                {
                    Etapa etapa;
                    var registro = Registro(instalacao);
                    if (registro == null)
                    {
                        return NaoRegistrado();
                    }
                    if (!Aberto(codPaciente))
                    {
                        return Inexistente();
                    }
                    if (registro.Casos.TryGetValue(codPaciente, out etapa) && etapa >= Etapa.Aceita)
                    {
                        return ForaDeOrdem();
                    }
                    registro.Casos[codPaciente] = Etapa.Recusada;
                    return null;
                })
            };
        }

        public DCRespGenericaPCR ACaminhoPCR(string instalacao, int codPaciente)
        {
            return Passo("ACaminhoPCR", instalacao, codPaciente, Etapa.Aceita, Etapa.ACaminho);
        }

        public DCRespGenericaPCR NoLocalPCR(string instalacao, int codPaciente)
        {
            return Passo("NoLocalPCR", instalacao, codPaciente, Etapa.ACaminho, Etapa.NoLocal);
        }

        public DCRespGenericaPCR DesistePCR(string instalacao, int codPaciente)
        {
            return Passo("DesistePCR", instalacao, codPaciente, null, Etapa.Desistiu);
        }

        public DCRespGenericaPCR ConfirmaPCR(string instalacao, int codPaciente)
        {
            return Passo("ConfirmaPCR", instalacao, codPaciente, null, null);
        }

        /// <summary>
        /// Um passo de um caso aceito e aberto: 'de' é a etapa exigida (null: qualquer uma em andamento), 'para' a nova (null: mantém).
        /// </summary>
        private DCRespGenericaPCR Passo(string operacao, string instalacao, int codPaciente, Etapa? de, Etapa? para)
        {
            return new DCRespGenericaPCR
            {
                Erro = Atender(operacao + " " + codPaciente, instalacao, () =>
                {
                    Etapa etapa;
                    var registro = Registro(instalacao);
                    if (registro == null)
                    {
                        return NaoRegistrado();
                    }
                    if (!Aberto(codPaciente) || !registro.Casos.TryGetValue(codPaciente, out etapa) || etapa < Etapa.Aceita)
                    {
                        return Inexistente();
                    }
                    if (de != null && etapa != de)
                    {
                        return ForaDeOrdem();
                    }
                    registro.Casos[codPaciente] = para ?? etapa;
                    return null;
                })
            };
        }

        /// <summary>
        /// Executa a operação sob a trava da central, responde 300 a qualquer falha e registra a linha de log.
        /// </summary>
        private DCErro Atender(string operacao, string instalacao, Func<DCErro> acao)
        {
            DCErro erro;
            lock (instalacoes)
            {
                try
                {
                    erro = acao();
                }
                catch (Exception e)
                {
                    erro = Erro(eCodigoMensagem.Erro, "Erro ao processar a solicitação: " + e.Message);
                }
            }
            ServidorPCR.Log(Dominio, operacao, instalacao, erro == null ? "OK" : "erro " + erro.Codigo + " " + erro.Mensagem);
            return erro;
        }

        private Instalacao Registro(string instalacao)
        {
            Instalacao registro;
            return instalacao != null && instalacoes.TryGetValue(instalacao, out registro) ? registro : null;
        }

        private bool Aberto(int codPaciente)
        {
            return Casos.ContainsKey(codPaciente) && !encerrados.Contains(codPaciente);
        }

        private static DCErro Erro(eCodigoMensagem codigo, string mensagem)
        {
            return new DCErro { Codigo = (int)codigo, Mensagem = mensagem };
        }

        private static DCErro NaoRegistrado()
        {
            return Erro(eCodigoMensagem.DispositivoNaoRegistrado, "Dispositivo não registrado nesta central.");
        }

        private static DCErro Inexistente()
        {
            return Erro(eCodigoMensagem.PCRInexistenteOuEncerrada, "PCR inexistente ou encerrada.");
        }

        private static DCErro ForaDeOrdem()
        {
            return Erro(eCodigoMensagem.PCRErroDeFluxo, "Etapa fora de ordem para esta PCR.");
        }

        public bool Encerrar(int codPaciente)
        {
            lock (instalacoes)
            {
                return Casos.ContainsKey(codPaciente) && encerrados.Add(codPaciente);
            }
        }

        public bool Remover(string instalacao)
        {
            lock (instalacoes)
            {
                return instalacoes.Remove(instalacao);
            }
        }

        public string Estado()
        {
            lock (instalacoes)
            {
                var linhas = new List<string> { Dominio + ":" };
                foreach (var par in instalacoes)
                {
                    var v = par.Value.Voluntario;
                    linhas.Add("  instalação " + par.Key + ": chave " + par.Value.Chave + ", " + v.Nome + " (" + v.DDD + ") " + v.Celular + ", tópico " + v.FCMTopico + ", FCM " + (par.Value.FCM?.FCMRegistrationID ?? "-") + ", identificador " + (par.Value.FCM?.Identificador ?? "-"));
                }
                foreach (var caso in Casos)
                {
                    var etapas = instalacoes.Where(i => i.Value.Casos.ContainsKey(caso.Key)).Select(i => i.Key + " " + i.Value.Casos[caso.Key]);
                    linhas.Add("  PCR " + caso.Key + " " + (encerrados.Contains(caso.Key) ? "encerrada" : "aberta") + ", " + caso.Value.Paciente.Nome + ": " + (etapas.Any() ? string.Join(", ", etapas) : "ninguém"));
                }
                return string.Join(Environment.NewLine, linhas);
            }
        }
    }
}
