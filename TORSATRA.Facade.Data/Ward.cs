/*
 * Wards, beds and hospital locations as places of the site hierarchy, each with a name, an IEN and
 * its VistA site. Equality comes from Place, so two places of one kind with the same id are equal
 * whatever their other members hold.
 */
using System;
using System.Collections.Generic;

namespace TORSATRA.Facade.Data
{
    public class Ward : Place
    {
        public string Name { get; set; }

        public string Ien { get; set; }

        public VistaSite VistaSite { get; set; }

        public Division Division { get; set; }

        /// <summary>
        /// Division holds one division and DivisionList holds several, and nothing here keeps the
        /// two consistent.
        /// </summary>
        public List<Division> DivisionList { get; set; }
    }

    public class Bed : Place
    {
        public string Name { get; set; }

        public string Ien { get; set; }

        public string NurseAssignment { get; set; }

        public bool IsBedHold { get; set; }

        public VistaSite VistaSite { get; set; }

        public List<Ward> WardList { get; set; }

        public List<BedComment> CommentList { get; set; }
    }

    /// <summary>The comment a division keeps on a bed.</summary>
    public class BedComment
    {
        public Division Division { get; set; }

        public string Comment { get; set; }
    }

    public class HospitalLocation : Place
    {
        public string Name { get; set; }

        public string Ien { get; set; }

        public VistaSite VistaSite { get; set; }
    }
}
