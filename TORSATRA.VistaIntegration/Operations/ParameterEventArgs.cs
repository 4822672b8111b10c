using System;
using System.Collections.Generic;
using TORSATRA.VistaWorker2.Writer.Exceptions;

namespace TORSATRA.VistaIntegration.Operations
{
    /// <summary>
    /// The progress of one data type's import, shared by the passes that feed its audit entry: its
    /// state, counts per entity type, the first writer errors and the job log it is written to.
    /// </summary>
    public class ParameterEventArgs : EventArgs
    {
        public enum OperationState
        {
            Running,
            Succeeded,
            Sucesseded = Succeeded,
            PartiallySucceeded,
            Failed
        }

        /// <summary>The entries of one entity type that were written or failed.</summary>
        public class Info
        {
            public int ProcessedWithSuccesEntries { get; set; }

            public int ProcessedWithFaildEntries { get; set; }
        }

        public ParameterEventArgs(Parameter parameter)
        {
            Parameter = parameter;
            InfoDictionary = new Dictionary<string, Info>();
            WriterExceptions = new List<WriterException>();
        }

        public Parameter Parameter { get; private set; }

        public OperationState State { get; set; }

        public string ErrorMessage { get; set; }

        public int RetrievedEntries { get; set; }

        public int CompletedOperations { get; set; }

        public Dictionary<string, Info> InfoDictionary { get; private set; }

        public List<WriterException> WriterExceptions { get; private set; }

        public int JobLogId { get; set; }

        public DateTime JobLogStartDate { get; set; }
    }
}
