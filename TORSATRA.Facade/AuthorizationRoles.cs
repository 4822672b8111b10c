/*
 * Two tables of role-name constants: RolePermissions holds each name with a "Role, " prefix, and
 * UserRolePermissions holds the bare names.
 */
namespace TORSATRA.Facade
{
    /// <summary>
    /// For consolidating editting of authorization role names in one single place
    /// </summary>
    internal class RolePermissions
    {
        /// <summary>
        /// Each value is the matching UserRolePermissions name with "Role, " in front, for example
        /// "Role, Guests" for "Guests".
        /// </summary>
        public const string Administrators = "Role, Administrators";
        public const string EmsStaff = "Role, EmsStaff";
        public const string Guests = "Role, Guests";
        public const string NationalUsers = "Role, NationalUsers";
        public const string RegionalUsers = "Role, RegionalUsers";
        public const string SiteUsers = "Role, SiteUsers";
        public const string SupportUsers = "Role, SupportUsers";
        public const string VisnUsers = "Role, VisnUsers";
        public const string AuditLogUsers = "Role, AuditLogUsers";
        public const string EMSSupervisorUsers = "Role, EMSSupervisorUsers";
    }

    /// <summary>
    /// For consolidating editting of authorization user role names in one single place
    /// </summary>
    internal class UserRolePermissions
    {
        /// <summary>
        /// These values are the RolePermissions names without their "Role, " prefix.
        /// </summary>
        public const string Administrators = "Administrators";
        public const string EmsStaff = "EmsStaff";
        public const string Guests = "Guests";
        public const string NationalUsers = "NationalUsers";
        public const string RegionalUsers = "RegionalUsers";
        public const string SiteUsers = "SiteUsers";
        public const string SupportUsers = "SupportUsers";
        public const string VisnUsers = "VisnUsers";
        public const string AuditLogUsers = "AuditLogUsers";
        public const string EMSSupervisorUsers = "EMSSupervisorUsers";
        /// <summary>
        /// SuperUsers appears only in this class; RolePermissions has no prefixed counterpart for
        /// it.
        /// </summary>
        public const string SuperUsers = "SuperUsers";
    }
}
