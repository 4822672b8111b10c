/*
 * Signals a VistA connection error; the type is serializable and has the usual exception
 * constructors, including the deserialization one.
 */
using System;
using System.Runtime.Serialization;

namespace TORSATRA.VistaIntegration.Exceptions
{
    [Serializable]
    public class VistAConnectionException : Exception
    {
        public VistAConnectionException()
        {
        }

        public VistAConnectionException(string message) : base(message)
        {
        }

        /// <summary>
        /// Wraps a cause under a fixed generic message that points readers to the service log for
        /// details.
        /// </summary>
        public VistAConnectionException(Exception innerException)
            : base("An connection error occurred. See torsatra service log for details."
                   , innerException)
        {
        }

        public VistAConnectionException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public VistAConnectionException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
