/*
 * Exception raised for web-service error codes 102 and 103, carrying the service's message.
 * IBaseView declares OnPCRException for showing it.
 */
using System;
using System.Runtime.Serialization;

namespace PCRCore.Exceptions
{
    public class PcrException : Exception
    {
        public PcrException()
        {
        }

        public PcrException(string message) : base(message)
        {
        }

        public PcrException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected PcrException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
