/*
 * Internal exception raised for web-service error codes 300 and 0, carrying the service's message.
 * The [Serializable] attribute pairs with the protected serialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace PCRCore.Exceptions
{
    [Serializable]
    class ErroException : Exception
    {
        public ErroException()
        {
        }

        public ErroException(string message) : base(message)
        {
        }

        public ErroException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ErroException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
