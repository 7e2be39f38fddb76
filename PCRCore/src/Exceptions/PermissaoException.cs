/*
 * Serializable public exception with the usual message and inner-exception constructors.
 * ExceptionHandler never raises it, and IBaseView has no callback named for it.
 */
using System;
using System.Runtime.Serialization;

namespace PCRCore.Exceptions
{
    [Serializable]
    public class PermissaoException : Exception
    {
        public PermissaoException()
        {
        }

        public PermissaoException(String message) : base(message)
        {
        }

        public PermissaoException(String message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected PermissaoException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
