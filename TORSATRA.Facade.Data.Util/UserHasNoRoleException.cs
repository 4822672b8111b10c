using System;

namespace TORSATRA.Facade.Data.Util
{
    /// <summary>Thrown at sign-in when the user holds none of the application's roles.</summary>
    public class UserHasNoRoleException : Exception
    {
        public UserHasNoRoleException()
            : base("The user has no role in the application.")
        {
        }
    }
}
