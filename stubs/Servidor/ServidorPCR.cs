/*
 * Stand-in for the servers the app and the client libraries reach (broker, PCR central, SAPH
 * Gestão): one ServiceHost a service, BasicHttpBinding on 127.0.0.1, state in memory seeded from
 * the data file's top-level sections. Executar takes the central's own actions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using PCRInterfaceService;
using SAPHGestaoInterfaceService.Broker;

namespace Servidor
{
    public class ServidorPCR : IDisposable
    {
        private readonly int porta;
        private readonly List<ServiceHost> hosts = new List<ServiceHost>();
        private Dictionary<string, CentralPCR> centrais;

        private ServidorPCR(int porta)
        {
            this.porta = porta;
        }

        public static ServidorPCR Iniciar(int porta, string arquivoDados)
        {
            var dados = JObject.Parse(File.ReadAllText(arquivoDados));
            PrepararPool();
            var servidor = new ServidorPCR(porta);
            try
            {
                servidor.centrais = dados["PCR"].ToObject<Dictionary<string, CentralPCR>>();
                servidor.Hospedar(new BrokerServico(servidor.centrais, servidor.Endereco), "broker", typeof(IBroker));
                servidor.Hospedar(new SAPHGestao.ServicoSAPHGestao(dados["SAPHGestao"]), "saph", SAPHGestao.ServicoSAPHGestao.Contratos);
                foreach (var central in servidor.centrais)
                {
                    central.Value.Dominio = central.Key;
                    servidor.Hospedar(central.Value, central.Key, typeof(IPCRServiceWCF), typeof(IPCRServiceWCF_V2_16_0));
                }
            }
            catch
            {
                servidor.Dispose();
                throw;
            }
            return servidor;
        }

        /// <summary>
        /// O ServiceHost do Mono prende threads do pool à espera de pedidos, e o pool do Mono só ganha uma thread a cada meio segundo:
        /// sobe o mínimo (o Mono só o aplica ao reavaliar o pool, no fim de tarefas curtas) para que chamadas do mesmo processo não esperem.
        /// </summary>
        private static void PrepararPool()
        {
            int trabalho, es;
            ThreadPool.GetMinThreads(out trabalho, out es);
            if (trabalho < 32)
            {
                ThreadPool.SetMinThreads(32, es);
                for (int i = 0; i < 100; i++)
                {
                    Task.Run(() => Thread.Sleep(2)).Wait();
                }
            }
        }

        public string Endereco(string caminho)
        {
            return "http://127.0.0.1:" + porta + "/" + caminho;
        }

        /// <summary>
        /// Serve o objeto (único, com seu estado) em http://127.0.0.1:porta/caminho, um endpoint por contrato no mesmo endereço (o Mono exige o mesmo Binding).
        /// </summary>
        public void Hospedar(object servico, string caminho, params Type[] contratos)
        {
            var host = new ServiceHost(servico, new Uri(Endereco(caminho)));
            var binding = new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact };
            foreach (var contrato in contratos)
            {
                host.AddServiceEndpoint(contrato, binding, "");
            }
            // O Mono prende uma thread do pool por canal aberto, até MaxConcurrentCalls canais: poucos, para não esgotar o pool.
            host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentCalls = 2 });
            hosts.Add(host);
            host.Open();
        }

        /// <summary>
        /// Uma linha de log por operação recebida.
        /// </summary>
        public static void Log(string dominio, string operacao, string instalacao, string resultado)
        {
            Console.WriteLine("[" + DateTime.Now.ToString("HH:mm:ss") + "] " + dominio + " " + operacao + " " + (string.IsNullOrEmpty(instalacao) ? "-" : instalacao) + " -> " + resultado);
        }

        /// <summary>
        /// Ações da central: encerrar &lt;codPaciente&gt;, remover &lt;dominio&gt; &lt;instalacao&gt;, estado.
        /// </summary>
        public string Executar(string comando)
        {
            var partes = (comando ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            int codigo;
            CentralPCR central;
            if (partes.Length == 2 && partes[0] == "encerrar" && int.TryParse(partes[1], out codigo))
            {
                var dona = centrais.Values.FirstOrDefault(c => c.Encerrar(codigo));
                return dona != null ? "PCR " + codigo + " encerrada em " + dona.Dominio : "PCR " + codigo + " inexistente ou já encerrada";
            }
            if (partes.Length == 3 && partes[0] == "remover" && centrais.TryGetValue(partes[1], out central))
            {
                return central.Remover(partes[2]) ? "Instalação " + partes[2] + " removida de " + partes[1] : "Instalação " + partes[2] + " não registrada em " + partes[1];
            }
            if (partes.Length == 1 && partes[0] == "estado")
            {
                return string.Join(Environment.NewLine, centrais.Values.Select(c => c.Estado()));
            }
            return "Comandos: encerrar <codPaciente> | remover <dominio> <instalacao> | estado | sair";
        }

        public void Dispose()
        {
            foreach (var host in hosts)
            {
                try
                {
                    host.Close();
                }
                catch (Exception)
                {
                    host.Abort();
                }
            }
            hosts.Clear();
        }
    }
}
