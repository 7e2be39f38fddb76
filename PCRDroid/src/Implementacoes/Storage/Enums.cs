/*
 * Image file names; NomeDoArquivo turns each member name into a .jpg file.
 */
namespace PCRDroid.Implementacoes.Storage
{
    public static class Enums
    {
        public enum FileName
        {
            Indefinido,
            Compartilhar
        }
    }
}
