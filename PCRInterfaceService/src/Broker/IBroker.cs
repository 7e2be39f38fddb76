using System.ServiceModel;

namespace PCRInterfaceService.Broker
{
    /// <summary>
    /// Servico para tratar as requisicoes.
    /// </summary>
    [ServiceContract]
    public interface IBroker
    {
        /// <summary>
        /// Retorna o servidor responsavel pelo dominio informado.
        /// </summary>
        /// <param name="dominio">dominio</param>
        /// <returns>DCServidor</returns>
        [OperationContract]
        DCServidor ConsultaServidor(string dominio);
    }
}
