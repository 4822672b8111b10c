using System;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;

namespace TORSATRA.Facade.Data
{
    /// <summary>
    /// An entity of the site hierarchy (region, VISN, VistA site, facility, division, ward, bed,
    /// hospital location). Two places are equal when they are of one kind and have the same id.
    /// </summary>
    [KnownType(typeof(Region)), KnownType(typeof(Visn)), KnownType(typeof(VistaSite)), KnownType(typeof(Facility))]
    [KnownType(typeof(Division)), KnownType(typeof(Ward)), KnownType(typeof(Bed)), KnownType(typeof(HospitalLocation))]
    public abstract class Place
    {
        public II Id { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Place;
            return other != null && other.GetType() == GetType() && Equals(Id, other.Id);
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode() ^ (Id == null ? 0 : Id.GetHashCode());
        }
    }

    public class Region : Place
    {
    }

    public class Visn : Place
    {
        public string Number { get; set; }

        public Region Region { get; set; }
    }

    public class VistaSite : Place
    {
        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>The station number.</summary>
        public string Number { get; set; }

        public Visn Visn { get; set; }
    }

    public class Facility : Place
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public string SiteNumber { get; set; }

        public AD Address1 { get; set; }

        public VistaSite VistaSite { get; set; }
    }

    public class Division : Place
    {
        public string Name { get; set; }

        public Facility Facility { get; set; }

        /// <summary>The folder that receives the division's whiteboard report.</summary>
        public string WhiteboardReportPath { get; set; }
    }
}
