/*
 * Exception raised by ExceptionHandler.LancarExcecoesEnumerador for web-service error code 101,
 * carrying the service's message. IBaseView declares OnCredencialException for showing it.
 */
using System;
using System.Runtime.Serialization;

namespace PCRCore.Exceptions
{
    public class CredencialException : Exception
    {
        public CredencialException()
        {
        }

        public CredencialException(string message) : base(message)
        {
        }

        public CredencialException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected CredencialException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
