/*
 * Raised for web-service error code 100 and by CredencialDTO when a key or installation is
 * missing. IBaseView declares OnValidationException to show its message.
 */
using System;
using System.Runtime.Serialization;

namespace PCRCore.Exceptions
{
    public class ValidationException : Exception
    {
        public ValidationException()
        {
        }

        public ValidationException(string message) : base(message)
        {
        }

        public ValidationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected ValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
