/*
 * Keeps issued tokens in a single file whose path is the configuration's ConnectionString, filling
 * in the storage hooks of IssuedTokenCacheBase. Adding appends a serialized entry tagged with the
 * key's session ID. Lookup reopens the file from the start and hands it to the base deserializer.
 * Removal empties the whole file rather than one entry. The user SID lookup scans the file as an
 * XML fragment, remembering the session of the latest entry element. Each method opens and
 * disposes its own stream, so no file handle is held between calls.
 */
using TORSATRA.Security.Configuration;
using System;
using System.IO;
using System.IdentityModel.Tokens;
using System.Xml;
using System.Diagnostics.Contracts;

namespace TORSATRA.Security.DurableIssuedToken
{
    public class FileIssuedTokenCache : IssuedTokenCacheBase
    {
        /// <summary>
        /// The base class keeps the configuration, and every method here reads its ConnectionString
        /// as the cache file path.
        /// </summary>
        public FileIssuedTokenCache(IDurableIssuedTokenConfiguration configuration) : base(configuration)
        {
        }

        protected override void AddToken(Key key, GenericXmlSecurityToken token)
        {
            // The entry time is passed again to Exit along with the exit time, so the trace can
            // show how long the call took.
            DateTime __Entry = DateTime.UtcNow;
            if (MinoTia.Tracing.IWTrace.IsEntryEnabled)
            {
                MinoTia.Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), __Entry);
            }
            try
            {
                // Append mode creates the file if it does not exist and keeps existing entries, so
                // tokens pile up one after another.
                using (FileStream fileToCache = File.Open(this.Configuration.ConnectionString, FileMode.Append, FileAccess.Write))
                {         
                            fileToCache.Seek(0, SeekOrigin.End);
                            // The session ID is written with the token so that TryGetToken and
                            // TryGetUserSidFromToken can later match entries by session.
                            SerializeCachedToken(fileToCache, key.SessionId, token);
                }
            }
            finally
            {
                // Running in finally means exit is traced even when opening or serializing throws.
                if (MinoTia.Tracing.IWTrace.IsExitEnabled)
                {
                    MinoTia.Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, __Entry);
                }
            }
        }

        protected override bool TryGetToken(Key key, out GenericXmlSecurityToken cachedToken)
        {

            DateTime __Entry = DateTime.UtcNow;
            if (MinoTia.Tracing.IWTrace.IsEntryEnabled)
            {
                MinoTia.Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), __Entry);
            }
            try
            {
                // OpenOrCreate turns a missing cache file into an empty one instead of an open
                // error.
                using (FileStream tokenFile = File.Open(this.Configuration.ConnectionString, FileMode.OpenOrCreate, FileAccess.Read))
                {
                    tokenFile.Seek(0, SeekOrigin.Begin);
                    // Both the result and the out token come from the base deserializer, which
                    // gets the stream positioned at the first entry.
                    return DeserializeCachedToken(tokenFile, key, out cachedToken);
                }
            }
            finally
            {
                if (MinoTia.Tracing.IWTrace.IsExitEnabled)
                {
                    MinoTia.Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, __Entry);
                }
            }
        }

        protected override void RemoveToken(Key key)
        {

            DateTime __Entry = DateTime.UtcNow;
            if (MinoTia.Tracing.IWTrace.IsEntryEnabled)
            {
                MinoTia.Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), __Entry);
            }
            try
            {
                // FileMode.Create truncates an existing file to zero length, so opening and
                // closing it removes every stored entry, not only the key's.
                using (FileStream fileToCache = File.Open(this.Configuration.ConnectionString, FileMode.Create, FileAccess.Write))
                {
                }
            }
            finally
            {
                if (MinoTia.Tracing.IWTrace.IsExitEnabled)
                {
                    MinoTia.Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, __Entry);
                }
            }
        }

        /// <summary>
        /// Returns null when the file is empty, holds malformed XML, or has no Attribute element
        /// whose Name is UserSID in an entry of the key's session.
        /// </summary>
        protected override string TryGetUserSidFromToken(Key key)
        {
            DateTime __Entry = DateTime.UtcNow;
            if (MinoTia.Tracing.IWTrace.IsEntryEnabled)
            {
                MinoTia.Tracing.IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(), __Entry);
            }
            try
            {
                string sid = null;
                using (FileStream tokenFile = File.Open(this.Configuration.ConnectionString, FileMode.OpenOrCreate, FileAccess.Read))
                {
                    tokenFile.Seek(0, SeekOrigin.Begin);

                    XmlReaderSettings settings = new XmlReaderSettings();
                    // A DTD in the file raises an XmlException, which the catch below turns into a
                    // null result, and with no resolver nothing outside the file is loaded.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    // The file holds one entry element per added token, one after the other.
                    settings.ConformanceLevel = ConformanceLevel.Fragment;

                    XmlReader reader = XmlReader.Create(tokenFile, settings);
                    // Holds the session of the most recent entry element, so Attribute elements
                    // inside an entry are matched against its session. For example, with entries
                    // for sessions A then B, an Attribute read after the B start tag counts only
                    // for key B.
                    string entrySessionId = null;
                    try
                    {
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals(EntryElementName))
                                entrySessionId = reader.GetAttribute(SessionIdAttributeName);
                            // This test runs on every node, but an end tag named Attribute has no
                            // attributes and fails the check below.
                            if (key.SessionId == entrySessionId && reader.Name.Equals("Attribute"))
                            {
                                // GetAttribute returns null when the element has attributes but no
                                // Name; such an element is simply not a match.
                                if (reader.HasAttributes && "UserSID".Equals(reader.GetAttribute("Name")))
                                {
                                    // Reads the text content of the first matching element of the
                                    // session only; later entries with the same attribute are ignored.
                                    sid = reader.ReadElementString();
                                    // Leaving the loop here still closes the reader through the
                                    // finally below.
                                    break;
                                }
                            }
                        }
                    }
                    catch (XmlException)
                    {
                        // This also covers ReadElementString throwing on an element that holds
                        // child elements, so any XML error yields null.
                        sid = null;
                    }
                    finally
                    {
                        reader.Close();
                    }
                    // Returning inside the using still disposes the file stream before the outer
                    // finally traces exit.
                    return sid;
                }
            }
            finally
            {
                if (MinoTia.Tracing.IWTrace.IsExitEnabled)
                {
                    MinoTia.Tracing.IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(), DateTime.UtcNow, __Entry);
                }
            }
        }
    }
}
