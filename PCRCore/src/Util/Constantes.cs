/*
 * Holds app-wide constants and two mutable static coordinates: broker connection settings and
 * timeouts used by Broker, timeouts for the connectors ServiceConnector builds, the cache lifetime
 * for broker results, storage keys, user-facing messages and App Center switches.
 */
namespace PCRCore.Util
{
    public class Constantes
    {
        /// <summary>
        /// Static mutable fields shared by the whole process, unlike the constants around them, so
        /// any code can overwrite them.
        /// </summary>
        public static double latitude;
        public static double longitude;

        public const string SERVICE_BROKER_URI = "https://gestaobroker.example:30444/tsgb/SAPHGestaoBroker.Broker.svc";
        /// <summary>
        /// The broker's address: the environment variable PCR_BROKER_URI when set, else
        /// SERVICE_BROKER_URI.
        /// </summary>
        public static string ServiceBrokerUri => System.Environment.GetEnvironmentVariable("PCR_BROKER_URI") ?? SERVICE_BROKER_URI;
        public const string SERVICE_BROKER_USERNAME = "broker.user";
        public const string SERVICE_BROKER_PASSWORD = "<BROKER_PASSWORD>";
        public const int SERVICE_BROKER_OPEN_TIMEOUT_SECONDS = 10;
        public const int SERVICE_BROKER_CLOSE_TIMEOUT_SECONDS = 10;

        public const int SERVICE_BROKER_SEND_TIMEOUT_SECONDS = 10;
        public const int SERVICE_BROKER_RECEIVE_TIMEOUT_SECONDS = 10;

        /// <summary>
        /// Minutes a server record fetched from the broker stays valid: ConsultarServidor sets
        /// Validade to now plus this, so a lookup at 10:00 is reused until 10:05 and refreshed
        /// after that.
        /// </summary>
        public const int BROKER_PRAZO_EM_MINUTOS = 5;

        /// <summary>
        /// Passed unchanged to every PCRConnectorWCF that ServiceConnector builds, together with
        /// the close, send and receive values below.
        /// </summary>
        public const int SERVICE_OPEN_TIMEOUT_SECONDS = 20000;
        public const int SERVICE_CLOSE_TIMEOUT_SECONDS = 20000;

        public const int SERVICE_SEND_TIMEOUT_SECONDS = 200000;
        public const int SERVICE_RECEIVE_TIMEOUT_SECONDS = 20000;

        public const int DELAY_VERIFICAR_PCR = 15000;
        public const bool APP_EM_PRODUCAO = true;

        public const bool APPCENTER_ANALYTICS_ACTIVATED = true;
        public const bool APPCENTER_CRASHES_ACTIVATED = true;

        public const string APP_CENTER_ANDROID = "<APP_CENTER_ANDROID_SECRET>";
        public const string APP_CENTER_IOS = "<APP_CENTER_IOS_SECRET>";

        public const string PREDOMINIO = "pcr";

        /// <summary>
        /// Text shown to users; SERVIDOR_EXCEPTION is raised by ConsultarServidor when the broker
        /// returns no Uri.
        /// </summary>
        public const string CREDENCIALEXCEPTION = "Seu registro expirou. Contate a central";
        public const string CANCELEXCEPTION = "Operação cancelada!";
        public const string SERVIDOR_EXCEPTION = "Falha tentando identificar servidor/domínio!";
        public const string SERVIDOR_EXCEPTION_ERRO = "Ocorreu um erro.Tente novamente mais tarde.";

        public const string KEYUIDEQUIPAMENTO = "uidequipamento";
        /// <summary>
        /// Storage key under which Broker keeps the per-domain server list that
        /// RecuperaServidorDominio reads and SalvaListaServidor writes.
        /// </summary>
        public const string KEYLISTABROKER = "listadebroker";
        public const string KEYLISTADISPOSITIVO = "listadedispositivo";
        public const string KEYNOTIFICACAOATIVA = "notificacaoativa";

        //WALKTHROUGH
        public const string KEY_MOSTROU_WALKTRUE = "mostrou_walktrue";
        public const string KEY_PUSH_RECEBIDA_NAO_LIDA = "push_recebida_nao_lida";
        public const string KEY_PUSH_RECEBIDA_NAO_LIDA_DADO = "push_recebida_nao_lida_dado";
        public const string KEY_TEVE_REGISTRO_COM_CENTRAL = "teve_registro_com_central";


        public const string KEY_LISTA_COD_PACIENTE = "lista_cod_paciente";
        public const int TAMANHO_LISTA_CODIGO_PACIENTE = 4;
    }

}
