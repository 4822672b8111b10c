using System;
using System.Collections.Generic;
using TORSATRA.VistaWorker2.Writer;

namespace TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors
{
    /// <summary>
    /// Writes the entries of a paged VistA read: the fetch function gives the next page on each
    /// call and null once the pages are over. A page is read when the one before is written, so a
    /// failing read ends the pass as the failure of an entry.
    /// </summary>
    public class SingleEntryProcessor<T> : IEntryProcessor
    {
        private readonly IWriterManager writerManager;
        private readonly Parameter parameter;
        private Func<Parameter, IList<T>> fetchFunc;
        private IList<T> page = new List<T>();
        private int index;
        private bool ended;
        private IEntityWriter<T> entityWriter;
        private IVistaIntegrationLogChecker logChecker;

        public SingleEntryProcessor(IWriterManager writerManager, Parameter parameter)
        {
            this.writerManager = writerManager;
            this.parameter = parameter;
        }

        public void Init(Func<Parameter, IList<T>> fetchFunc)
        {
            this.fetchFunc = fetchFunc;
        }

        public bool HasMoreEntries
        {
            get { return !ended || index < page.Count; }
        }

        public int RetrievedEntries { get; private set; }

        public string ProcessNextEntry()
        {
            if (!HasMoreEntries)
                throw new InvalidOperationException();

            if (index >= page.Count)
            {
                IList<T> next = fetchFunc(parameter);
                ended = next == null;
                page = next ?? new List<T>();
                index = 0;
                RetrievedEntries += page.Count;
                if (page.Count == 0)
                    return null;
            }

            if (entityWriter == null)
            {
                entityWriter = writerManager.MakeEntityWriter<T>();
                entityWriter.LogChecker = logChecker;
            }
            T item = page[index++];
            return entityWriter.Update(item) ? typeof(T).Name : null;
        }

        public void InitLogCheck(IVistaIntegrationLogChecker logChecker)
        {
            this.logChecker = logChecker;
        }

        public void Dispose()
        {
            if (entityWriter != null)
                entityWriter.Dispose();
            entityWriter = null;
        }
    }
}
