/*
 * Checks ExceptionHandler's two mappings. Error codes in a DCErro become the app's exception types
 * and keep the central's message. Connection failures, thrown directly or wrapped once, become a
 * ServidorException with a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Net;
using PCRCore.Exceptions;
using PCRInterfaceService.V2_16_0.DataContracts;
using Xunit;

namespace PCR.Tests
{
    [Collection("Estatico")]
    public class ExceptionHandlerTests
    {
        /// <summary>
        /// 100, 101 and 102–103 each map to their own type; 300 and 0 fall through to
        /// ErroException. 200 throws nothing, which the null expected type checks through
        /// ex?.GetType().
        /// </summary>
        [Theory]
        [InlineData(100, typeof(ValidationException))]
        [InlineData(101, typeof(CredencialException))]
        [InlineData(102, typeof(PcrException))]
        [InlineData(103, typeof(PcrException))]
        [InlineData(300, typeof(ErroException))]
        [InlineData(0, typeof(ErroException))]
        [InlineData(200, null)]
        public void Codigo_de_erro_vira_a_excecao_do_codigo(int codigo, Type esperada)
        {
            Exception ex = null;
            try { ExceptionHandler.LancarExcecoesEnumerador(new DCErro { Codigo = codigo, Mensagem = "msg da central" }); }
            catch (Exception e) { ex = e; }
            Assert.Equal(esperada, ex?.GetType());
            if (esperada != null)
                Assert.Equal("msg da central", ex.Message);
        }

        /// <summary>
        /// Timeout and WebException count whether they are thrown or sit as the inner exception. An
        /// unrelated exception wrapping an unrelated one passes through both variants without
        /// anything being thrown.
        /// </summary>
        public static IEnumerable<object[]> Falhas() => new[]
        {
            new object[] { new TimeoutException(), true },
            new object[] { new WebException(), true },
            new object[] { new Exception("x", new WebException()), true },
            new object[] { new Exception("x", new TimeoutException()), true },
            new object[] { new InvalidOperationException("x", new ArgumentException()), false },
        };

        // A variante simples consulta o broker antes; sem domínio ela não sai para a rede.
        [Theory]
        [MemberData(nameof(Falhas))]
        public void Falha_de_conexao_vira_ServidorException(Exception falha, bool conexao)
        {
            // Both variants must give the same outcome on every row.
            foreach (Action<Exception> variante in new Action<Exception>[] { ExceptionHandler.LancarExcecoesConexaoBroker, ExceptionHandler.LancarExcecoesConexao })
            {
                Exception ex = null;
                try { variante(falha); }
                catch (Exception e) { ex = e; }
                if (conexao)
                    Assert.Equal("Ocorreu um erro.Tente novamente mais tarde.", Assert.IsType<ServidorException>(ex).Message);
                else
                    Assert.Null(ex);
            }
        }
    }
}
