using System;

namespace TORSATRA.VistaWorker2.Writer.Exceptions
{
    /// <summary>An entry that could not be written; the import goes on with the next one.</summary>
    public class WriterException : Exception
    {
        public WriterException(object entity, string message, Exception innerException = null)
            : base(message, innerException)
        {
            Entity = entity;
        }

        public object Entity { get; private set; }
    }
}
