/*
 * Feeds a fixed in-memory list to an entity writer one entry at a time for BaseOperation's
 * processing loop. Each entry the writer reports as updated is returned by its class name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using TORSATRA.VistaWorker2.Writer;
using TORSATRA.VistaWorker2.Writer.Implementation.Concrete;

namespace TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors
{
    public class ListEntryProcessor<T> : IEntryProcessor
    {
        private IEntityWriter<T> entityWriter;
        private int index;

        public ListEntryProcessor(IWriterManager writerManager, IList<T> entries,
                                  Func<T, DateTime?> filterDateTimeFunc = null)
        {
            // Without a filter function, every entry reports a null filter time.
            FilterDateTimeFunc = filterDateTimeFunc ?? (t => { return (DateTime?) null; });
            Entries = entries;
            HasMoreEntries = (entries.Count > 0);
            RetrievedEntries = entries.Count;

            // The entity writer is only created for a non-empty list, which is why Dispose and
            // InitLogCheck check it for null.
            if (HasMoreEntries)
            {
                entityWriter = writerManager.MakeEntityWriter<T>();
            }
        }

        private T Entry
        {
            get { return Entries[index]; }
        }

        #region IEntryProcessor Members

        /// <summary>
        /// Writes the entry at index and then advances. With two entries, the first call leaves
        /// index 1 and HasMoreEntries true, and the second leaves index 2 and false. A third call
        /// throws InvalidOperationException. Returns the type name when Update returns true,
        /// otherwise null, which BaseOperation does not count as a success.
        /// </summary>
        public string ProcessNextEntry()
        {
            if (!HasMoreEntries)
            {
                throw new InvalidOperationException();
            }

            if (index < Entries.Count)
            {
                T item = Entries[index];
                Interlocked.Increment(ref index);
                HasMoreEntries = index < Entries.Count;

                return entityWriter.Update(item) ? typeof (T).Name : null;
            }
            else
            {
                HasMoreEntries = false;
                return null;
            }
        }

        public int RetrievedEntries { get; set; }

        public bool HasMoreEntries { get; private set; }

        public int BulkCount { get; private set; }

        public IList<T> Entries { get; set; }

        public Func<T, DateTime?> FilterDateTimeFunc { get; private set; }

        /// <summary>
        /// Applies the filter to the entry at the current index, the next one to be written.
        /// </summary>
        public DateTime? EntryFilterDateTime
        {
            get { return FilterDateTimeFunc.Invoke(Entry); }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (entityWriter != null)
            {
                entityWriter.Dispose();
            }
        }

        #endregion

        public void InitLogCheck(IVistaIntegrationLogChecker logChecker)
        {
            if (entityWriter != null)
            {
                entityWriter.LogChecker = logChecker;
            }
        }
    }
}
