/*
 * Turns web-service failures into the core's exception types. A timeout or WebException, either
 * directly or as the inner exception, becomes ServidorException with a fixed retry-later message.
 * The plain variant first calls Servicos.Broker.AtualizaServidorViaBroker, while the broker
 * variant does not. Reply error codes map to ValidationException, CredencialException,
 * ErroException or PcrException.
 */
using System;
using PCRCore.Util;
using PCRInterfaceService.Enumeradores;
using PCRInterfaceService.V2_16_0.DataContracts;

namespace PCRCore.Exceptions
{
    static class ExceptionHandler
    {
        /// <summary>
        /// Faz o tratamento obrigatório das exceções conhecidas e desconhecidas que podem ocorrer quando se faz uso do Web Service
        /// Dessa forma as classes de controle e serviço ficam mais limpas e o tratamento exceção fica centralizada aqui
        /// </summary>
        internal static void LancarExcecoesConexao(Exception ex)
        {
            // Only one level of InnerException is checked. Any other exception makes the method
            // return without throwing.
            if (ex is System.TimeoutException || ex is System.Net.WebException || ex.InnerException is System.Net.WebException || ex.InnerException is TimeoutException)
            {
                Servicos.Broker.AtualizaServidorViaBroker(false, "");
                throw new ServidorException(Constantes.SERVIDOR_EXCEPTION_ERRO);
            }
        }

        /// <summary>
        /// Faz o tratamento obrigatório das exceções conhecidas e desconhecidas que podem ocorrer quando se faz uso do Web Service
        /// Dessa forma as classes de controle e serviço ficam mais limpas e o tratamento exceção fica centralizada aqui
        /// </summary>
        internal static void LancarExcecoesConexaoBroker(Exception ex)
        {
            // Same test as LancarExcecoesConexao but without the broker call.
            if (ex is System.TimeoutException || ex is System.Net.WebException || ex.InnerException is System.Net.WebException || ex.InnerException is TimeoutException)
            {
                throw new ServidorException(Constantes.SERVIDOR_EXCEPTION_ERRO);
            }
        }

        /// <summary>
        /// Lança a exceção equivalente ao código retornado pelo Web Service
        /// </summary>
        internal static void LancarExcecoesEnumerador(DCErro erro)
        {
            // Codes not listed here fall through and the method returns without throwing, so the
            // caller carries on as if there were no error. Code 200 is one example.
            if (erro.Codigo == (int)eCodigoMensagem.ChaveInexistente)
            {
                throw new ValidationException(erro.Mensagem);
            }
            else if (erro.Codigo == (int)eCodigoMensagem.DispositivoNaoRegistrado)
            {
                throw new CredencialException(erro.Mensagem);
            }
            else if (erro.Codigo == (int)eCodigoMensagem.Erro || erro.Codigo == (int)eCodigoMensagem.Indefinido)
            {
                throw new ErroException(erro.Mensagem);
            }
            else if (erro.Codigo == (int)eCodigoMensagem.PCRInexistenteOuEncerrada || erro.Codigo == (int)eCodigoMensagem.PCRErroDeFluxo)
            {
                throw new PcrException(erro.Mensagem);
            }
        }
    }
}
