/*
 * Immutable result of accepting a case, holding the case details returned by
 * IRepositoryPCR.AceitaPCR.
 */
namespace PCRCore.DTO
{
    public class AceitaPCRDTO
    {
        public readonly InformacaoPCRDTO InformacoesPCR;
        public AceitaPCRDTO(InformacaoPCRDTO informacoesPCR)
        {
            InformacoesPCR = informacoesPCR;
        }
    }
}
