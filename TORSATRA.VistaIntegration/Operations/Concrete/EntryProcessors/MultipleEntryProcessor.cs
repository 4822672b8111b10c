/*
 * Reads several child entry processors as if they were one stream, in list order.
 * InitEntriesProcessor must supply the children before any other member is used. HasMoreEntries is
 * true while any child still has entries, and its value is cached until the next read.
 * RetrievedEntries sums the children's counts, and Dispose and InitLogCheck pass on to every
 * child.
 */
using System;
using System.Collections.Generic;
using TORSATRA.VistaWorker2.Writer;
using TORSATRA.VistaWorker2.Writer.Implementation.Concrete;
using TORSATRA.Utils;

namespace TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors
{
    public class MultipleEntryProcessor : IEntryProcessor, IDisposable
    {
        private int index;
        /// <summary>
        /// Null means "not yet computed"; it is reset after each read so the next query looks at
        /// the children again.
        /// </summary>
        private bool? hasMoreEntries;
        private IList<IEntryProcessor> entriesProcessor;

        #region IEntryProcessor Members

        /// <summary>
        /// Always null: a composite has no single filter date of its own.
        /// </summary>
        public DateTime? EntryFilterDateTime
        {
            get { return null; }
        }

        public bool HasMoreEntries
        {
            get
            {
                if (!this.hasMoreEntries.HasValue)
                {
                    this.hasMoreEntries = this.GetHasMoreEntries();
                }
                return this.hasMoreEntries.Value;
            }
        }

        public IWriterManager WriterManager { get; private set; }

        /// <summary>
        /// Sum over all children, e.g. children with 3 and 5 retrieved give 8.
        /// </summary>
        public int RetrievedEntries
        {
            get
            {
                int result = 0;

                for (int index = 0; index < this.entriesProcessor.Count; index++)
                {
                    result += this.entriesProcessor[index].RetrievedEntries;
                }

                return result;
            }
        }

        #endregion

        private bool GetHasMoreEntries()
        {
            for (int index = 0; index < this.entriesProcessor.Count; index++)
            {
                if (this.entriesProcessor[index].HasMoreEntries)
                {
                    return true;
                }
            }

            return false;
        }

        public void InitEntriesProcessor(IList<IEntryProcessor> entriesProcessor)
        {
            this.entriesProcessor = entriesProcessor;
        }

        public MultipleEntryProcessor(IWriterManager writerManager)
        {
            this.WriterManager = writerManager;
        }

        #region IEntityProcessor Members

        /// <summary>
        /// Reads from the child at the current index, moving on past children that have no entries
        /// left.
        /// </summary>
        public string ProcessNextEntry()
        {
            if (!this.HasMoreEntries) throw new InvalidOperationException();
            // Clears the cache because reading the next entry may exhaust the current child.
            this.hasMoreEntries = null;
            // Skips children that have run dry. The check above guarantees that some child still
            // has entries, and index only moves forward, so children are read in order.
            while (!this.entriesProcessor[index].HasMoreEntries)
            {
                index++;
            }
            return this.entriesProcessor[index].ProcessNextEntry();
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            this.entriesProcessor.ForEach(s => s.Dispose());
        }

        #endregion

        public void InitLogCheck(IVistaIntegrationLogChecker logChecker)
        {
            this.entriesProcessor.ForEach(s => s.InitLogCheck(logChecker));
        }
    }
}
