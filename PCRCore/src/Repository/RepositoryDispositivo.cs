/*
 * Performs device operations against the server of a given domain: each call resolves that server
 * through ServiceConnector, opens a new connector, calls the remote method and maps the reply to a
 * DTO, returning null when the reply is null.
 */
using System;

using PCRCore.DTO;
using PCRCore.Extensions;

using Newtonsoft.Json;

using PCRInterfaceService;
using PCRInterfaceService.V2_16_0.DataContracts;


namespace PCRCore.Repository
{
    class RepositoryDispositivo : ServiceConnector, IRepositoryDispositivo
    {
        public Tuple<PCRConnectorWCF, ServidorDTO> GetServidor(string dominio)
        {
            return this.GetServiceConnectorWCFServidor(dominio);
        }
        /// <summary>
        /// Uses the tuple form so the mapped DispositivoDTO is built from the same ServidorDTO
        /// whose connector made the call.
        /// </summary>
        public DispositivoDTO RegistraDispositivo(string chave, string instalacao, string dominio)
        {
            var CWCF = GetServidor(dominio);
            var respostaWCF = CWCF.Item1.RegistraDispositivo(chave, instalacao);
            if (respostaWCF == null)
            {
                return null;
            }
            return respostaWCF.ParaDispositivoDTO(CWCF.Item2);
        }
        public DispositivoDTO ConsultaDispositivo(string instalacao, string dominio)
        {
            var CWCF = GetServidor(dominio);
            var respostaWCF = CWCF.Item1.ConsultaDispositivo(instalacao);
            if (respostaWCF == null)
            {
                return null;
            }
            return respostaWCF.ParaDispositivoDTO(CWCF.Item2);
        }
        public RespostaGenericaDTO AtualizaRegistroFCM(string instalacao, FCMDataDTO fcm, string dominio)
        {
            // Only FCMRegistrationID and Identificador are copied into the contract, and fcm must
            // not be null.
            DCFCMData dcfcmdata = new DCFCMData();
            dcfcmdata.FCMRegistrationID = fcm.FCMRegistrationID;
            dcfcmdata.Identificador = fcm.Identificador;
            var respostaWCF = this.GetServiceConnectorWCFDominio(dominio).AtualizaRegistroFCM(instalacao, dcfcmdata);
            if (respostaWCF == null)
            {
                return null;
            }
            return respostaWCF.ParaRespostaGenericaDTO();
        }
    }
}
