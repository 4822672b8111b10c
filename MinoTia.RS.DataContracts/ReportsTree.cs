using System.Collections.Generic;

namespace MinoTia.RS.DataContracts
{
    /// <summary>The folders and reports of the reporting server below a path.</summary>
    public class ReportsTree
    {
        public Node Root { get; set; }

        /// <summary>A folder, or a report when Lnk is null.</summary>
        public class Node
        {
            public string Name { get; set; }

            public string Path { get; set; }

            /// <summary>The folder's children; null for a report.</summary>
            public List<Node> Lnk { get; set; }
        }
    }
}
