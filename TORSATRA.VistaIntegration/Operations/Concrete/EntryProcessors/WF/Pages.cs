using System;
using System.Collections.Generic;

namespace TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors.WF
{
    internal static class Pages
    {
        /// <summary>The entries of every page of a paged VistA read, which gives null once the pages are over.</summary>
        public static List<T> ReadAll<T>(Func<IList<T>> nextPage)
        {
            var entries = new List<T>();
            for (var page = nextPage(); page != null; page = nextPage())
                entries.AddRange(page);
            return entries;
        }
    }
}
