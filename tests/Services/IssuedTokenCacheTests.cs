/*
 * Tests the issued-token cache given by the factory: tokens are stored per session id, and the
 * UserSID attribute of a session's token XML is read back.
 */
using System;
using System.IdentityModel.Tokens;
using System.Xml;
using TORSATRA.Security.DurableIssuedToken;
using Xunit;

namespace TORSATRA.Tests.Services
{
    [Collection("Services")]
    public class IssuedTokenCacheTests
    {
        /// <summary>
        /// Builds a token valid for one hour whose XML holds only the given UserSID.
        /// </summary>
        static GenericXmlSecurityToken Token(string sid)
        {
            var xml = new XmlDocument();
            xml.LoadXml("<IssuedToken><Attribute Name=\"UserSID\">" + sid + "</Attribute></IssuedToken>");
            return new GenericXmlSecurityToken(xml.DocumentElement, null, DateTime.UtcNow, DateTime.UtcNow.AddHours(1), null, null, null);
        }

        [Fact]
        public void FileCacheKeepsASessionsTokenUntilRemoved()
        {
            IssuedTokenCacheBase cache = PersistenceIssuedTokenCacheFactory.GetIssuedTokenCache();
            // A fresh session id, so that entries from other tests in the shared cache do not
            // interfere.
            string session = Guid.NewGuid().ToString();
            cache.AddToken(session, Token("S-1-5-21-7"));

            GenericXmlSecurityToken token;
            Assert.True(cache.TryGetToken(session, out token));
            // Compared by XML because the two tokens are different objects.
            Assert.Equal(Token("S-1-5-21-7").TokenXml.OuterXml, token.TokenXml.OuterXml);
            Assert.Equal("S-1-5-21-7", cache.TryGetUserSidFromToken(session));
            cache.RemoveToken(session);
            Assert.False(cache.TryGetToken(session, out token));
        }

        [Fact]
        public void EachSessionGetsItsOwnUsersSid()
        {
            IssuedTokenCacheBase cache = PersistenceIssuedTokenCacheFactory.GetIssuedTokenCache();
            string first = Guid.NewGuid().ToString(), second = Guid.NewGuid().ToString();
            cache.AddToken(first, Token("S-1-5-21-1"));
            cache.AddToken(second, Token("S-1-5-21-2"));

            Assert.Equal("S-1-5-21-2", cache.TryGetUserSidFromToken(second));
            // A session with no token gives null, not an exception.
            Assert.Null(cache.TryGetUserSidFromToken(Guid.NewGuid().ToString()));
        }
    }
}
