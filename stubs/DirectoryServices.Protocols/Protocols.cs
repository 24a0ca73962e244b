// Stand-in for System.DirectoryServices.Protocols, whose LdapConnection Mono does not implement.
// The members the program calls hand on to Mono's Novell.Directory.Ldap and talk to the real
// directory. Paging returns every entry in one page with an empty cookie. Signing and sealing are
// kept as settings only: a simple bind on the plain port carries neither.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Novell.Directory.Ldap;

namespace System.DirectoryServices.Protocols
{
    public enum AuthType { Anonymous, Basic, Negotiate, Ntlm, Digest, Sicily, Dpa, Msn, External, Kerberos }

    public enum SearchScope { Base, OneLevel, Subtree }

    public delegate bool VerifyServerCertificateCallback(LdapConnection connection, X509Certificate certificate);

    public abstract class DirectoryIdentifier
    {
    }

    public class LdapDirectoryIdentifier : DirectoryIdentifier
    {
        /// <summary>
        /// fullyQualifiedDnsHostName and connectionless are ignored here, whereas the library keeps
        /// them, for example in its Connectionless property.
        /// </summary>
        public LdapDirectoryIdentifier(string server, int portNumber, bool fullyQualifiedDnsHostName, bool connectionless)
        {
            Servers = new[] { server };
            PortNumber = portNumber;
        }

        public string[] Servers { get; private set; }
        public int PortNumber { get; private set; }
    }

    public class LdapSessionOptions
    {
        public int ProtocolVersion { get; set; } = 3;
        public bool SecureSocketLayer { get; set; }
        public VerifyServerCertificateCallback VerifyServerCertificate { get; set; }
        public bool Signing { get; set; }
        public bool Sealing { get; set; }
        public bool AutoReconnect { get; set; }
    }

    public class LdapConnection : IDisposable
    {
        private readonly LdapDirectoryIdentifier identifier;
        private readonly NetworkCredential credential;
        private Novell.Directory.Ldap.LdapConnection connection;

        public LdapConnection(LdapDirectoryIdentifier identifier, NetworkCredential credential)
        {
            this.identifier = identifier;
            this.credential = credential;
        }

        public DirectoryIdentifier Directory { get { return identifier; } }
        /// <summary>
        /// Starts as Anonymous, the enum's first value, so Bind skips the bind unless AuthType is
        /// set. The library's LdapConnection defaults to Negotiate.
        /// </summary>
        public AuthType AuthType { get; set; }
        public bool AutoBind { get; set; }
        /// <summary>
        /// Stored but never read here, whereas the library applies the timeout to requests.
        /// </summary>
        public TimeSpan Timeout { get; set; }
        public LdapSessionOptions SessionOptions { get; } = new LdapSessionOptions();

        /// <summary>Connects and binds with the credential's user name (a DN) and password.</summary>
        public void Bind()
        {
            Dispose();
            connection = new Novell.Directory.Ldap.LdapConnection();
            connection.SecureSocketLayer = SessionOptions.SecureSocketLayer;
            if (SessionOptions.SecureSocketLayer && SessionOptions.VerifyServerCertificate != null)
            {
                connection.UserDefinedServerCertValidationDelegate += (certificate, errors) =>
                    SessionOptions.VerifyServerCertificate(this, certificate);
            }
            connection.Connect(identifier.Servers[0], identifier.PortNumber);
            if (AuthType == AuthType.Anonymous)
                return;
            // Every non-anonymous AuthType, Negotiate and Kerberos included, becomes a simple bind
            // here with the user name used as given. The library uses the mechanism that was
            // chosen.
            connection.Bind(Novell.Directory.Ldap.LdapConnection.Ldap_V3, credential.UserName, credential.Password);
        }

        /// <summary>Runs a search and returns all its entries in one page.</summary>
        public DirectoryResponse SendRequest(DirectoryRequest request)
        {
            // Only searches work here: any other DirectoryRequest fails this cast, while the
            // library also sends add, modify and delete requests.
            SearchRequest search = (SearchRequest)request;
            if (connection == null || !connection.Connected)
                Bind();
            LdapSearchConstraints constraints = new LdapSearchConstraints(connection.SearchConstraints);
            constraints.MaxResults = 0;
            string[] attributes = search.Attributes.Count == 0 ? null : search.Attributes.ToArray();
            LdapSearchResults results = connection.Search(search.DistinguishedName, (int)search.Scope, search.Filter, attributes, false, constraints);
            SearchResponse response = new SearchResponse();
            try
            {
                while (results.hasMore())
                    response.Entries.Add(new SearchResultEntry(results.next()));
            }
            catch (LdapException ex)
            {
                throw new DirectoryOperationException(response, ex.Message);
            }
            response.Controls = new DirectoryControl[] { new PageResultResponseControl() };
            return response;
        }

        public void Dispose()
        {
            if (connection != null)
            {
                if (connection.Connected)
                    connection.Disconnect();
                connection = null;
            }
        }
    }

    public class DirectoryControl
    {
    }

    public class DirectoryControlCollection : List<DirectoryControl>
    {
    }

    public class PageResultRequestControl : DirectoryControl
    {
        public PageResultRequestControl(int pageSize)
        {
            PageSize = pageSize;
        }

        public int PageSize { get; set; }
        public byte[] Cookie { get; set; } = new byte[0];
    }

    public class PageResultResponseControl : DirectoryControl
    {
        public byte[] Cookie { get; } = new byte[0];
    }

    public abstract class DirectoryRequest
    {
        public DirectoryControlCollection Controls { get; } = new DirectoryControlCollection();
    }

    public class SearchRequest : DirectoryRequest
    {
        public SearchRequest(string distinguishedName, string ldapFilter, SearchScope searchScope, params string[] attributeList)
        {
            DistinguishedName = distinguishedName;
            Filter = ldapFilter;
            Scope = searchScope;
            Attributes.AddRange(attributeList ?? new string[0]);
        }

        public string DistinguishedName { get; set; }
        public string Filter { get; set; }
        public SearchScope Scope { get; set; }
        public List<string> Attributes { get; } = new List<string>();
    }

    public abstract class DirectoryResponse
    {
        public DirectoryControl[] Controls { get; internal set; } = new DirectoryControl[0];
    }

    public class SearchResponse : DirectoryResponse
    {
        public SearchResultEntryCollection Entries { get; } = new SearchResultEntryCollection();
    }

    public class SearchResultEntryCollection : IEnumerable
    {
        private readonly List<SearchResultEntry> entries = new List<SearchResultEntry>();

        internal void Add(SearchResultEntry entry)
        {
            entries.Add(entry);
        }

        public int Count { get { return entries.Count; } }

        public SearchResultEntry this[int index] { get { return entries[index]; } }

        public IEnumerator GetEnumerator()
        {
            return entries.GetEnumerator();
        }
    }

    public class SearchResultEntry
    {
        internal SearchResultEntry(LdapEntry entry)
        {
            DistinguishedName = entry.DN;
            foreach (LdapAttribute attribute in entry.getAttributeSet())
                Attributes.Add(attribute);
        }

        public string DistinguishedName { get; private set; }
        public SearchResultAttributeCollection Attributes { get; } = new SearchResultAttributeCollection();
    }

    /// <summary>The attributes of an entry, found by name ignoring case; a missing one is null.</summary>
    public class SearchResultAttributeCollection
    {
        private readonly Dictionary<string, DirectoryAttribute> attributes = new Dictionary<string, DirectoryAttribute>(StringComparer.OrdinalIgnoreCase);

        internal void Add(LdapAttribute attribute)
        {
            attributes[attribute.Name] = new DirectoryAttribute(attribute);
        }

        public int Count { get { return attributes.Count; } }

        public DirectoryAttribute this[string attributeName]
        {
            get
            {
                DirectoryAttribute attribute;
                // A null name gives null here, whereas the library throws ArgumentNullException.
                return attributeName != null && attributes.TryGetValue(attributeName, out attribute) ? attribute : null;
            }
        }
    }

    /// <summary>Values of an attribute: text, or bytes for objectGUID.</summary>
    public class DirectoryAttribute
    {
        private readonly List<object> values = new List<object>();

        internal DirectoryAttribute(LdapAttribute attribute)
        {
            Name = attribute.Name;
            bool binary = string.Equals(Name, "objectGUID", StringComparison.OrdinalIgnoreCase);
            if (binary)
            {
                foreach (sbyte[] value in attribute.ByteValueArray)
                    values.Add((byte[])(Array)value);
            }
            else
            {
                values.AddRange(attribute.StringValueArray);
            }
        }

        public string Name { get; private set; }
        public int Count { get { return values.Count; } }
        public object this[int index] { get { return values[index]; } }
    }

    public class DirectoryOperationException : Exception
    {
        public DirectoryOperationException(DirectoryResponse response, string message) : base(message)
        {
            Response = response;
        }

        public DirectoryResponse Response { get; private set; }
    }
}
