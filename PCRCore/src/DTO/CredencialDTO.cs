/*
 * Immutable registration credential whose constructor rejects a missing key or installation with
 * ValidationException.
 */
using PCRCore.Exceptions;

namespace PCRCore.DTO
{
    public class CredencialDTO
    {
        public readonly string Chave;
        public readonly string Instalacao;

        public CredencialDTO(string chave, string instalacao)
        {
            // The key rejects whitespace-only text, but the installation check only rejects null
            // or empty, so " " is accepted there.
            if (string.IsNullOrWhiteSpace(chave))
                throw new ValidationException("A chave deve ser informada.");
            if (string.IsNullOrEmpty(instalacao))
                throw new ValidationException("A instalação deve ser informada.");
            this.Chave = chave;
            this.Instalacao = instalacao;
        }
    }
}
