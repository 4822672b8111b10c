using System;
using System.IdentityModel.Tokens;
using System.IO;
using System.Text;
using System.Xml;
using TORSATRA.Security.Configuration;

namespace TORSATRA.Security.DurableIssuedToken
{
    /// <summary>
    /// A durable store of the tokens issued to the web sessions, keyed by session id. Each entry is
    /// written as one element, &lt;CachedToken SessionId="..." ValidFrom="..." ValidTo="..."&gt;, that
    /// holds the token's XML, so a store may hold several entries one after the other.
    /// </summary>
    public abstract class IssuedTokenCacheBase
    {
        protected const string EntryElementName = "CachedToken";
        protected const string SessionIdAttributeName = "SessionId";

        protected IssuedTokenCacheBase(IDurableIssuedTokenConfiguration configuration)
        {
            Configuration = configuration;
        }

        protected IDurableIssuedTokenConfiguration Configuration { get; private set; }

        public void AddToken(string sessionId, GenericXmlSecurityToken token)
        {
            AddToken(new Key(sessionId), token);
        }

        public bool TryGetToken(string sessionId, out GenericXmlSecurityToken cachedToken)
        {
            return TryGetToken(new Key(sessionId), out cachedToken);
        }

        public void RemoveToken(string sessionId)
        {
            RemoveToken(new Key(sessionId));
        }

        /// <summary>The SID of the user the session's token was issued to, or null.</summary>
        public string TryGetUserSidFromToken(string sessionId)
        {
            return TryGetUserSidFromToken(new Key(sessionId));
        }

        protected abstract void AddToken(Key key, GenericXmlSecurityToken token);

        protected abstract bool TryGetToken(Key key, out GenericXmlSecurityToken cachedToken);

        protected abstract void RemoveToken(Key key);

        protected abstract string TryGetUserSidFromToken(Key key);

        /// <summary>Writes one entry at the stream's position, leaving the stream open.</summary>
        protected void SerializeCachedToken(Stream stream, string sessionId, GenericXmlSecurityToken token)
        {
            var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement(EntryElementName);
                writer.WriteAttributeString(SessionIdAttributeName, sessionId);
                writer.WriteAttributeString("ValidFrom", XmlConvert.ToString(token.ValidFrom, XmlDateTimeSerializationMode.Utc));
                writer.WriteAttributeString("ValidTo", XmlConvert.ToString(token.ValidTo, XmlDateTimeSerializationMode.Utc));
                token.TokenXml.WriteTo(writer);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the entries from the stream's position and gives the first one of the key's session
        /// (the one whose user SID the caches read). False when there is none.
        /// </summary>
        protected bool DeserializeCachedToken(Stream stream, Key key, out GenericXmlSecurityToken token)
        {
            token = null;
            var settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            var document = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                reader.MoveToContent();
                while (!reader.EOF)
                {
                    if (reader.NodeType != XmlNodeType.Element || reader.Name != EntryElementName)
                    {
                        reader.Read();
                        continue;
                    }
                    var entry = (XmlElement)document.ReadNode(reader);
                    if (entry.GetAttribute(SessionIdAttributeName) == key.SessionId && entry.FirstChild is XmlElement)
                    {
                        token = new GenericXmlSecurityToken((XmlElement)entry.FirstChild, null,
                            XmlConvert.ToDateTime(entry.GetAttribute("ValidFrom"), XmlDateTimeSerializationMode.Utc),
                            XmlConvert.ToDateTime(entry.GetAttribute("ValidTo"), XmlDateTimeSerializationMode.Utc), null, null, null);
                        break;
                    }
                }
            }
            return token != null;
        }

        /// <summary>The key of a cached token: the web session it was issued for.</summary>
        public class Key
        {
            public Key(string sessionId)
            {
                SessionId = sessionId;
            }

            public string SessionId { get; private set; }
        }
    }
}
