/*
 * Message codes with explicit numeric values, so each member serializes as a fixed number.
 */
namespace PCRInterfaceService.Enumeradores
{
    public enum eCodigoMensagem
    {
        Indefinido = 0,
        ChaveInexistente = 100,
        DispositivoNaoRegistrado = 101,
        PCRInexistenteOuEncerrada = 102,
        PCRErroDeFluxo = 103,
        Erro = 300
    }
}
