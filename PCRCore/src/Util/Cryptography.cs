/*
 * Decrypts the password the broker sends: Base64 of a 16-byte IV followed by the AES-256-CBC
 * cipher text, with the key taken as the SHA-256 of the given key text (the server's user name).
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PCRCore.Util
{
    public static class Cryptography
    {
        public static string DecryptString(string texto, string chave)
        {
            byte[] dados = Convert.FromBase64String(texto);
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(chave ?? string.Empty));
                byte[] iv = new byte[16];
                Array.Copy(dados, iv, 16);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                using (var ms = new MemoryStream(dados, 16, dados.Length - 16))
                using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                using (var leitor = new StreamReader(cs, Encoding.UTF8))
                {
                    return leitor.ReadToEnd();
                }
            }
        }
    }
}
