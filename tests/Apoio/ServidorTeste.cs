/*
 * Test helper: stubs/Servidor in this process on a free 127.0.0.1 port, shared by a test class.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Servidor;

namespace PCR.Tests.Apoio
{
    public class ServidorTeste : IDisposable
    {
        public readonly ServidorPCR Servidor;

        public ServidorTeste()
        {
            Servidor = ServidorPCR.Iniciar(PortaLivre(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dados.json"));
        }

        public static int PortaLivre()
        {
            var escuta = new TcpListener(IPAddress.Loopback, 0);
            escuta.Start();
            int porta = ((IPEndPoint)escuta.LocalEndpoint).Port;
            escuta.Stop();
            return porta;
        }

        public void Dispose() => Servidor.Dispose();
    }
}
