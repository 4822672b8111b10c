/*
 * Validates a login for ASP.NET membership against a remote authentication service and builds the
 * session's User object from the result. ValidateUser first clears the session's user entries and
 * removes the "SamlToken" request cookie, then calls LogIn and, on success, calls FillUserData to
 * set role flags, domain and profile fields. It then sets the user's Id from a token cache keyed
 * by session id and stores the User in Session["User"]. LogIn may assign a default domain and
 * retry once when security negotiation fails. Every member writes IWTrace entry and exit records
 * around its body, and most other membership operations throw NotImplementedException.
 */
namespace TORSATRA.Authentication
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Web;
    using System.Web.Security;
    using TORSATRA.Facade.Data;
    using MinoTia.HL7.ITS;
    using MinoTia.Security.Authentication;
    using MinoTia.Tracing;
    using Facade.Data.Util;
    using Utils;
    using FacadeManager = Facade.FacadeManager;

    /// <summary>
    /// Depends on HttpContext.Current and its Session, so it only works inside a web request that
    /// has session state enabled.
    /// </summary>
    public class TorsatraMembershipProvider : MembershipProvider
    {
        /// <summary>
        /// Returns false when the service rejects the credentials, and true once the User is stored
        /// in the session. Exceptions from LogIn, FillUserData or the token cache reach the caller,
        /// and the finally block still writes the exit trace.
        /// </summary>
        public override bool ValidateUser(string username, string password)
        {
            // startTime is taken before the entry trace so that Exit, called in finally, can
            // report the elapsed time even when the body returns early or throws.
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }

            try
            {
                // Session["User"] and Session["UserName"] are cleared before the service is
                // called, so a failed or throwing login leaves no user from an earlier login in
                // the session.
                HttpContext.Current.Request.Cookies.Remove("SamlToken");
                HttpContext.Current.Session["User"] = null;
                HttpContext.Current.Session["UserName"] = null;

                string fullUsername;
                // fullUsername comes back from the service and is used in place of the typed
                // username from here on.
                bool result = LogIn(username, password, out fullUsername);
                if (!result)
                {
                    return false;
                }
                // UserName is stored before FillUserData runs, so if FillUserData throws (for
                // example UserHasNoRoleException), Session["UserName"] is set while
                // Session["User"] stays null.
                HttpContext.Current.Session["UserName"] = fullUsername;

                User user = new User { UserName = fullUsername };

                var cache = TORSATRA.Security.DurableIssuedToken.PersistenceIssuedTokenCacheFactory.GetIssuedTokenCache();

                // Must run before the Id is built, because FillUserData sets user.Domain, which is
                // the first argument of the II below.
                FillUserData(user);

                // The second II argument is the SID that the issued-token cache holds for this
                // session id.
                user.Id = new II(user.Domain, cache.TryGetUserSidFromToken(HttpContext.Current.Session.SessionID));

                // The salt is derived from the full user name returned by the service.
                user.Salt = Utils.CustomEncryption.GetRandomSalt(user.UserName);

                // The User is stored only after every field is filled, so Session["User"] is null
                // until the whole validation succeeds.
                HttpContext.Current.Session["User"] = user;

                return true;

            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        /// <summary>
        /// Calls the authentication service's Login with the given credentials and returns true
        /// with the service's full user name, or false when a MessageSecurityException is raised.
        /// The retry flag is false on the first call and true on the single recursive call made
        /// after a default domain is assigned.
        /// </summary>
        private bool LogIn(string username, string password, out string fullUsername, bool retry = false)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }

            try
            {


                // A new client is created per attempt, and each path below closes or aborts it
                // before leaving.
                var client = new AuthenticationServiceClient();
                client.ClientCredentials.UserName.UserName = username;
                client.ClientCredentials.UserName.Password = password;
                try
                {
                    // Close runs only after Login succeeds, so fullUsername is always assigned on
                    // the true path.
                    fullUsername = client.Login();
                    client.Close();
                    return true;
                }
                catch (System.ServiceModel.Security.SecurityNegotiationException)
                {
                    // The client is aborted instead of closed because its channel is in a failed
                    // state after the exception.
                    client.Abort();
                    // On a negotiation failure, the Windows security instance is asked for the
                    // user record and for the domains already assigned to that user's name and Id
                    // extension.
                    var user = ServicesWrapper.Security.SecurityFactory.InstanceWindows.GetUserByUserName(username);
                    var domains = ServicesWrapper.Security.SecurityFactory.InstanceWindows.GetAvailableDomains(user.UserName, user.Id.extension);
                    if (!domains.Any())
                    {
                        // Takes the first domain from the global list, and First throws
                        // InvalidOperationException when that list is empty.
                        string domain =
                            ServicesWrapper.Security.SecurityFactory.InstanceWindows.GetAvailableDomains().
                                First();
                        ServicesWrapper.Security.SecurityFactory.InstanceWindows.SetAvailableDomains(user.UserName,
                                                                                                     user.Id.extension,
                                                                                                     new[] { domain });
                        // Limits recovery to one retry. For example, the first call (retry false)
                        // assigns the domain and recurses with retry true, and if that call also
                        // fails negotiation with no domains, it throws instead of recursing again.
                        if (retry)
                        {
                            throw new InvalidProgramException("Available domains set stack overflow");
                        }
                        return LogIn(username, password, out fullUsername, true);
                    }
                    throw;
                }
                catch (System.ServiceModel.Security.MessageSecurityException)
                {
                    // Maps a message-security failure to a false result, which ValidateUser passes
                    // on to its caller, and sets fullUsername to null to satisfy the out
                    // parameter.
                    client.Abort();
                    fullUsername = null;
                    return false;
                }
                catch (Exception)
                {
                    // Any other exception aborts the client and is rethrown unchanged.
                    client.Abort();
                    throw;
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        /// <summary>
        /// Fills the role flags, domain and profile fields of user, and may borrow a default
        /// facility from another profile. The flags hold vocabulary entries ("Yes" or "No") rather
        /// than booleans. Throws UserHasNoRoleException through CheckHasRole when a non-super user
        /// ends up with no Yes flag.
        /// </summary>
        private void FillUserData(User user)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                //Roles/Yes
                var values = FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.USPublicHealthCases);//Common Vocabulary USPublicHealthCases means YesOrNo
                // First throws InvalidOperationException if the vocabulary lacks an entry whose
                // code is exactly "Yes" or "No".
                var yes = values.First(x => x.code == "Yes");
                var no = values.First(x => x.code == "No");

                // Every flag starts at No so that only roles found below turn into Yes, and flags
                // for absent roles are never left null.
                user.EMSUser = user.GuestUser = user.NationalUser = user.RegionalUser = user.SiteUser = user.SupportUser = user.VisnUser = user.AdminUser = user.AuditLogUser = user.EMSSupervisorUser = no;
                user.IsSuperUser = false;

                var roles = ServicesWrapper.Security.SecurityFactory.Instance.GetAllUserRoles();

                // A null or empty role list leaves every flag at No, and CheckHasRole then throws
                // for that user.
                if (roles != null && roles.Count > 0)
                {
                    // Membership in "SuperUsers" sets all ten flags to Yes and skips the per-role
                    // switch.
                    if (roles.Contains("SuperUsers"))
                    {
                        user.EMSUser = user.GuestUser = user.NationalUser = user.RegionalUser = user.SiteUser = user.SupportUser = user.VisnUser = user.AdminUser = user.AuditLogUser = user.EMSSupervisorUser = yes;
                        user.IsSuperUser = true;
                    }
                    else
                    {
                        // Each role name is matched exactly and case-sensitively. Names matching
                        // no case are ignored here, though they are used later as candidate user
                        // names.
                        foreach (var role in roles)
                        {
                        switch (role)
                        {
                                case "EmsStaff":
                                    user.EMSUser = yes;
                                    break;

                                case "Guests":
                                    user.GuestUser = yes;
                                    break;

                                case "NationalUsers":
                                    user.NationalUser = yes;
                                    break;

                                case "RegionalUsers":
                                    user.RegionalUser = yes;
                                    break;

                                case "SiteUsers":
                                    user.SiteUser = yes;
                                    break;

                                case "SupportUsers":
                                    user.SupportUser = yes;
                                    break;

                                case "VisnUsers":
                                    user.VisnUser = yes;
                                    break;

                                case "Administrators":
                                    user.AdminUser = yes;
                                    break;

                                case "AuditLogUsers":
                                    user.AuditLogUser = yes;
                                    break;

                                case "EMSSupervisorUsers":
                                    user.EMSSupervisorUser = yes;
                                    break;
                        }
                    }
                }
                }

                // A super user skips the check because all of its flags are already Yes.
                if (user.IsSuperUser == false)
                {
                    CheckHasRole(user);
                }

                // AvailableDomains is reset to an empty array, and Domain comes from the current
                // security context, not from the domains handled in LogIn.
                user.AvailableDomains = new string[0];
                user.Domain = ServicesWrapper.Security.SecurityFactory.Instance.GetCurrentDomain();

                // The profile is looked up by the full user name and the domain just set.
                var userProfile = FacadeManager.ConfigurationInterface.GetUserProfile(user.UserName, user.Domain);

                user.Facility = userProfile.Facility;
                user.VistaSite = userProfile.VistaSite;
                user.Visn = userProfile.Visn;
                user.Region = userProfile.Region;
                user.DefaultFacility = userProfile.DefaultFacility;

                //(MAT-79665) Attribute to store preferred Facility - If Default Facility is not set, Default Facility for new user is populated with the value set for user logged in with any one of the other roles.
                if (userProfile.DefaultFacility == null && roles != null && roles.Count > 1)
                {
                    // Runs only when the profile has no default facility and there are at least
                    // two role entries before filtering. Entries equal to a UserRoles enum name
                    // are removed, and what remains is treated as other account names.
                    var definedRoles = Enum.GetNames(typeof (UserRoles)).ToList();
                    // This reassigns the local roles, so the role flags set above are not
                    // affected.
                    roles = roles.Where(a =>
                                !(from b in definedRoles
                                  select b)
                                   .Contains(a)
                            ).ToList();

                    // The user's own name is removed, ignoring case, so the user's own profile is
                    // not looked up again.
                    roles.RemoveAll(a => a.Equals(user.UserName, StringComparison.InvariantCultureIgnoreCase));
                    if (roles != null && roles.Count > 0)
                    {
                        User otherUser = null;

                        // Profiles are read in list order. For example, with remaining entries [A,
                        // B] where A has no default facility and B has one, B's facility is used
                        // and the loop stops.
                        foreach (var otherUserName in roles)
                        {
                            otherUser = FacadeManager.ConfigurationInterface.GetUserProfile(otherUserName,
                                                                                            user.Domain);
                            if (otherUser.DefaultFacility != null)
                            {
                                // Both user and the local userProfile get the borrowed facility.
                                // If no candidate has one, DefaultFacility stays null.
                                user.DefaultFacility = userProfile.DefaultFacility = otherUser.DefaultFacility;
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        /// <summary>
        /// Throws UserHasNoRoleException when none of the ten role flags is Yes, and returns
        /// normally otherwise.
        /// </summary>
        private void CheckHasRole(User user)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }

            try
            {

                bool hasAnyRole = user.GuestUser.IsYes() ||
                                  user.EMSUser.IsYes() ||
                                  user.NationalUser.IsYes() ||
                                  user.RegionalUser.IsYes() ||
                                  user.SiteUser.IsYes() ||
                                  user.SupportUser.IsYes() ||
                                  user.VisnUser.IsYes() ||
                                  user.AdminUser.IsYes() ||
                                  user.AuditLogUser.IsYes() ||
                                  user.EMSSupervisorUser.IsYes();

                if (!hasAnyRole)
                {
                    throw new UserHasNoRoleException();
                }

            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        #region UnImplemented
        /// <summary>
        /// Always returns an empty string, and the setter discards any value it is given.
        /// </summary>
        public override string ApplicationName
        {
            get
            {
                return String.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Throws NotImplementedException after writing the entry trace, and the finally block
        /// still writes the exit trace. The other operations in this region follow the same
        /// pattern.
        /// </summary>
        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        public override bool DeleteUser(string username, bool deleteAllRelatedData)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        /// <summary>
        /// Password reset and retrieval are reported as disabled, matching the operations here that
        /// throw.
        /// </summary>
        public override bool EnablePasswordReset
        {
            get
            {
                return false;
            }
        }

        public override bool EnablePasswordRetrieval
        {
            get
            {
                return false;
            }
        }

        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }

            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }
        }

        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }

            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        public override int GetNumberOfUsersOnline()
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        public override string GetPassword(string username, string answer)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        public override string GetUserNameByEmail(string email)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }
        /// <summary>
        /// The password-policy properties return 0, false or null, so no length, character or
        /// lockout rule is advertised to callers.
        /// </summary>
        public override int MaxInvalidPasswordAttempts
        {
            get
            {
                return 0;
            }
        }

        public override int MinRequiredNonAlphanumericCharacters
        {
            get
            {
                return 0;
            }
        }

        public override int MinRequiredPasswordLength
        {
            get
            {
                return 0;
            }
        }

        public override int PasswordAttemptWindow
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Reported as Clear because this provider stores no passwords and only passes them to the
        /// authentication service in LogIn.
        /// </summary>
        public override MembershipPasswordFormat PasswordFormat
        {
            get
            {
                return MembershipPasswordFormat.Clear;
            }
        }

        public override string PasswordStrengthRegularExpression
        {
            get
            {
                return null;
            }
        }

        public override bool RequiresQuestionAndAnswer
        {
            get
            {
                return false;
            }
        }

        public override bool RequiresUniqueEmail
        {
            get
            {
                return false;
            }
        }

        public override string ResetPassword(string username, string answer)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        public override bool UnlockUser(string userName)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }

        public override void UpdateUser(MembershipUser user)
        {
            DateTime startTime = DateTime.UtcNow;
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodInfo.GetCurrentMethod(), startTime);
            }
            try
            {
                throw new NotImplementedException();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodInfo.GetCurrentMethod(), DateTime.UtcNow, startTime);
                }
            }

        }
        #endregion
    }
}
