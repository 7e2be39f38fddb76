/*
 * Immutable error code and message. RespostaGenericaDTO treats any non-null ErroDTO as an error.
 */
namespace PCRCore.DTO
{
    public class ErroDTO
    {
        public readonly string Mensagem;
        public readonly int Codigo;

        public ErroDTO(string mensagem, int codigo)
        {
            Mensagem = mensagem;
            Codigo = codigo;
        }
    }
}
