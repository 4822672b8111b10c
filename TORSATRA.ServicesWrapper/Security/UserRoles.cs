namespace TORSATRA.ServicesWrapper.Security
{
    /// <summary>Which of the application's group roles a user is in.</summary>
    public class UserRoles
    {
        public string UserName { get; set; }

        public string UserId { get; set; }

        public bool IsEMSUser { get; set; }

        public bool IsGuestUser { get; set; }

        public bool IsNationalUser { get; set; }

        public bool IsRegionalUser { get; set; }

        public bool IsSiteUser { get; set; }

        public bool IsAdministrator { get; set; }

        public bool IsSupportUser { get; set; }

        public bool IsVisnUser { get; set; }

        public bool IsAuditLogUser { get; set; }

        public bool IsEMSSupervisorUser { get; set; }
    }

    /// <summary>What a user may do on one facility.</summary>
    public class UserOperations
    {
        public string UserName { get; set; }

        public bool ReadAccess { get; set; }

        public bool WriteAccess { get; set; }
    }
}
