using System.Collections.Generic;
using TORSATRA.VistaIntegration.Data;

namespace Mdws2ORM.Core
{
    /// <summary>Reads raw entries of a FileMan file of a site.</summary>
    public interface IEntryQuery
    {
        IList<Entry> List(QueryParam queryParam, ListParam listParam, VistASite vistaSite, string iens = "");
    }
}
