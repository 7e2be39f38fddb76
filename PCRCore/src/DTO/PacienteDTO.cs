/*
 * Immutable patient data for a case.
 */
using System;

namespace PCRCore.DTO
{
    public class PacienteDTO
    {
        public readonly string Nome;
        public readonly string Idade;
        public readonly string Sexo;

        public PacienteDTO(string nome, string idade, string sexo)
        {
            Nome = nome;
            Idade = idade;
            // Any value starting with m or M becomes "Masculino" and anything else, including
            // empty, becomes "Feminino". A null sexo throws.
            Sexo = sexo.ToUpper().StartsWith('M') ? "Masculino" : "Feminino";
        }
    }
}
