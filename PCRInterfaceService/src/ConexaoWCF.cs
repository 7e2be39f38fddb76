/*
 * Fecha o que cada chamada WCF abre: o client de uma chamada depois dela e a factory de um canal
 * quando o canal é fechado.
 */
using System;
using System.ServiceModel;

namespace PCRInterfaceService
{
    internal static class ConexaoWCF
    {
        /// <summary>
        /// Cria o canal da factory, com usuário e senha quando o endereço é https, e fecha a factory
        /// quando o canal é fechado.
        /// </summary>
        internal static T CriaCanal<T>(ChannelFactory<T> factory, string serviceURI, string userName, string password)
        {
            if (serviceURI.ToLower().StartsWith("https"))
            {
                factory.Credentials.UserName.UserName = userName;
                factory.Credentials.UserName.Password = password;
            }
            T canal = factory.CreateChannel();
            ((ICommunicationObject)canal).Closed += (s, e) => factory.Abort();
            return canal;
        }

        /// <summary>
        /// Executa a chamada no client e o fecha depois dela, com ou sem erro; um client com falha é abortado.
        /// </summary>
        internal static TResultado ExecutaEFecha<TServico, TResultado>(TServico servico, Func<TServico, TResultado> chamada)
        {
            try
            {
                return chamada(servico);
            }
            finally
            {
                var client = (ICommunicationObject)servico;
                try
                {
                    if (client.State == CommunicationState.Faulted)
                        client.Abort();
                    else
                        client.Close();
                }
                catch (CommunicationException)
                {
                    client.Abort();
                }
                catch (TimeoutException)
                {
                    client.Abort();
                }
            }
        }
    }
}
