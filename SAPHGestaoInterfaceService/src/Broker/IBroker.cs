/*
 * WCF contract with one operation mapping a domain string to a DCServidor.
 */
using System;

namespace SAPHGestaoInterfaceService.Broker
{
    [System.ServiceModel.ServiceContract]
    public interface IBroker
    {
        [System.ServiceModel.OperationContract]
        DCServidor ConsultaServidor(String dominio);
    }
}
