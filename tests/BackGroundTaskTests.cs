/*
 * Checks that BackGroundTask sends each outcome of its work to exactly one callback. Casos crosses
 * three run modes with nine outcomes and adds one case for the constructor without a domain, 28
 * rows in all. In each row every callback writes into chamadas through Anota. The test waits for
 * the first callback, pauses so that a second one would show up, and checks that only the expected
 * callback came, with the expected text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PCRCore.Exceptions;
using PCRCore.Util;
using Xunit;

namespace PCR.Tests
{
    public class BackGroundTaskTests
    {
        readonly List<string> chamadas = new List<string>();
        readonly ManualResetEventSlim terminou = new ManualResetEventSlim();

        /// <summary>
        /// Each callback records "name:message" and releases terminou, so the test can wait on the
        /// task's thread; the lock guards the list, which the callback fills from that other
        /// thread.
        /// </summary>
        Action<string> Anota(string nome) => msg => { lock (chamadas) chamadas.Add(nome + ":" + msg); terminou.Set(); };

        // Cada caso: o que o trabalho faz e o callback que deve receber o resultado.
        static void Trabalho(string caso, CancellationToken ct)
        {
            // Unlisted cases such as "sucesso" return normally. "cancelada" blocks on the token
            // for up to 10 s, so it can only end early through cancellation, which then throws
            // OperationCanceledException.
            switch (caso)
            {
                case "validacao": throw new ValidationException("falha");
                case "pcr": throw new PcrException("falha");
                case "credencial": throw new CredencialException("falha");
                case "servidor": throw new ServidorException("falha");
                case "permissao": throw new PermissaoException("falha");
                case "erro": throw new ErroException("falha");
                case "outra": throw new InvalidOperationException("falha");
                case "cancelada": ct.WaitHandle.WaitOne(10000); ct.ThrowIfCancellationRequested(); break;
            }
        }

        public static IEnumerable<object[]> Casos() =>
            (from modo in new[] { "Execute", "ExecuteDominio", "ExecuteMulti" }
             from caso in new[] { "validacao", "pcr", "credencial", "servidor", "permissao", "erro", "outra", "cancelada", "sucesso" }
             select new object[] { modo, caso })
            .Concat(new[] { new object[] { "ExecuteSemDominio", "credencial" } });

        [Theory]
        [MemberData(nameof(Casos))]
        public void Cada_resultado_vai_ao_seu_callback(string modo, string caso)
        {
            // 500 ms is well under the 10 s wait in Trabalho, so the "cancelada" case is cut short
            // by the deadline; the other cases finish at once, and 20 s keeps the deadline out of
            // their way.
            int prazo = caso == "cancelada" ? 500 : 20000;
            Action cancel = () => Anota("cancel")("");
            Action pos = () => Anota("pos")("");
            switch (modo)
            {
                case "Execute":
                    new BackGroundTask(null, ct => Trabalho(caso, ct), pos, cancel,
                        onError: Anota("erro"), myOnValidationException: Anota("validacao"), onPCRException: Anota("pcr"),
                        onCredencialException: (m, d) => Anota("credencial")(m + "|" + d), onServidorException: Anota("servidor"),
                        onPermissaoException: Anota("permissao"), cancelAfterMiliseconds: prazo).Execute();
                    break;
                case "ExecuteSemDominio":
                    // This constructor takes its callbacks by position and has neither an
                    // after-callback nor a domain. Its credential callback gets only the message,
                    // so "|" is added here to give the shape the assertions expect. Casos pairs it
                    // only with "credencial".
                    new BackGroundTask(ct => Trabalho(caso, ct), cancel, Anota("erro"), Anota("validacao"), m => Anota("credencial")(m + "|"),
                        Anota("permissao"), Anota("pcr"), Anota("servidor"), prazo).Execute();
                    break;
                default:
                    // The domain given to ExecuteDominio or ExecuteMulti reaches the work as its
                    // second argument. If it were not "pcrteste", the Assert would throw inside
                    // the task and the row would fail on esperado. ExecuteMulti also takes its own
                    // token, here from a source that cancels after the same prazo.
                    var t = new BackGroundTask(null, (ct, d) => { Assert.Equal("pcrteste", d); Trabalho(caso, ct); }, pos, cancel,
                        onError: Anota("erro"), myOnValidationException: Anota("validacao"), onPCRException: Anota("pcr"),
                        onCredencialException: (m, d) => Anota("credencial")(m + "|" + d), onServidorException: Anota("servidor"),
                        onPermissaoException: Anota("permissao"), cancelAfterMiliseconds: prazo);
                    if (modo == "ExecuteDominio")
                        t.ExecuteDominio("pcrteste");
                    else
                        t.ExecuteMulti(new CancellationTokenSource(prazo).Token, "pcrteste");
                    break;
            }

            Assert.True(terminou.Wait(10000), "nenhum callback");
            // The 50 ms pause leaves room for a stray second callback, which Assert.Single would
            // then reject.
            Thread.Sleep(50);
            // An unclassified exception goes to onError, cancellation to the cancel callback and a
            // normal end to the after-callback; each custom exception goes to the callback of its
            // own name.
            string esperado = caso == "outra" ? "erro" : caso == "cancelada" ? "cancel" : caso == "sucesso" ? "pos" : caso;
            var chamada = Assert.Single(chamadas).Split(new[] { ':' }, 2);
            Assert.Equal(esperado, chamada[0]);
            // onError gets the exception's full text and not only its message, hence StartsWith.
            // The credential callback receives "pcrteste" as its second argument only under the
            // domain modes; Execute passes nothing printable, so it ends in "falha|".
            if (caso == "outra")
                Assert.StartsWith("System.InvalidOperationException: falha", chamada[1]);
            else if (caso == "credencial")
                Assert.Equal(modo == "ExecuteMulti" || modo == "ExecuteDominio" ? "falha|pcrteste" : "falha|", chamada[1]);
            else if (esperado != "cancel" && esperado != "pos")
                Assert.Equal("falha", chamada[1]);
        }
    }
}
