using System;
using System.Collections.Generic;
using System.Text;
using System.DirectoryServices;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Renlaza.DBSynchronization.Data.Objects;
using System.DirectoryServices.Protocols;

namespace Renlaza.DBSynchronization.Data.Access
{
    /// <summary>
    /// Clase para la gestion de usarios LDAP
    /// </summary>
    public class ADUser
    {
        #region "Constantes"

        /// <summary>
        /// Indicacion del flag de deshabilitar usuario  
        /// </summary>
        private const int ADS_UF_ACCOUNTDISABLE = 0X2;
        /// <summary>
        /// Indicacion del flag de contraseña no requerida
        /// </summary>
        private const int ADS_UF_PASSWD_NOTREQD = 0X0020;

        private const int PASSWD_CANT_CHANGE = 0X0040;
        private const int ADS_UF_ENCRYPTED_TEXT_PASSWORD_ALLOWED = 0X0080;
        private const int ADS_UF_DONT_EXPIRE_PASSWD = 0x10000; // no expira
        private const int SMARTCARD_REQUIRED = 0x40000;
        private const int NOT_DELEGATED = 0x100000;
        private const int USE_DES_KEY_ONLY = 0x200000;
        private const int DONT_REQ_PREAUTH = 0X400000;
        private const int PASSWORD_EXPIRED = 0X800000;
        #endregion
        #region "Variables"

        /// <summary>
        /// Usuario de red asociado a LDAP
        /// </summary>
        private string _user;
        /// <summary>
        /// Lista de informacion de usuario
        /// </summary>
        private List<UserInfo> _userList;
        /// <summary>
        /// Contraseña asociada al usuario de red asociado a LDAP
        /// </summary>
        private string _password;
        /// <summary>
        /// Nombre del tenant
        /// </summary>
        private string _tenantName;
        /// <summary>
        /// Ruta de destino
        /// </summary>
        private string _writePath;
        /// <summary>
        /// Tipo de autenticacion que usa el directorio
        /// </summary>
        private AuthenticationTypes _authentication;
        /// <summary>
        /// Lista de nombres de servidores y filtros por servidor
        /// </summary>
        private List<ConectionSerFilt> _serverfilter;
        /// <summary>
        /// Mapeo de propiedades entre el LDAP y los Arandas
        /// </summary>
        private List<MappingInfo> _mappings;
        /// <summary>
        /// Dominio que usa al directorio
        /// </summary>
        private string _domain;
        /// <summary>
        /// cantidad maxima de elementos por página
        /// </summary>
        private int _pageSize;
        private string _port;

        private bool _alternativeMethod;

        private bool _ssl;

        #endregion 


        #region "Constructor"

        /// <summary>
        /// Constructor principal
        /// </summary>
        /// <param name="tenantName">Nombre del tenant</param>
        /// <param name="authentication">Tipo de autenticacion</param>
        /// <param name="ServFilter">Lista de servidor y filtros</param>
        /// <param name="domain">Nombre del dominio</param>
        /// <param name="pageSize">tamaño maximo de elementos por consulta</param>
        /// <param name="user">usuario de red asociado a LDAP</param>
        /// <param name="password">Contraseña de red asociado a LDAP</param>
        /// <param name="writePath">Ruta del LDAP</param>
        /// <param name="mappings">Lista de mapeo de propiedades LDAP - Arandas</param> 
        /// <param name="alternativeMethod">Habilita el metodo alterativo de conexión</param>
        /// <param name="ssl">Habilita conexion segura </param>
        public ADUser(string tenantName, AuthenticationTypes authentication, List<ConectionSerFilt> ServFilter, string domain, int pageSize,
            string user, string password, string writePath, List<MappingInfo> mappings, string port, bool alternativeMethod, bool ssl)
        {
            this._authentication = authentication;
            this._tenantName = tenantName;
            this._pageSize = pageSize;
            this._serverfilter = ServFilter;
            this._domain = domain;
            this._user = user;
            this._password = password;
            this._writePath = writePath;
            this._mappings = mappings;
            this._userList = new List<UserInfo>();
            this._port = port;

            this._alternativeMethod = alternativeMethod;


            this._ssl = ssl;




        }
        /// <summary>
        /// Crear un nuevo objeto
        /// </summary>
        /// <param name="e"></param>
        public ADUser(TenantConfigSection e)
        {
            // This constructor leaves _port, _alternativeMethod and _ssl at their defaults: null
            // and false.
            _authentication = e.LDAPAuthentication;

            _tenantName = e.Id;
            _serverfilter = e.ServerFilter.Items;
            _pageSize = e.PageSize;
            _domain = e.Domain;
            _user = e.UserName;
            _password = e.Password;
            _writePath = e.DefaultUserPath;
            _mappings = e.Mappings.Items;

        }
        #endregion 


        #region "Metodos"
        /// <summary>
        /// Obtiene informacion del directorio activo
        /// </summary>
        /// <returns></returns>
        public List<object> GetObjects(List<ConectionSerFilt> ServFilter)
        {

            DirectoryEntry dirEntry;
            List<object> lista = new List<object>();
            // Every server/filter pair is searched in turn and all results go into one list, so a
            // user found on two servers appears twice.
            for (int i = 0; i <= ServFilter.Count - 1; i++)
            {
                dirEntry = this.CreateDirectoryEntry(ServFilter[i].name, _authentication);
                DirectorySearcher ouSearcher = new DirectorySearcher(dirEntry, ServFilter[i].filter);
                // Paging, as in ConnectionDirectoryEntry, so results past the server's size limit
                // are read too.
                ouSearcher.PageSize = this._pageSize;

                foreach (SearchResult se in ouSearcher.FindAll())
                {
                    lista.Add(se);
                }

                ouSearcher.Dispose();
            }
            return lista;
        }
        /// <summary>
        /// Obtiene informacion del Directorio activo por servidor
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public SearchResultCollection ConnectionDirectoryEntry(ConectionSerFilt server)
        {
            SearchResultCollection results = null;


            DirectoryEntry dirEntry = this.CreateDirectoryEntry(server.name, _authentication);
            TraceMessage("AUTENTICACION:" + dirEntry.AuthenticationType.ToString());

            DirectorySearcher ouSearcher = new DirectorySearcher(dirEntry, server.filter);
            // The page size comes from configuration. With the second constructor it is taken from
            // TenantConfigSection.PageSize.
            ouSearcher.PageSize = this._pageSize;

            TraceMessage("PAGINACION:" + this._pageSize.ToString());
            TraceMessage("LIMITE POR CONSULTA:" + ouSearcher.SizeLimit.ToString());

            try
            {
                // Activamos el paging para soporte de resultados superiores a 1000 registros
                results = ouSearcher.FindAll();

                // The searcher and the entry stay open: the entries of the results are read through
                // their connection, so they go with the result collection the caller disposes.


            }
            catch (COMException ex)
            {
                // This specific error code is traced as a failed login. Every other COM error is
                // traced with its message and code. In both cases null is returned.
                if (ex.ErrorCode == -2147023570)
                {
                    TraceMessage("Login failed");
                }
                else
                {
                    TraceMessage("LDAP Error: " + ex.Message + " [" + ex.ErrorCode.ToString() + "]");
                }
            }
            catch (Exception ex)
            {
                TraceMessage(ex.Message + "...." + ex.StackTrace);
            }



            return results;
        }


        /// <summary>
        /// Se conecta utilizando el metodo alternativo
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        public List<SearchResponse> ConnectionAlternativeMethod(ConectionSerFilt directory)
        {
            List<SearchResponse> response = null;
            try
            {
                int puerto;
                if (this._port == string.Empty)
                {
                    // An empty port setting falls back to 636. Any other text must parse as an
                    // integer or int.Parse throws, and the outer catch logs the error and returns
                    // null.
                    puerto = 636;
                }
                else
                {
                    puerto = int.Parse(this._port);
                }
                using (OpenLdap.LdapHelper ldap_helper = new OpenLdap.LdapHelper(this._domain, directory.name, puerto, AuthType.Basic
                    , this._user, this._password, this._pageSize,this._ssl))

                    
                {
                    TraceMessage("AUTENTICACION:" + AuthType.Basic.ToString());
                    // The configured filter may arrive with "&amp;" in place of "&". It is turned
                    // back into a literal "&" so the LDAP server receives a valid AND filter. For
                    // example, "(&amp;(objectClass=user))" becomes "(&(objectClass=user))".
                    var valor = directory.filter.Contains("&amp;")? directory.filter.Replace("&amp;", "&") : directory.filter;
                    // Unmapped field types add an empty string to this list. "ou" is always
                    // requested in addition to the mapped attributes.
                    var attributes = new[]
              {
                      this.GetMapping(RenlazaFieldType.Guid)
                    , this.GetMapping(RenlazaFieldType.Login)
                    , this.GetMapping(RenlazaFieldType.Name)
                    , this.GetMapping(RenlazaFieldType.Department)
                    , this.GetMapping(RenlazaFieldType.Phone)
                    , this.GetMapping(RenlazaFieldType.Phone2)
                    , this.GetMapping(RenlazaFieldType.Phone3)
                    , this.GetMapping(RenlazaFieldType.Fax)
                    , this.GetMapping(RenlazaFieldType.Movil)
                    , this.GetMapping(RenlazaFieldType.Address)
                    , this.GetMapping(RenlazaFieldType.Email)
                    , this.GetMapping(RenlazaFieldType.Title)
                    , this.GetMapping(RenlazaFieldType.Company)
                    , this.GetMapping(RenlazaFieldType.Building)
                    , this.GetMapping(RenlazaFieldType.Country)
                    , this.GetMapping(RenlazaFieldType.City)
                    , this.GetMapping(RenlazaFieldType.InmediateBoss)
                    , this.GetMapping(RenlazaFieldType.NumberId)
                    , this.GetMapping(RenlazaFieldType.WorkPlaceActive)
                    , "ou"
                 };

                    // The search always uses Basic authentication, whatever _authentication holds,
                    // with SSL depending on _ssl.
                    response = ldap_helper.PagedSearchLdap(valor, attributes);
                   
                    TraceMessage("PAGINACION:" + this._pageSize.ToString());
                }


            }
            catch (COMException ex)
            {
                if (ex.ErrorCode == -2147023570)
                {
                    TraceMessage("Login failed");
                }
                else
                {
                    TraceMessage("LDAP Error: " + ex.Message + " [" + ex.ErrorCode.ToString() + "]");
                }
            }
            catch (Exception ex)
            {
                TraceMessage(ex.Message + "...." + ex.StackTrace);
            }



            return response;
        }



        /// <summary>
        /// Obtiene la direccion del jefe inmediato
        /// </summary>
        /// <param name="userBoss">Jefe inmediato</param>
        /// <param name="server">Servidor donde se consulta</param>
        /// <returns></returns>
        public DirectoryEntry getInmediateBoss(string userBoss, string server)
        {
            try
            {
                string[] user = userBoss.Split(',');
                // The boss is looked up by exact distinguished name. The value is escaped so that
                // parentheses or '*' inside the DN cannot change the filter.
                string filter = "(&(objectcategory=user)(distinguishedName=" + EscapeLdapFilterValue(userBoss) + "))";
                DirectoryEntry dirEntry = this.CreateDirectoryEntry(server, _authentication);
                System.DirectoryServices.DirectorySearcher ouSearcher = new System.DirectoryServices.DirectorySearcher(dirEntry, filter);
                SearchResult results = ouSearcher.FindOne();
                // When nothing matches, FindOne returns null, GetDirectoryEntry then throws, and
                // the catch turns that into a null result.
                DirectoryEntry usu = results.GetDirectoryEntry();
                return usu;
            }
            catch (Exception ex)
            {
                TraceMessage(ex.Message);
            }

            return null;
        }

        /// <summary>
        /// Actualiza un usuario
        /// </summary>
        /// <param name="dbUser">Informacion del usuario</param>
        public void UpdateUser(UserInfo dbUser)
        {

            int NORMAL_ACCOUNT = (int)AccountStatus.NORMAL_ACCOUNT;
            // New accounts combine these flags: no ADS_UF_PASSWD_NOTREQD, so they need a password.
            // Existing accounts keep their flags except for the disable bit.
            int PWD_NOTREQD = 0;

            if (dbUser != null)

                UpdateUserDirectoryEntry(dbUser, NORMAL_ACCOUNT, PWD_NOTREQD);

        }
        /// <summary>
        /// Actualiza o crea un usuario en el servicio de directorios
        /// </summary>
        /// <param name="dbUser">Informacion del usuario</param>
        /// <param name="NORMAL_ACCOUNT"></param>
        /// <param name="PWD_NOTREQD"></param>
        public void UpdateUserDirectoryEntry(UserInfo dbUser, int NORMAL_ACCOUNT, int PWD_NOTREQD)
        {
            //buscar el usuario en AD            
            DirectoryEntry userEntry = this.FindUser(dbUser.UserName);


            #region "Crear Usuario en AD si no existe"

            if (userEntry == null)
            {
                DirectoryEntry newUser = null;
                try
                {


                    DirectoryEntry writePath = this.CreateDirectoryEntry(this._writePath, _authentication);
                    DirectoryEntries entries = writePath.Children;


                    newUser = entries.Add("CN=" + EscapeDnValue(dbUser.Name), "user");
                    // Mono's Add does not write the class of the new entry; it is set here.
                    newUser.Properties["objectClass"].Value = "user";
                    newUser.Properties["samaccountname"].Value = dbUser.UserName;
                    // The account is created as a disabled normal account: 0x0200 | 0x0002 = 0x0202
                    // (514). The Active step below enables it when the user is active.
                    newUser.Properties["userAccountControl"].Value = (NORMAL_ACCOUNT | PWD_NOTREQD | ADS_UF_ACCOUNTDISABLE).ToString();

                    newUser.CommitChanges();

                    userEntry = newUser;
                    TraceMessage(string.Format("CREANDO USUARIO EN LA ENTRADA EN EL DIRECTORIO '{0}'", dbUser.UserName));
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }

                try
                {
                    // This runs even when creation failed and newUser is still null.
                    // MustChangePassword catches its own errors and this try catches the rest, so
                    // a failed creation only leaves a trace line here.
                    MustChangePassword(newUser, true);
                    TraceMessage(string.Format("AJUSTE CAMBIO CONTRASEÑA AL INICIO '{0}'", dbUser.UserName));
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex);
                }



            }




            #endregion

            #region "Llenar la informacion"
            // This runs both for an entry found by FindUser and for one just created above. If
            // creation failed, userEntry stays null and nothing is written for this user.
            if (userEntry != null)
            {
                try
                {
                    // All mapped attributes are written before the enabled state is adjusted, so a
                    // failure while filling does not stop the account from being enabled or
                    // disabled.
                    FillDirectoryEntry(userEntry, dbUser);
                    userEntry.CommitChanges();
                    TraceMessage(string.Format("APLICANDO MODIFICACIONES '{0}'", dbUser.UserName));

                }
                catch (Exception ex)
                {

                    System.Diagnostics.Trace.WriteLine(ex);
                }


                try
                {
                    // The directory state always follows dbUser.Active, including on a newly
                    // created account.
                    if (dbUser.Active)
                    {
                        TraceMessage(string.Format("ACTIVANDO CUENTA {0} '{1}'", dbUser.UserName, dbUser.Name));
                        this.EnableAccount(userEntry);
                    }
                    else
                    {
                        TraceMessage(string.Format("DESACTIVANDO CUENTA {0} '{1}'", dbUser.UserName, dbUser.Name));
                        this.DisableAccount(userEntry);
                    }
                }

                catch (Exception ex)
                {

                    TraceMessage(string.Format("ERROR AL AJUSTAR EL ESTADO {0} {1} {2}", dbUser.UserName, dbUser.Name, ex.Message));

                }



                // The entry is released only on this path. The entries made by FindUser and
                // CreateDirectoryEntry elsewhere are not closed here.
                userEntry.Close();
                userEntry.Dispose();
            }


            #endregion


        }
        /// <summary>
        /// Se llena la estructura UserInfo con el metodo alternativo 
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public UserInfo FillUserInfoAlternativeMethod(SearchResultEntry user)
        {
            UserInfo u = new UserInfo();

            string estado =  string.Empty;

            // Each field is copied only when its mapped attribute is present on the entry.
            // Otherwise the UserInfo default is kept.
            if (user.Attributes[GetMapping(RenlazaFieldType.Guid)] != null)
            {
                u.Guid = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Guid));
        }
            if (user.Attributes[GetMapping(RenlazaFieldType.Login)] != null)
            {
                u.UserName = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Login));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Name)] != null)
            {
                u.Name = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Name));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Department)] != null)
            {
                u.Department = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Department));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Phone)] != null)
            {
                u.Phone1 = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Phone));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Phone2)] != null)
            {
                u.Phone2 = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Phone2));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Phone3)] != null)
            {
                u.Phone3 = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Phone3));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Fax)] != null)
            {

                u.Fax = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Fax));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Movil)] != null)
            {

                u.Movil = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Movil)); ;
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Address)] != null)
            {
                u.Address = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Address));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Email)] != null)
            {

                u.Email = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Email));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Title)] != null)
            {
                u.Title = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Title));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Company)] != null)
            {

                u.Company = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Company)); ;
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Building)] != null)
            {

                u.Building = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Building));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.Country)] != null)
            {

                u.Country = this.GetValueProperty(user, GetMapping(RenlazaFieldType.Country));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.City)] != null)
            {

                u.City = this.GetValueProperty(user, GetMapping(RenlazaFieldType.City));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.InmediateBoss)] != null)
            {

                u.InmediateBoss = this.GetValueProperty(user, GetMapping(RenlazaFieldType.InmediateBoss));
            }
            if (user.Attributes[GetMapping(RenlazaFieldType.NumberId)] != null)
            {
                u.NumberId = this.GetValueProperty(user, GetMapping(RenlazaFieldType.NumberId));
            }

            // A missing domain is recorded as "NONE" on this path. FillUserInfo copies _domain as
            // it is.
            u.Domain = string.IsNullOrEmpty(_domain) ? "NONE" : _domain;
            u.Active = true;

            // Users default to active. Only a WorkPlaceActive value other than "ACTIVE" (compared
            // case-insensitively) marks them inactive.
            if (user.Attributes[GetMapping(RenlazaFieldType.WorkPlaceActive)] != null)
            {
                estado = this.GetValueProperty(user, GetMapping(RenlazaFieldType.WorkPlaceActive)).ToUpper();
                if (estado != "ACTIVE")
                {
                    u.Active = false;
                }


            }

            return u;

        }
        /// <summary>
        /// Se obtiene el valor de una propiedad
        /// </summary>
        /// <param name="user"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetValueProperty(SearchResultEntry user, string type)
        {
            string value = string.Empty;
            try
            {
                // Count is read before the null check, so a missing attribute throws here. The
                // catch then logs it and returns the empty string.
                if (user.Attributes[type].Count != 0 && user.Attributes[type] != null)
                {

                    // objectGUID arrives as raw bytes and is turned into the standard Guid text
                    // form. Other attributes use the first value's ToString.
                    if (type.ToLower() == "objectguid" && user.Attributes[type][0] is byte[])
                    {
                        byte[] guid = (byte[])user.Attributes["objectguid"][0];
                        value = new Guid(guid).ToString();
                    }

                    else
                        value = user.Attributes[type][0].ToString();
                }
            }
            catch (Exception ex)
            {
                TraceMessage(string.Format("No se puede mapear la propiedad  : {0}\n Exception:{1} ", type, ex.Message));
            }
            return value;

        }

        /// <summary>
        /// Se crea un jefe inmediato utilizado el metodo alternativo para buscar en el servicio de directorio
        /// </summary>
        /// <param name="userBoss"></param>
        /// <param name="server"></param>
        /// <returns></returns>
        public SearchResultEntry getInmediateBossAlternativeMethod(string userBoss, string server)
        {

            try
            {
                // Only the first RDN of the boss DN is used in the filter. For example,
                // "CN=Boss,OU=Staff" yields "(&(objectcategory=user)(CN=Boss))". Two users sharing
                // that first component can therefore match.
                string[] user = userBoss.Split(',');             
                int separator = user[0].IndexOf('=');
                // The attribute name and the value are escaped separately so that the '=' between
                // them survives. Without an '=', the whole component is escaped as one value.
                string component = separator < 0
                    ? EscapeLdapFilterValue(user[0])
                    : EscapeLdapFilterValue(user[0].Substring(0, separator)) + "=" + EscapeLdapFilterValue(user[0].Substring(separator + 1));
                string filter = "(&(objectcategory=user)(" + component + "))";
                SearchResultEntry dirEntry = this.CreateDirectoryEntryAlternativeMethod(server, _authentication, filter);
                return dirEntry;
            }
            catch (Exception ex)
            {
                TraceMessage(string.Format("No se puede mapear la propiedad  : {0}\n Exception:{1} ", userBoss, ex.Message));
                return null;
            }


        }

        /// <summary>
        /// Llena uan estructura con la informacion de un usuario
        /// </summary>
        /// <param name="user">Informacion del usuario</param>
        /// <returns></returns>
        public UserInfo FillUserInfo(DirectoryEntry user)
        {
            UserInfo u = new UserInfo();

            
            try
            {
                // Some directories do not expose Guid through DirectoryEntry. In that case the
                // mapped Guid attribute is read as text instead.
                u.Guid = user.Guid.ToString();
            }
            catch (Exception ex)
            {

                TraceMessage("este Ldap no soporta user.Guid.ToString() " + ex.Message);

                u.Guid = this.GetProperty(user, GetMapping(RenlazaFieldType.Guid));

                TraceMessage("u.Guid =" + u.Guid);
            }

            u.UserName = this.GetProperty(user, GetMapping(RenlazaFieldType.Login));
            u.Name = this.GetProperty(user, GetMapping(RenlazaFieldType.Name));
            u.Department = this.GetProperty(user, GetMapping(RenlazaFieldType.Department));
            u.Phone1 = this.GetProperty(user, GetMapping(RenlazaFieldType.Phone));
            u.Phone2 = this.GetProperty(user, GetMapping(RenlazaFieldType.Phone2));
            u.Phone3 = this.GetProperty(user, GetMapping(RenlazaFieldType.Phone3));
            u.Fax = this.GetProperty(user, GetMapping(RenlazaFieldType.Fax));
            u.Movil = this.GetProperty(user, GetMapping(RenlazaFieldType.Movil));
            u.Address = this.GetProperty(user, GetMapping(RenlazaFieldType.Address));

            u.Email = this.GetProperty(user, GetMapping(RenlazaFieldType.Email));
            u.Title = this.GetProperty(user, GetMapping(RenlazaFieldType.Title));
            u.Company = this.GetProperty(user, GetMapping(RenlazaFieldType.Company));
            u.Building = this.GetProperty(user, GetMapping(RenlazaFieldType.Building));
            u.Country = this.GetProperty(user, GetMapping(RenlazaFieldType.Country));
            u.City = this.GetProperty(user, GetMapping(RenlazaFieldType.City));
            u.InmediateBoss = this.GetProperty(user, GetMapping(RenlazaFieldType.InmediateBoss));
            u.NumberId = this.GetProperty(user, GetMapping(RenlazaFieldType.NumberId));

            u.Domain = this._domain;
            u.Active = true;

            // GetProperty never returns null, so ToUpper is safe here even when the attribute is
            // missing.
            string estado = this.GetProperty(user, GetMapping(RenlazaFieldType.WorkPlaceActive)).ToUpper();
            string accountControl;
            int active;
            try
            {
                accountControl = this.GetProperty(user, "userAccountControl");

                // userAccountControl takes precedence. WorkPlaceActive is consulted only when that
                // attribute is absent or empty, and with neither the user stays active.
                if (accountControl != string.Empty)
                {
                    // A non-numeric userAccountControl throws here. The catch leaves Active as
                    // true.
                    active = Int32.Parse(accountControl);

                    //verifica el valor de active, si tiene el flag de valor 2 en AD, significa que el
                    //usuario esta desactivado, en caso contrario esta activado
                    u.Active = !this.Is(active, AccountStatus.ACCOUNTDISABLE);
                }
                else if (!String.IsNullOrEmpty(estado))
                {
                    if (estado != "ACTIVE")
                    {
                        u.Active = false;
                    }
                }
                else
                {//si la propiedad ADS_UF_ACCOUNTDISABLE no esta dentro de la estructura se toma 
                    //como un usuario activo por defecto
                    u.Active = true;
                }
            }
            catch (Exception ex)
            {
                TraceMessage("Error  " + ex.Message);

            }
            return u;
        }
        /// <summary>
        /// Encuentra un usuario
        /// </summary>
        /// <param name="username">Nombre del usuario</param>
        /// <returns></returns>
        private DirectoryEntry FindUser(string username)
        {

            try
            {
               
                    SearchResult results = null;


                    // Servers are tried in configuration order, and the first match wins.
                    for (int i = 0; i <= _serverfilter.Count - 1; i++)
                    {
                        // The username is escaped so that '*' or parentheses in it are matched
                        // literally rather than acting as wildcards or filter syntax.
                        string filter = string.Format("(samaccountname={0})", EscapeLdapFilterValue(username));
                        DirectoryEntry dirEntry = this.CreateDirectoryEntry(_serverfilter[i].name, _authentication);

                        DirectorySearcher ouSearcher = new DirectorySearcher(dirEntry, filter);

                        results = ouSearcher.FindOne();

                        if (results != null)
                        {
                            
                            break;
                        }
                    }

               

                // When no server matches, results is null. The resulting exception is caught
                // below, so "not found" and a search error both return null.
                return results.GetDirectoryEntry();


            }
            catch (Exception ex)
            {
                TraceMessage("Error " + ex.Message);                
                return null;
            }


        }

        /// <summary>
        /// Escapa los caracteres especiales de un valor usado en un filtro LDAP
        /// </summary>
        /// <param name="value">Valor a escapar</param>
        /// <returns></returns>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null and empty values are returned unchanged.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                // Backslash, '*', parentheses and NUL become their hexadecimal escapes. For
                // example, "a*(b)" becomes "a\2a\28b\29". Other characters, including '&', '|' and
                // '=', are kept.
                switch (c)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Escapa los caracteres especiales de un valor usado en un nombre distinguido (DN)
        /// </summary>
        /// <param name="value">Valor a escapar</param>
        /// <returns></returns>
        private static string EscapeDnValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder escaped = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                // ',', '+', '"', '\', '<', '>', ';' and '=' are escaped anywhere, '#' and a space at
                // the start and a space at the end. For example, "Perez, Juan" becomes "Perez\, Juan".
                char c = value[i];
                if (",+\"\\<>;=".IndexOf(c) >= 0 || (i == 0 && (c == '#' || c == ' ')) || (i == value.Length - 1 && c == ' '))
                {
                    escaped.Append('\\');
                }
                escaped.Append(c);
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Se llena el directorio activo
        /// </summary>
        /// <param name="de">Propiedades del directorio</param>
        /// <param name="u">Informacion del usuario</param>
        private void FillDirectoryEntry(DirectoryEntry de, UserInfo u)
        {
            DirectoryEntry dirResult = null;


            // Fields whose mapping is empty are skipped, so unmapped fields are never written or
            // cleared.
            if (GetMapping(RenlazaFieldType.Email) !="")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Email), u.Email);
            }
            if (GetMapping(RenlazaFieldType.Movil) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Movil), u.Movil);
            }
            if (GetMapping(RenlazaFieldType.Name) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Name), u.Name);
            }

            if (GetMapping(RenlazaFieldType.Phone) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Phone), u.Phone1);
            }

            if (GetMapping(RenlazaFieldType.Phone2) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Phone2), u.Phone2);
            }

            if (GetMapping(RenlazaFieldType.Phone3) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Phone3), u.Phone3);
            }

            if (GetMapping(RenlazaFieldType.Fax) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Fax), u.Fax);
            }

            if (GetMapping(RenlazaFieldType.Title) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Title), u.Title);
            }

            if (GetMapping(RenlazaFieldType.Address) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Address), u.Address);
            }

            if (GetMapping(RenlazaFieldType.Building) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Building), u.Building);
            }

            if (GetMapping(RenlazaFieldType.Company) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Company), u.Company);
            }
            if (GetMapping(RenlazaFieldType.Department) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Department), u.Department);
            }
            if (GetMapping(RenlazaFieldType.Country) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.Country), u.Country);
            }
            if (GetMapping(RenlazaFieldType.City) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.City), u.City);
            }
            if (GetMapping(RenlazaFieldType.NumberId) != "")
            {
                SetProperty(de, GetMapping(RenlazaFieldType.NumberId), u.NumberId);
            }

            // The boss is resolved by logon name through FindUser, and its distinguishedName is
            // stored. If no such user exists, the attribute is cleared.
            if (GetMapping(RenlazaFieldType.InmediateBoss) != "")
            {
                dirResult = this.FindUser(u.InmediateBoss);

                if (dirResult != null)
                {
                    string DistinguishedName = (string)dirResult.Properties["DistinguishedName"][0];

                    SetProperty(de, GetMapping(RenlazaFieldType.InmediateBoss), DistinguishedName);
                }
                else
                {
                    SetProperty(de, GetMapping(RenlazaFieldType.InmediateBoss), "");
                }
            }




        }
        /// <summary>
        /// Obtrine el valor del mapeo de uan propiedad
        /// </summary>
        /// <param name="type">Nombre de la propiedad</param>
        /// <returns></returns>
        private string GetMapping(RenlazaFieldType type)
        {             
                foreach (MappingInfo m in _mappings)
                {
                    if (type == m.Type)
                    {
                        // A missing mapping and an empty mapping both yield "". Callers test for
                        // "" to skip a field.
                        return string.IsNullOrEmpty(m.Value) ? "" : m.Value;
                    }
                }
                return "";
            
        }
        /// <summary>
        /// Obtiene el valor de una propiedad
        /// </summary>
        /// <param name="user">Informacion del usuario</param>
        /// <param name="propertyName">nombre de la propiedad</param>
        /// <returns></returns>
        private string GetProperty(DirectoryEntry user, string propertyName)
        {
            string valor = string.Empty;

            try
            {
                if (user.Properties.Contains(propertyName))
                {
                    //verifica si la propiedad tiene varios valores y de acuerdo a eso
                    //los trae concatenados o le asigna el valor unico
                    if (user.Properties[propertyName].Count > 1)
                    {
                        foreach (string str in user.Properties[propertyName])
                        {
                            valor += Environment.NewLine + str;
                        }
                    }
                    else
                    {
                        if (user.Properties[propertyName].Value != null)
                            valor = user.Properties[propertyName].Value.ToString();
                    }
                }
                TraceMessage(propertyName + ":=" + valor);

            }

            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
            return valor;
        }

        /// <summary>
        /// Establece el valor de una propiedad en el directorio activo
        /// </summary>
        /// <param name="de">Informacion de los usuario</param>
        /// <param name="propertyName">Nombre de la propiedad</param>
        /// <param name="propertyValue">valor de la propiedad</param>
        private void SetProperty(DirectoryEntry de, string propertyName, string propertyValue)
        {
            try
            {

                // A null or empty value clears the attribute rather than writing an empty string.
                if (propertyValue != null && propertyValue.Length > 0)
                {
                    // On an attribute that already holds several values, the new value is appended
                    // instead of replacing them.
                    if (de.Properties[propertyName].Count > 1)
                    {
                        de.Properties[propertyName].AddRange(new object[] { propertyValue });
                    }
                    else
                    {
                        de.Properties[propertyName].Value = propertyValue;
                    }

                }
                else
                {
                    de.Properties[propertyName].Clear();
                }

                // Each property is committed on its own, so one failed attribute does not roll
                // back those written before it.
                de.CommitChanges();

            }
            catch (Exception e)
            {
                // After a failure the pending change is discarded by reading the property back from
                // the directory, so the later CommitChanges in UpdateUserDirectoryEntry does not
                // resend it (Clear would mark the attribute for deletion instead).
                de.RefreshCache(new string[] { propertyName });
                Trace.WriteLine(e);
            }
        }
        /// <summary>
        /// Escribe el mensaje de traza
        /// </summary>
        /// <param name="msg">Mensaje de traza</param>
        private void TraceMessage(string msg)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("RENLAZA SYNC {0} {1}", _tenantName, msg));
        }
        /// <summary>
        /// Crea un directorio rapidamente
        /// </summary>
        /// <param name="adPath">Ruta del servidor</param>
        /// <param name="aType">Tipo de autenticación</param>
        /// <returns></returns>
        private DirectoryEntry CreateDirectoryEntry(string adPath, AuthenticationTypes aType)
        {
            DirectoryEntry entry = new DirectoryEntry(adPath)
            {
                Username = this._user,
                Password = this._password,
                AuthenticationType = aType
            };
            return entry;
        }

        /// <summary>
        /// Verifica el estado de la cuenta
        /// </summary>
        /// <param name="actual">Estado de la cuenta</param>
        /// <param name="accountStatus">Estado de la cuenta</param>
        /// <returns></returns>
        private bool Is(int actual, AccountStatus accountStatus)
        {
            int maskedActual = (int)accountStatus;
            // This is true only when every bit of the mask is set in actual. For example, 0x0202
            // with ACCOUNTDISABLE (0x2) gives true, and 0x0200 gives false.
            return (maskedActual & actual) == maskedActual;
        }
        /// <summary>
        /// Escribe un abitrio AD
        /// </summary>
        /// <param name="dEntry">Abitrio para el directorio</param>
        private void TraceEntry(DirectoryEntry dEntry)
        {

            TraceMessage(string.Format("PATH Entrada Directorio: {0}", dEntry.Path));

            string cadena = "";
            foreach (PropertyValueCollection propiedad in dEntry.Properties)
            {
                cadena = cadena + ", " + propiedad.PropertyName + ":=" + propiedad.Value;


            }
            // Substring(2) drops the leading ", " added before the first property. An entry with
            // no properties would leave cadena empty and make this throw.
            TraceMessage(string.Format("Atrributos: {0}", cadena.Substring(2, cadena.Length - 2)));

        }
        /// <summary>
        /// Deshabilita la cuenta de usuario
        /// </summary>
        /// <param name="user">Informacion del usuario</param>
        private void DisableAccount(DirectoryEntry user)
        {

            int accountControl = Convert.ToInt32(user.Properties["userAccountControl"].Value.ToString());
            // Only the disable bit 0x2 is tested, and the commit is skipped when it is already
            // set.
            int disabled = accountControl & ADS_UF_ACCOUNTDISABLE;
            if (disabled != ADS_UF_ACCOUNTDISABLE)
            {
                // OR sets the disable bit and keeps every other flag. For example, 0x0200 (512)
                // becomes 0x0202 (514). The value is written as text, as the directory returns it.
                user.Properties["userAccountControl"].Value = (accountControl | ADS_UF_ACCOUNTDISABLE).ToString();
                user.CommitChanges();
            }
        }
        /// <summary>
        /// Habilitar la cuenta de usuario
        /// </summary>
        /// <param name="user">Información del usuario</param>
        private void EnableAccount(DirectoryEntry user)
        {
            // userAccountControl is read as text and converted, so the value must be present and
            // numeric. Otherwise the exception reaches the caller's catch in
            // UpdateUserDirectoryEntry.
            int accountControl = Convert.ToInt32(user.Properties["userAccountControl"].Value.ToString());
            int disabled = accountControl & ADS_UF_ACCOUNTDISABLE;

            // XOR clears the bit only because this branch runs when the bit is set. For example,
            // 0x0202 (514) becomes 0x0200 (512). Without the check, XOR would disable an enabled
            // account.
            if (disabled == ADS_UF_ACCOUNTDISABLE)
            {
                user.Properties["userAccountControl"].Value = (accountControl ^ ADS_UF_ACCOUNTDISABLE).ToString();
                user.CommitChanges();
            }
        }
        /// <summary>
        /// Crea un nuevo usuario
        /// </summary>
        /// <param name="user">Información del usuario</param>
        /// <param name="MustChangePasswd"></param>
        private void MustChangePassword(DirectoryEntry user, bool MustChangePasswd)
        {
            try
            {
                if (MustChangePasswd == true)
                {
                    // In Active Directory a pwdLastSet of 0 forces a password change at the next
                    // logon. -1 sets it to the current time, which clears that requirement.
                    user.Properties["pwdLastSet"].Value = "0";
                }
                else if (MustChangePasswd == false)
                {
                    user.Properties["pwdLastSet"].Value = "-1";
                }
                // The change is committed here on its own, separately from the attribute commits.
                user.CommitChanges();
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine(exception);
            }
        }
        /// <summary>
        /// Crea un direcctorio nuevo para el metodo alternativo
        /// </summary>
        /// <param name="adPath">Ruta LDAP</param>
        /// <param name="aType">tipo de autenticacion</param>
        /// <param name="filter">Filtro</param>
        /// <returns></returns>
        private SearchResultEntry CreateDirectoryEntryAlternativeMethod(string adPath, AuthenticationTypes aType, string filter)
        {
            SearchResultEntry response = null;
            // Unlike ConnectionAlternativeMethod, a null port is also treated as empty and falls
            // back to 636.
            var puerto = string.IsNullOrEmpty(this._port) ? 636 : int.Parse(this._port);
            using (OpenLdap.LdapHelper ldap_helper = new OpenLdap.LdapHelper(this._domain, adPath, puerto, AuthType.Basic, this._user, this._password, this._pageSize,this._ssl))
            {

                // This list has no "ou" and no WorkPlaceActive, unlike the list in
                // ConnectionAlternativeMethod. Entries found here therefore do not carry those
                // attributes.
                var attributes = new[]
              {
                      this.GetMapping(RenlazaFieldType.Guid)
                    , this.GetMapping(RenlazaFieldType.Login)
                    , this.GetMapping(RenlazaFieldType.Name)
                     , this.GetMapping(RenlazaFieldType.Department)
                    , this.GetMapping(RenlazaFieldType.Phone)
                    , this.GetMapping(RenlazaFieldType.Phone2)
                    , this.GetMapping(RenlazaFieldType.Phone3)
                    , this.GetMapping(RenlazaFieldType.Fax)
                    , this.GetMapping(RenlazaFieldType.Movil)
                    , this.GetMapping(RenlazaFieldType.Address)
                    , this.GetMapping(RenlazaFieldType.Email)
                    , this.GetMapping(RenlazaFieldType.Title)
                    , this.GetMapping(RenlazaFieldType.Company)
                    , this.GetMapping(RenlazaFieldType.Building)
                    , this.GetMapping(RenlazaFieldType.Country)
                    , this.GetMapping(RenlazaFieldType.City)
                    , this.GetMapping(RenlazaFieldType.InmediateBoss)
                    , this.GetMapping(RenlazaFieldType.NumberId)
                };
                var data = ldap_helper.PagedSearch(filter, attributes);

                // Every page and entry is walked, and only the last entry seen is kept. With no
                // match, the result is null.
                foreach (var searchResult in data)
                {
                    foreach (SearchResultEntry entry in searchResult)
                    {
                        response = entry;
                    }
                }

            }
            return response;
        }
        #endregion

        #region "Enumeraciones"
        /// <summary>
        /// Enumeracion del estado de la cuenta
        /// </summary>
        [Flags]
        private enum AccountStatus
        {
            SCRIPT = 0x00000001,
            ACCOUNTDISABLE = 0x00000002,
            HOMEDIR_REQUIRED = 0x00000008,
            LOCKOUT = 0x00000010,
            PASSWD_NOTREQD = 0x00000020,
            PASSWD_CANT_CHANGE = 0x00000040,
            ENCRYPTED_TEXT_PWD_ALLOWED = 0x00000080,
            TEMP_DUPLICATE_ACCOUNT = 0x00000100,
            NORMAL_ACCOUNT = 0x00000200,
            INTERDOMAIN_TRUST_ACCOUNT = 0x00000800,
            WORKSTATION_TRUST_ACCOUNT = 0x00001000,
            SERVER_TRUST_ACCOUNT = 0x00002000,
            DONT_EXPIRE_PASSWORD = 0x00010000,
            MNS_LOGON_ACCOUNT = 0x00020000,
            SMARTCARD_REQUIRED = 0x00040000,
            TRUSTED_FOR_DELEGATION = 0x00080000,
            NOT_DELEGATED = 0x00100000,
            USE_DES_KEY_ONLY = 0x00200000,
            DONT_REQ_PREAUTH = 0x00400000,
            PASSWORD_EXPIRED = 0x00800000,
            TRUSTED_TO_AUTH_FOR_DELEGATION = 0x01000000,
            PARTIAL_SECRETS_ACCOUNT = 0x04000000
        }
        #endregion
    }
}
