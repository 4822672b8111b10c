/*
 * Declares icon lookups by a single code, by several codes into a dictionary keyed by code string,
 * and for a facility by its Guid.
 */
using System;
using System.Collections.Generic;
using TORSATRA.Facade.Data;

namespace TORSATRA.Facade.Service
{
    /// <summary>The bed board icons.</summary>
    public interface IIconOperations
    {
        IconInfo GetIconByCode(string code);

        Dictionary<string, IconInfo> GetIconsByCodes(List<string> codes);

        IEnumerable<IconInfo> GetAllIconsByFacility(Guid facilityId);
    }
}
