/*
 * Internal exception that ExceptionHandler throws for timeouts and WebException on web-service or
 * broker calls. It always carries the same generic message, and IBaseView declares
 * OnServidorException for it.
 */
using System;
using System.Runtime.Serialization;

namespace PCRCore.Exceptions
{
    class ServidorException : Exception
    {
        public ServidorException()
        {
        }

        public ServidorException(string message) : base(message)
        {
        }

        public ServidorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ServidorException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
