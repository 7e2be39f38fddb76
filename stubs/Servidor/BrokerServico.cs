/*
 * Stand-in for the SAPH Gestão broker (SAPHGestaoInterfaceService.Broker.IBroker): answers a
 * domain's PCR service on this same server with its user and its password encrypted the way
 * PCRCore.Util.Cryptography.DecryptString reads it; an unknown domain gets no Uri.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using SAPHGestaoInterfaceService.Broker;

namespace Servidor
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class BrokerServico : IBroker
    {
        private readonly Dictionary<string, CentralPCR> centrais;
        private readonly Func<string, string> endereco;

        public BrokerServico(Dictionary<string, CentralPCR> centrais, Func<string, string> endereco)
        {
            this.centrais = centrais;
            this.endereco = endereco;
        }

        public DCServidor ConsultaServidor(string dominio)
        {
            CentralPCR central;
            if (dominio == null || !centrais.TryGetValue(dominio, out central))
            {
                ServidorPCR.Log("broker", "ConsultaServidor", dominio, "domínio desconhecido");
                return new DCServidor { Dominio = dominio, Erro = "Domínio não encontrado." };
            }
            ServidorPCR.Log("broker", "ConsultaServidor", dominio, endereco(dominio));
            return new DCServidor { Dominio = dominio, Uri = endereco(dominio), Usuario = central.Usuario, Senha = Cifrar(central.Senha, central.Usuario) };
        }

        /// <summary>
        /// AES-256-CBC com chave SHA-256 de chave (UTF-8); Base64 do IV (16 bytes) seguido do texto cifrado.
        /// </summary>
        private static string Cifrar(string texto, string chave)
        {
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(chave ?? string.Empty));
                aes.GenerateIV();
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] dados = Encoding.UTF8.GetBytes(texto);
                        cs.Write(dados, 0, dados.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }
    }
}
