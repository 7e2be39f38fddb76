/*
 * Internal contract for case actions: confirm, accept, give up, on the way and on site. None of
 * them take arguments.
 */
using PCRCore.DTO;

namespace PCRCore.Repository
{
    interface IRepositoryPCR
    {
        RespostaGenericaDTO ConfirmaPCR();
        AceitaPCRDTO AceitaPCR();
        RespostaGenericaDTO DesistePCR();
        RespostaGenericaDTO NoLocalPCR();
        RespostaGenericaDTO ACaminhoPCR();
    }
}
