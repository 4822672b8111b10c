/*
 * Maps an incoming name claim to a Windows principal as a WCF authorization policy. Evaluate takes
 * Name claims from the context's claim sets and translates each account to a SID.
 * GetUserPrincipalName then finds that SID's user principal name in the forest's global catalog.
 * Evaluate builds a WindowsIdentity from the UPN and stores a WindowsPrincipal under the
 * "Principal" property. It also adds NameIdentifier and Sid claims, issued by the system claim
 * set. A CustomState object passed through the state argument records whether claims were already
 * added, so later calls can skip the work.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Claims;
using System.IdentityModel.Policy;
using System.Security.Principal;
using System.Diagnostics;

namespace MinoTia.Security.Authentication
{
    internal class AuthorizationPolicy : IAuthorizationPolicy
    {
        /// <summary>
        /// Generated once per instance, so each policy object reports its own Id.
        /// </summary>
        private string _id = Guid.NewGuid().ToString();

        public AuthorizationPolicy() {

        }

        /// <summary>
        /// Evaluates the authorization policy and returns true if authorized, false if not.
        /// </summary>
        /// <param name="evaluationContext">Context to evaluate against.</param>
        /// <param name="state">Previous evaluation context.</param>
        /// <returns>True if evaluation succeeds, false if it fails.</returns>
        public bool Evaluate(EvaluationContext evaluationContext, ref object state)
        {
            // A null state means no earlier call has used this state, so a CustomState is created
            // for later calls to reuse.
            if (state == null)
                state = new CustomState();

            // Once ClaimsAdded is set, later calls succeed without adding claims again.
            if (((CustomState)state).ClaimsAdded)
                return true;

            Trace.WriteLine("Adding claims");
            List<Claim> claims = new List<Claim>();
            foreach (ClaimSet item in evaluationContext.ClaimSets) {
                foreach (Claim c in item)
                    Trace.WriteLine("Claim: " + c.ClaimType + " has value: " + c.Resource.ToString());

                // Only Name claims with the PossessProperty right are used, and the return inside
                // this loop ends Evaluate after the first one.
                foreach (Claim claim in item.FindClaims(ClaimTypes.Name, Rights.PossessProperty))
                {
                    try
                    {
                        // Translate throws if the name cannot be resolved to an account; the catch
                        // below turns that into false.
                        NTAccount ntaccount = new NTAccount(claim.Resource.ToString());
                        SecurityIdentifier SecurityIdentifier = (SecurityIdentifier)ntaccount.Translate(typeof(SecurityIdentifier));
                        string upn;
                        Trace.WriteLine("Getting UserPrincipal for username: " + ntaccount.ToString() + " and SID: " + SecurityIdentifier.ToString());
                        upn = GetUserPrincipalName(SecurityIdentifier);
                        
                        if (string.IsNullOrEmpty(upn))
                        {
                            Trace.WriteLine("GetUserPrincipal match failed for username: " + ntaccount.ToString());
                            return false;
                        }

                        // The WindowsIdentity(string) constructor takes a UPN, which is why the
                        // directory lookup is needed first.
                        WindowsIdentity identity = new WindowsIdentity(upn);    // Do a Service for User.
                        WindowsPrincipal windowsPrincipal = new WindowsPrincipal(identity);
                        // Replaces any principal already stored under this key.
                        evaluationContext.Properties["Principal"] = windowsPrincipal;
                        Trace.WriteLine("Windows Principal set");
                        Trace.WriteLine("NameIdentifier claim: " + upn);
                        claims.Add(new Claim(ClaimTypes.NameIdentifier, upn, Rights.Identity));     // Must be Service for User if getting Windows Identity from UPN
                        Trace.WriteLine("User sid claim: " + SecurityIdentifier.Value);
                        claims.Add(new Claim(ClaimTypes.Sid, SecurityIdentifier, Rights.Identity));     // Differs from sample: Must be Identity, not PossessProperty, or policy evaluation will fail
                        // The same SID is added a second time so it also matches searches for the
                        // PossessProperty right.
                        claims.Add(new Claim(ClaimTypes.Sid, SecurityIdentifier, Rights.PossessProperty));

                        // The list is created fresh on each call, and the new claim set is issued
                        // by Issuer.
                        evaluationContext.AddClaimSet(this, new DefaultClaimSet(this.Issuer, claims));
                    }
                    catch (Exception ex)
                    {
                        // Any failure in translation, directory search or identity creation is
                        // traced and reported as false.
                        Trace.WriteLine("Principal set failed: " + ex.Message);
                        return false;
                    }
                    return true;
                }
            }

            ((CustomState)state).ClaimsAdded = true;
            // Reached only when no claim set holds a matching Name claim.
            return true;
        }

        /// <summary>
        /// Specifies the claim set that issues the policy's claims.
        /// </summary>
        public ClaimSet Issuer
        {
            get { return ClaimSet.System; }
        }

        public string Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Searches the global catalog of the current machine's forest for the object with this
        /// SID. Returns its userPrincipalName, or null when nothing matches.
        /// </summary>
        private string GetUserPrincipalName(SecurityIdentifier sid)
        {
            System.DirectoryServices.ActiveDirectory.Forest forest = System.DirectoryServices.ActiveDirectory.Forest.GetCurrentForest();
            System.DirectoryServices.ActiveDirectory.GlobalCatalog gc = forest.FindGlobalCatalog();
            using (System.DirectoryServices.DirectorySearcher searcher = gc.GetDirectorySearcher())
            {
                // The SID goes into the LDAP filter in its string form.
                searcher.Filter = "(objectSid=" + sid + ")";
                searcher.PropertiesToLoad.Add("samaccountname");
                searcher.PropertiesToLoad.Add("userprincipalname");

                System.DirectoryServices.SearchResult result = searcher.FindOne();
                if (null != result)
                    return result.Properties["userprincipalname"][0].ToString();
                return null;
            }
        }

        /// <summary>
        /// Looks up the user in the current user's context by SAM account name, then by UPN if that
        /// finds nothing. Returns a WindowsIdentity built from the UPN, or null. The found
        /// principal is disposed once the identity is built.
        /// </summary>
        private WindowsIdentity GetWindowsIdentity(string userName)
        {
            using (System.DirectoryServices.AccountManagement.UserPrincipal userPrincipal =
                (System.DirectoryServices.AccountManagement.UserPrincipal.FindByIdentity(
                    System.DirectoryServices.AccountManagement.UserPrincipal.Current.Context,
                        System.DirectoryServices.AccountManagement.IdentityType.SamAccountName, userName) ??
                            System.DirectoryServices.AccountManagement.UserPrincipal.FindByIdentity(
                                System.DirectoryServices.AccountManagement.UserPrincipal.Current.Context,
                                    System.DirectoryServices.AccountManagement.IdentityType.UserPrincipalName, userName)))
            {
                return userPrincipal == null ? null : new WindowsIdentity(userPrincipal.UserPrincipalName);
            }
        }
    }
}
