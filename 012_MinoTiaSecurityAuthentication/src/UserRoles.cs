namespace MinoTia.Security.Authentication
{
	/// <summary>
	/// The application's role names, as the security service returns them for a user.
	/// </summary>
	public enum UserRoles
	{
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
