using System;

namespace TORSATRA.DataContracts
{
    /// <summary>A bed board icon; one without a facility is shown for every facility.</summary>
    public class IconInfo
    {
        public int IconId { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool Active { get; set; }

        public Guid? FacilityId { get; set; }
    }
}
