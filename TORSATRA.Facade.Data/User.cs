/*
 * Holds the signed-in user's identity, role flags and home places, plus the per-facility read and
 * write rights that SaveUserData and AddUserOperations take as lists.
 */
using System;
using MinoTia.HL7.ITS;

namespace TORSATRA.Facade.Data
{
    /// <summary>The signed-in user: identity, roles as Yes/No codes, and profile.</summary>
    public class User
    {
        public II Id { get; set; }

        public string UserName { get; set; }

        public string Domain { get; set; }

        /// <summary>
        /// A plain bool, unlike the role members below, which are codes.
        /// </summary>
        public bool IsSuperUser { get; set; }

        public CD EMSUser { get; set; }

        public CD GuestUser { get; set; }

        public CD NationalUser { get; set; }

        public CD RegionalUser { get; set; }

        public CD SiteUser { get; set; }

        public CD SupportUser { get; set; }

        public CD VisnUser { get; set; }

        public CD AdminUser { get; set; }

        public CD AuditLogUser { get; set; }

        public CD EMSSupervisorUser { get; set; }

        public string[] AvailableDomains { get; set; }

        public Facility Facility { get; set; }

        /// <summary>
        /// Facility and DefaultFacility are separate members, and nothing here keeps them in step.
        /// </summary>
        public Facility DefaultFacility { get; set; }

        public VistaSite VistaSite { get; set; }

        public Visn Visn { get; set; }

        public Region Region { get; set; }

        public string Salt { get; set; }
    }

    /// <summary>A user's read and write rights on a facility.</summary>
    public class PermissionFacility
    {
        public Facility Facility { get; set; }

        /// <summary>
        /// Read and write are independent flags, and nothing here forces read access when write
        /// access is set.
        /// </summary>
        public bool ReadAccess { get; set; }

        public bool WriteAccess { get; set; }
    }
}
