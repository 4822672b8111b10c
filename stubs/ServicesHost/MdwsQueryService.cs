// Stand-in for the MDWS query service (QuerySvc) of one VistA site; not the real service. It holds
// the FileMan files and entries of data/mdws-site.xml in memory and answers visitSite, disconnect
// and ddrLister from them. As MDWS, it keeps the visited site per HTTP session (cookie
// ASP.NET_SessionId). A field of several values (a multiple) answers them joined by "~". M code is
// not evaluated: a screen selects nothing out, and an identifier writes the values of the file's
// identifier multiple.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Linq;
using Mdws2ORM.QuerySvcService;

namespace ServicesHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class MdwsQueryService : QuerySvcSoap
    {
        private const string SessionCookie = "ASP.NET_SessionId";

        private class FmEntry
        {
            public string Ien;
            /// <summary>The IEN of the parent entry of a sub-file entry, else empty.</summary>
            public string Parent;
            public ILookup<string, string> Fields;
        }

        private class FmFile
        {
            /// <summary>The multiple field whose values an identifier writes.</summary>
            public string Identifier;
            /// <summary>Index name: the field of the entry, or of the entries of a sub-file (File), whose values it holds.</summary>
            public Dictionary<string, XElement> Indexes;
            public List<FmEntry> Entries;
        }

        private readonly string siteNumber;
        private readonly string[] visitor;
        private readonly Dictionary<string, FmFile> files;
        /// <summary>Site code visited, per HTTP session.</summary>
        private readonly Dictionary<string, string> visits = new Dictionary<string, string>();

        public MdwsQueryService(string dataFolder)
        {
            var site = XDocument.Load(Path.Combine(dataFolder, "mdws-site.xml")).Root;
            siteNumber = (string)site.Attribute("number");
            var v = site.Element("visitor");
            visitor = new[] { "pwd", "siteCode", "name", "duz", "ssn", "context" }.Select(a => (string)v.Attribute(a)).ToArray();
            files = site.Elements("file").ToDictionary(f => (string)f.Attribute("number"), f => new FmFile
            {
                Identifier = (string)f.Attribute("identifier"),
                Indexes = f.Elements("index").ToDictionary(i => (string)i.Attribute("name")),
                Entries = f.Elements("entry").Select(e => new FmEntry
                {
                    Ien = (string)e.Attribute("ien"),
                    Parent = (string)e.Attribute("parent") ?? string.Empty,
                    Fields = e.Elements("f").ToLookup(x => (string)x.Attribute("n"), x => x.Value)
                }).ToList()
            });
        }

        public UserTO visitSite(string pwd, string sitecode, string mySitecode, string myName, string myDUZ, string mySSN, string context)
        {
            if (sitecode != siteNumber)
                return new UserTO { fault = Fault("Site " + sitecode + " is not in the site table") };
            if (!visitor.SequenceEqual(new[] { pwd, mySitecode, myName, myDUZ, mySSN, context }))
                return new UserTO { fault = Fault("The visitor is not authorized") };

            var session = SessionId() ?? NewSessionId();
            lock (visits)
            {
                if (visits.ContainsKey(session))
                    return new UserTO { fault = Fault("That site id is in use") };
                visits[session] = sitecode;
            }
            return new UserTO();
        }

        public TaggedTextArray disconnect()
        {
            lock (visits)
                visits.Remove(SessionId() ?? string.Empty);
            return new TaggedTextArray();
        }

        public TextArray ddrLister(string file, string iens, string fields, string flags, string maxrex, string from, string part, string xref, string screen, string identifier)
        {
            lock (visits)
                if (!visits.ContainsKey(SessionId() ?? string.Empty))
                    return new TextArray { fault = Fault("There is no connection to a VistA site in this session") };
            FmFile fmFile;
            if (!files.TryGetValue(file, out fmFile))
                return new TextArray { fault = Fault("File #" + file + " does not exist") };
            if (xref != "#" && !fmFile.Indexes.ContainsKey(xref))
                return new TextArray { fault = Fault("Index " + xref + " does not exist on file #" + file) };

            var parent = (iens ?? string.Empty).Trim(',');
            var rows = fmFile.Entries.Where(e => e.Parent == parent)
                .SelectMany(e => IndexValues(fmFile, e, xref).Select(value => new { Value = value, Entry = e }))
                .Where(r => string.IsNullOrEmpty(part) || r.Value.StartsWith(part))
                .OrderBy(r => r.Value, Collation).ThenBy(r => r.Entry.Ien, Collation).ToList();
            var backwards = (flags ?? string.Empty).Contains("B");
            if (backwards)
                rows.Reverse();
            if (!string.IsNullOrEmpty(from))
                rows = rows.Where(r => backwards ? Collation.Compare(r.Value, from) < 0 : Collation.Compare(r.Value, from) > 0).ToList();
            int max;
            if (int.TryParse(maxrex, out max))
                rows = rows.Take(max).ToList();

            var fieldList = string.IsNullOrEmpty(fields) ? new string[0] : fields.Split(';');
            return new TextArray
            {
                text = rows.Select(r => string.Join("^", new[] { r.Entry.Ien }
                    .Concat(fieldList.Select(f => f == "IX" ? r.Value : string.Join("~", r.Entry.Fields[f])))
                    .Concat(string.IsNullOrEmpty(identifier) || fmFile.Identifier == null ? new string[0] : new[] { string.Join("~", r.Entry.Fields[fmFile.Identifier]) })))
                    .ToArray()
            };
        }

        private IEnumerable<string> IndexValues(FmFile fmFile, FmEntry entry, string xref)
        {
            if (xref == "#")
                return new[] { entry.Ien };
            var index = fmFile.Indexes[xref];
            var field = (string)index.Attribute("field");
            var subFile = (string)index.Attribute("file");
            return subFile == null
                ? entry.Fields[field]
                : files[subFile].Entries.Where(e => e.Parent == entry.Ien).SelectMany(e => e.Fields[field]);
        }

        /// <summary>FileMan order: numbers first, by value, then strings.</summary>
        private static readonly Comparer<string> Collation = Comparer<string>.Create((a, b) =>
        {
            decimal x, y;
            // Unlike M collation, which puts only canonic numbers first (negatives included) in
            // numeric order, this parse also counts "007" and "1.50" as the numbers 7 and 1.5, and
            // counts "-3" as a string, so such values sort differently from a VistA index.
            var aIsNumber = decimal.TryParse(a, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out x);
            var bIsNumber = decimal.TryParse(b, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out y);
            if (aIsNumber && bIsNumber)
                return x.CompareTo(y);
            if (aIsNumber != bIsNumber)
                return aIsNumber ? -1 : 1;
            return string.CompareOrdinal(a, b);
        });

        private static FaultTO Fault(string message)
        {
            return new FaultTO { message = message };
        }

        private static string SessionId()
        {
            object property;
            if (!OperationContext.Current.IncomingMessageProperties.TryGetValue(HttpRequestMessageProperty.Name, out property))
                return null;
            var cookies = ((HttpRequestMessageProperty)property).Headers[HttpRequestHeader.Cookie] ?? string.Empty;
            return cookies.Split(';').Select(c => c.Trim()).Where(c => c.StartsWith(SessionCookie + "="))
                .Select(c => c.Substring(SessionCookie.Length + 1)).FirstOrDefault();
        }

        private static string NewSessionId()
        {
            var id = Guid.NewGuid().ToString("N");
            var response = new HttpResponseMessageProperty();
            response.Headers[HttpResponseHeader.SetCookie] = SessionCookie + "=" + id + "; path=/";
            OperationContext.Current.OutgoingMessageProperties[HttpResponseMessageProperty.Name] = response;
            return id;
        }
    }
}
