/*
 * Reads the icon list from the bed manager query client and copies each entry into the facade's
 * IconInfo. There is no cache: every public call fetches the whole list again, so even a lookup of
 * a single code costs one service round trip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.Facade.Data;
using TORSATRA.Facade.Service;
using TORSATRA.ServicesWrapper.BMService;

namespace TORSATRA.Facade.Implementation
{
    /// <summary>The bed board icons that the bed manager service keeps.</summary>
    public class IconOperationsImplementation : IIconOperations
    {
        public IconInfo GetIconByCode(string code)
        {
            // The code match ignores case; the result is null when no icon has the code.
            return GetIcons().FirstOrDefault(i => string.Equals(i.Code, code, StringComparison.InvariantCultureIgnoreCase));
        }

        public Dictionary<string, IconInfo> GetIconsByCodes(List<string> codes)
        {
            var icons = GetIcons();
            // One fetch serves all the codes. Keys keep the caller's spelling, unknown codes map
            // to null, and a code listed twice makes ToDictionary throw.
            return codes.ToDictionary(c => c, c => icons.FirstOrDefault(i => string.Equals(i.Code, c, StringComparison.InvariantCultureIgnoreCase)));
        }

        /// <summary>The facility's own icons and those of every facility.</summary>
        public IEnumerable<IconInfo> GetAllIconsByFacility(Guid facilityId)
        {
            return TORSATRAFactory.BedManagerQueryClient.GetIcons()
                .Where(i => i.FacilityId == null || i.FacilityId == facilityId)
                .Select(ToFacadeContract).ToList();
        }

        private static List<IconInfo> GetIcons()
        {
            return TORSATRAFactory.BedManagerQueryClient.GetIcons().Select(ToFacadeContract).ToList();
        }

        private static IconInfo ToFacadeContract(DataContracts.IconInfo icon)
        {
            // Only these four fields are copied; FacilityId is not, so callers cannot tell shared
            // icons from facility icons.
            return new IconInfo { IconId = icon.IconId, Code = icon.Code, Name = icon.Name, Active = icon.Active };
        }
    }
}
