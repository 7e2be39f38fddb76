/*
 * Device data access, scoped to a server domain: register with a key, look up an installation, and
 * update its FCM registration.
 */
using PCRCore.DTO;

namespace PCRCore.Repository
{
    public interface IRepositoryDispositivo
    {
        DispositivoDTO RegistraDispositivo(string chave, string instalacao, string dominio);
        DispositivoDTO ConsultaDispositivo(string instalacao, string dominio);
        RespostaGenericaDTO AtualizaRegistroFCM(string instalacao, FCMDataDTO fcm,string dominio);

    }
}
