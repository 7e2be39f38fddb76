/*
 * Reply wrapper whose ContemErro is true exactly when an ErroDTO was supplied.
 */
namespace PCRCore.DTO
{
    public class RespostaGenericaDTO
    {
        public readonly ErroDTO Erro;

        public bool ContemErro => Erro != null;

        public RespostaGenericaDTO(ErroDTO erroDTO)
        {
            Erro = erroDTO;
        }
    }
}
