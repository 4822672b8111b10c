/*
 * Names the application's group roles as an enum; members take the values 0 to 10 in declared
 * order, so reordering them renumbers them.
 */
namespace MinoTia.Security.Authentication
{
    /// <summary>The names of the application's group roles.</summary>
    public enum UserRoles
    {
        /// <summary>
        /// As value zero, this is what an unset UserRoles variable holds.
        /// </summary>
        Administrators,
        EmsStaff,
        Guests,
        NationalUsers,
        RegionalUsers,
        SiteUsers,
        SupportUsers,
        VisnUsers,
        AuditLogUsers,
        EMSSupervisorUsers,
        SuperUsers
    }
}
