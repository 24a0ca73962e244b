/*
 * Wraps one bound LDAP connection and runs subtree searches under a fixed base DN, returning
 * results page by page through the paged results control. The constructor sets up the session
 * (protocol version 3, either TLS with certificate checking or signing and sealing, reconnect, a
 * 10-minute timeout) and binds at once, so an instance is already authenticated. PagedSearch
 * streams pages lazily with the configured page size, while PagedSearchLdap collects every page
 * into a list. Both reuse a single request and feed each response cookie back into it to get the
 * next page, and Dispose releases the connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices.Protocols;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace OpenLdap
{
    public class LdapHelper : IDisposable
    {
        /// <summary>
        /// Not readonly because Dispose sets it to null; any search after that hits a null
        /// connection.
        /// </summary>
        LdapConnection ldapConnection;
        readonly string searchBaseDN;
        /// <summary>
        /// Used only by PagedSearch; PagedSearchLdap uses its own page size.
        /// </summary>
        readonly int pageSize;

        public LdapHelper(string searchBaseDN, string hostName, int portNumber, AuthType authType, string connectionAccountName, string connectionAccountPassword, int pageSize, bool ssl)
        {
            // The flags mark the host name as fully qualified and ask for a connection-oriented
            // (TCP) session rather than a connectionless one.
            var ldapDirectoryIdentifier = new LdapDirectoryIdentifier(hostName, portNumber, true, false);
            var networkCredential = new NetworkCredential(connectionAccountName, connectionAccountPassword);
            ldapConnection = new LdapConnection(ldapDirectoryIdentifier, networkCredential)
            {
                AuthType = authType
            };

            ldapConnection.AutoBind = true;
            ldapConnection.SessionOptions.ProtocolVersion = 3;
            if (ssl)
            {
                ldapConnection.SessionOptions.SecureSocketLayer = true;
                ldapConnection.SessionOptions.VerifyServerCertificate = ServerCallBack;
            }
            else
            {
                // Without TLS, signing and sealing have the bind negotiate integrity and
                // encryption for traffic on the plain port.
                ldapConnection.SessionOptions.Signing = true;
                ldapConnection.SessionOptions.Sealing = true;
            }
            ldapConnection.SessionOptions.AutoReconnect = true;
            ldapConnection.Timeout = TimeSpan.FromMinutes(10);
            
            this.searchBaseDN = searchBaseDN;
            this.pageSize = pageSize;

            try
            {
                // Binding here rather than waiting for AutoBind makes bad credentials or an
                // unreachable host fail in the constructor instead of on the first search.
                ldapConnection.Bind();
            }
            catch
            {
                // A failed bind leaves no helper to dispose, so the connection is released here.
                ldapConnection.Dispose();
                throw;
            }
        }
        /// <summary>
        /// As an iterator, it sends no request until the caller enumerates, and each step sends one
        /// page request, so the connection must not be disposed before the enumeration ends. An
        /// error is written to the console and the sequence simply ends there without throwing.
        /// </summary>
        public IEnumerable<SearchResultEntryCollection> PagedSearch(string searchFilter, string[] attributesToLoad)
        {
            attributesToLoad = CleanAttribute(attributesToLoad);
            
            var searchRequest = new SearchRequest(
                searchBaseDN,
                searchFilter, 
                SearchScope.Subtree, attributesToLoad);

            var pageResultRequestControl = new PageResultRequestControl(pageSize);
            searchRequest.Controls.Add(pageResultRequestControl);

            var morePages = true;

            while (morePages)
            {
                SearchResponse searchResponse = null;
                PageResultResponseControl pageResultResponseControl = null;

                try
                {
                    searchResponse = (SearchResponse)ldapConnection.SendRequest(searchRequest);
                    pageResultResponseControl = (PageResultResponseControl)searchResponse.Controls[
                        0];

                    // The last page has an empty cookie, so its length is traced, not its first byte.
                    Trace.WriteLine(string.Format("Cookie registrada en el systema {0}", pageResultResponseControl.Cookie.Length));
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: \t" + ex.Message);
                    morePages = false;
                }

                // A response can be non-null while the control is still null, when the reply
                // arrived but reading Controls[0] threw; its entries are still yielded, and the
                // null check below then stops the loop.
                if (searchResponse != null)
                {
                    yield return searchResponse.Entries;

                    // An empty cookie is the server's signal that no pages remain; a response
                    // without the paging control has no further pages either.
                    if (pageResultResponseControl == null || pageResultResponseControl.Cookie.Length == 0)
                        break;

                    // Copying the cookie into the same request control makes the next SendRequest
                    // return the following page instead of the first one again.
                    pageResultRequestControl.Cookie = pageResultResponseControl.Cookie;
                }
            }
        }
        /// <summary>
        /// Drops null and empty names, so {"cn", "", null, "mail"} becomes {"cn", "mail"}; a null
        /// array makes the foreach throw.
        /// </summary>
        private static string[] CleanAttribute(string[] attributesToLoad)
        {
            var attributesList = new List<string>();
            foreach (var attr in attributesToLoad)
            {
                if (!string.IsNullOrEmpty(attr))
                {
                    attributesList.Add(attr); 
                }
            }
            return attributesList.ToArray();
        }
        public List<SearchResponse> PagedSearchLdap(string searchFilter, string[] attributesToLoad)
        {
            // Fixed here; the pageSize given to the constructor is not used by this method.
            var intPageSize = 10000;
            
            var searchResults = new List<SearchResponse>();
            attributesToLoad = CleanAttribute(attributesToLoad);
            try
            {
                var searchRequest = new SearchRequest(
                    searchBaseDN,
                    searchFilter, 
                 SearchScope.Subtree, attributesToLoad);

                var pageResultRequestControl = new PageResultRequestControl(intPageSize);
                searchRequest.Controls.Add(pageResultRequestControl);

                var morePages = true;
                var count = 0;

                while (morePages)
                {
                    count++;
                    
                    Trace.WriteLine(
                        string.Format("Inicio consulta {0}  con Fecha {1}", count, DateTime.Now));

                    var searchResponse = (SearchResponse)ldapConnection.SendRequest(searchRequest);
                    var pageResultResponseControl = (PageResultResponseControl)searchResponse.Controls[
                        0];

                    searchResults.Add(searchResponse);

                    // With 25000 matching entries and pages of 10000, the third response carries
                    // the empty cookie, so the list ends with three responses.
                    morePages = (pageResultResponseControl.Cookie.Length != 0);

                    pageResultRequestControl.Cookie = pageResultResponseControl.Cookie;
                }
            }
            catch (DirectoryOperationException)
            {
                // The pages read so far are not the whole result, so the error goes to the caller
                // rather than a partial list taken for a complete one.
                throw;
            }

            return searchResults;
        }
        /// <summary>
        /// The certificate passes only if a chain can be built for it under the default chain
        /// policy and it is issued for the host connected to: its DNS name (the first subject
        /// alternative name, or else the common name) is that host name.
        /// </summary>
        public static bool ServerCallBack(LdapConnection connection, System.Security.Cryptography.X509Certificates.X509Certificate certificate)
        {
            if (certificate == null)
                return false;

            var chain = new X509Chain();
            var serverCertificate = new X509Certificate2(certificate);
            // Servers[0] is the host name passed to the constructor, since the identifier was
            // built from that one name.
            string hostName = ((LdapDirectoryIdentifier)connection.Directory).Servers[0];
            return chain.Build(serverCertificate)
                && string.Equals(serverCertificate.GetNameInfo(X509NameType.DnsName, false), hostName, StringComparison.OrdinalIgnoreCase);
        }

        #region DISPOSE

        public void Dispose()
        {
            // The null check and reset turn a second Dispose call into a no-op.
            if (ldapConnection != null)
            {
                ldapConnection.Dispose();
                ldapConnection = null;
            }
        }
        #endregion
    }
}
