using System;
using TORSATRA.VistaWorker2.Writer;

namespace TORSATRA.VistaIntegration.Operations
{
    /// <summary>
    /// Writes the entries of one import pass one at a time. ProcessNextEntry gives the entity type
    /// name of a written entry, or null when the entry brought no change.
    /// </summary>
    public interface IEntryProcessor : IDisposable
    {
        bool HasMoreEntries { get; }

        int RetrievedEntries { get; }

        string ProcessNextEntry();

        void InitLogCheck(IVistaIntegrationLogChecker logChecker);
    }
}
