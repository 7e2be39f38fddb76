/*
 * Serves as a base for repositories, turning server data from Broker into a new PCRConnectorWCF
 * with the service timeouts from Constantes. The property uses the single saved server, while the
 * two methods resolve the server by domain through the cached list or the broker; exceptions from
 * Broker propagate unchanged.
 */
using PCRCore.DTO;
using PCRCore.Servicos;
using PCRCore.Util;
using PCRInterfaceService;
using System;

namespace PCRCore.Repository
{
    public abstract class ServiceConnector
    {
        /// <summary>
        /// Each read resolves the server again and builds a new connector, so repeated reads get
        /// separate instances.
        /// </summary>
        protected PCRConnectorWCF GetServiceConnectorWCF
        {
            get
            {
                ServidorDTO dadosServidor = Servicos.Broker.RecuperarServidor();
                return new PCRConnectorWCF(dadosServidor.Uri, dadosServidor.UserName, dadosServidor.Password, Constantes.SERVICE_OPEN_TIMEOUT_SECONDS, Constantes.SERVICE_CLOSE_TIMEOUT_SECONDS, Constantes.SERVICE_SEND_TIMEOUT_SECONDS, Constantes.SERVICE_RECEIVE_TIMEOUT_SECONDS);
            }
        }
        protected PCRConnectorWCF GetServiceConnectorWCFDominio(string dominio)
        {
            ServidorDTO dadosServidor = Servicos.Broker.RecuperaServidorDominio(dominio, false);
            return new PCRConnectorWCF(dadosServidor.Uri, dadosServidor.UserName, dadosServidor.Password, Constantes.SERVICE_OPEN_TIMEOUT_SECONDS, Constantes.SERVICE_CLOSE_TIMEOUT_SECONDS, Constantes.SERVICE_SEND_TIMEOUT_SECONDS, Constantes.SERVICE_RECEIVE_TIMEOUT_SECONDS);
        }

        /// <summary>
        /// Returns the server data along with the connector so callers can use the exact values the
        /// connector was built from.
        /// </summary>
        protected Tuple<PCRConnectorWCF, ServidorDTO> GetServiceConnectorWCFServidor(string dominio)
        {
            ServidorDTO dadosServidor = Servicos.Broker.RecuperaServidorDominio(dominio, false);
            return new Tuple<PCRConnectorWCF, ServidorDTO>(new PCRConnectorWCF(dadosServidor.Uri, dadosServidor.UserName, dadosServidor.Password, Constantes.SERVICE_OPEN_TIMEOUT_SECONDS, Constantes.SERVICE_CLOSE_TIMEOUT_SECONDS, Constantes.SERVICE_SEND_TIMEOUT_SECONDS, Constantes.SERVICE_RECEIVE_TIMEOUT_SECONDS), dadosServidor);
        }
    }
}
