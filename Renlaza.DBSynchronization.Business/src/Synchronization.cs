/*
 * Runs a timer-driven synchronization of one tenant's user records between a directory reached
 * through LDAP or DirectoryEntry searches and a user database, in one or both directions as the
 * tenant configuration says. The constructor copies the configuration into fields, may register a
 * connection string in the executable's configuration, and builds the database and directory
 * accessors. Start arms a one-shot timer whose handler runs one pass and then rearms it. A
 * directory-to-database pass locks each configured server with a named mutex, reads its entries,
 * merges each with any matching database row and saves it, resolving managers and, in query mode,
 * running a company query per saved user. A database-to-directory pass pushes each filtered
 * database user to the directory, and Stop prevents rearming and raises OnTerminate with the last
 * processing date.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using Renlaza.DBSynchronization.Data.Access;
using Renlaza.DBSynchronization.Data.Objects;
using System.Threading;
using System.Reflection;
using System.Configuration;
using System.DirectoryServices.Protocols;
using System.DirectoryServices;

namespace Renlaza.DBSynchronization.Business.Rules
{
    public class Synchronization
    {

        /// <summary>
        /// Signature of OnTerminate: it receives the tenant id and the date text held in _lastDate,
        /// which each finished run sets with DateTime.ToString and SetLastDate can overwrite.
        /// </summary>
        public delegate void OnTerminateEventHandler(string tenantName, string processingDate);

        const int PageSize = 10000;
        public event OnTerminateEventHandler OnTerminate;

        private void Synchronization_OnTerminate(string tenantName, string date)
        {

        }
        public string TenantName
        {
            get { return _tenantName; }
        }

        string _tenantName;
        string _databaseName;
        string _defaultUserPath;
        string _defaultPassword;
        string _user;
        string _password;
        int _period;
        /// <summary>
        /// Local-time text of when the last finished run began; SetLastDate can replace it, and the
        /// next finished run replaces it again.
        /// </summary>
        string _lastDate;
        int _order;
        bool _modifyAD, _modifyDB;
        string _filterDB;


        /// <summary>
        /// Query and parameters are loaded by SyncDirectory when Company_Load is "Query";
        /// updateUserAD fills the parameter values from each saved user, so they have to be loaded
        /// before any user is processed.
        /// </summary>
        private Query _queryParametrized;
        private List<QueryParams> _paramsParametrized;
        DBUser _dataBase;
        ADUser _adUser;
        /// <summary>
        /// One-shot timer (AutoReset false) created by Start; StartSync rearms it itself at the end
        /// of each run.
        /// </summary>
        System.Timers.Timer _timer;
        readonly List<ConectionSerFilt> _servfilter;
        /// <summary>
        /// Loop flag for StartSync, reset at the beginning of each run.
        /// </summary>
        bool _stop;
        /// <summary>
        /// Set by Stop and cleared by Start, so a run that ends after Stop does not arm the timer
        /// again.
        /// </summary>
        bool _stopped;
        /// <summary>
        /// Decides which fields UpdateUser takes from the directory; a field type with no entry, or
        /// with an empty value, keeps the database value.
        /// </summary>
        List<MappingInfo> _mappings = new List<MappingInfo>();
        int _projectId { get; set; }
        int _profileId { get; set; }
        bool _defaultProject;
        string _port;
        bool _alternativeMethod;       
        int _idProjectDb = 0;
        int? _defaultCompany { get; set; }
        string _companyLoad { get; set; }
        TenantConfigSection _config;
        /// <summary>
        /// Emptied at the start of each SyncServers call.
        /// </summary>
        public List<UserInfo> _userList = new List<UserInfo>();

        /// <summary>
        /// Tenant id used to open a new DBUser for every user saved in updateUserAD.
        /// </summary>
        string dataBaseNameThread = null;
        /// <summary>
        /// Running count of entries handled on the alternative-method path; SyncDirectory resets it
        /// per server and it grows through Interlocked.Increment, so the trace numbering stays
        /// consistent if ExecuteListConfiguration runs on several threads.
        /// </summary>
        long AllRecords = 0;

        /// <summary>
        /// Adds a connection string named after the tenant id to the entry program's configuration
        /// file, saves the file and reloads the connectionStrings section so later lookups by that
        /// name see it. The SqlClient provider gets a server-and-database string; any other
        /// provider gets a data source string with no database part. The file path is the entry
        /// assembly's CodeBase with its first eight characters removed.
        /// </summary>
        private static void EnableConnectionDb(TenantConfigSection tenant, DataBaseConnectionInfo connectionDb)
        {
            Assembly objExeAssembly = Assembly.GetEntryAssembly();
            string _strPath = objExeAssembly.CodeBase;
            _strPath = _strPath.Substring(8);
            Configuration config = ConfigurationManager.OpenExeConfiguration(_strPath);

                ConnectionStringSettings connString;
                if (connectionDb.Provider == "System.Data.SqlClient")
                connString = new ConnectionStringSettings(tenant.Id ?? "",
                   "server=" + connectionDb.Server + "; database=" + connectionDb.Database + "; user id=" + connectionDb.UserName
                    + "; password=" + connectionDb.Password,
                   connectionDb.Provider ?? "");
                else
                connString = new ConnectionStringSettings(tenant.Id ?? "",
                  "data source=" + connectionDb.Server +
                  "; Persist Security Info=True; user id=" + connectionDb.UserName
                  + "; password=" + connectionDb.Password,
                  connectionDb.Provider ?? "");


                // Only when IndexOf returns a negative index is the entry added, the
                // dataConfiguration default database set and the file written; the refresh below
                // runs in either case.
                if (config.ConnectionStrings.ConnectionStrings.IndexOf(connString) < 0)
                {
                    config.ConnectionStrings.ConnectionStrings.Add(connString);

                    config.Sections["dataConfiguration"].ElementInformation.Properties["defaultDatabase"].Value = "RenlazaConn";
                    config.Save(ConfigurationSaveMode.Modified);
                }

                ConfigurationManager.RefreshSection("connectionStrings");
        }

        /// <summary>
        /// Copies the tenant settings into fields. _projectId is the first Projects item, or 0 when
        /// there is none; the remaining items are applied only through UpdateProjects. When
        /// connectionDb is given, the connection string is registered before DBUser is created with
        /// the same tenant id that names that string.
        /// </summary>
        public Synchronization(TenantConfigSection tenant, DataBaseConnectionInfo connectionDb = null)
        {
           
            _config = tenant;
            _mappings = ToMappings(tenant.Mappings);
            _tenantName = tenant.Id;
            _databaseName = tenant.DataBase;
                      
            _servfilter = ToServFilter(tenant.ServerFilter);
            _user = tenant.UserName;
            _password = tenant.Password;
            // Used as the timer interval in milliseconds, e.g. 300000 leaves five minutes between
            // the end of one run and the start of the next.
            _period = (int)tenant.Period; 
            _order = tenant.Order;
            _modifyAD = tenant.ModifyAD; 
            _modifyDB = tenant.ModifyDB;
            _defaultUserPath = tenant.DefaultUserPath;			
            _defaultPassword = tenant.DefaultPassword; 
            _filterDB = tenant.FilterDB;
            if (tenant.Projects.Items.Count > 0)
            {
                _projectId = Convert.ToInt32(tenant.Projects.Items[0].Value.ToString());
            }
            else
            {
                _projectId = 0;
            }
            _profileId = tenant.ProfileId;
            _defaultProject = tenant.IsDefaultProject;
            _port = tenant.Port;
            _alternativeMethod = tenant.AlternativeMethod;
            _defaultCompany = tenant.Default_Company;
            _companyLoad = tenant.Company_Load;
            _userList = new List<UserInfo>();

          if (connectionDb != null) EnableConnectionDb(tenant, connectionDb);

            _dataBase = new DBUser(tenant.Id);
            dataBaseNameThread = tenant.Id;
            _idProjectDb = tenant.IdProjectDb;

               // Used only by DatabaseToActiveDirectory; the directory-to-database path builds its
               // own ADUser instances from _config.
               _adUser = new ADUser(tenant.Id, tenant.LDAPAuthentication, ToServFilter(tenant.ServerFilter), tenant.Domain, tenant.PageSize, tenant.UserName, tenant.Password,tenant.DefaultUserPath,ToMappings(tenant.Mappings), tenant.Port, tenant.AlternativeMethod, tenant.SSL);
                // The empty handler keeps OnTerminate non-null, so Stop and StartSync can raise it
                // without a null check.
                this.OnTerminate += Synchronization_OnTerminate;              
        }

        /// <summary>
        /// Copies the configured server elements into a new list in configuration order, which is
        /// the order SyncServers visits them.
        /// </summary>
        private static List<ConectionSerFilt> ToServFilter(ServerElementCollection serverElementCollection)
        {
           List<ConectionSerFilt> result = new List<ConectionSerFilt>();
           foreach (ConectionSerFilt item in serverElementCollection.Items)
           {
               result.Add(item);

           }
           return result;
        }

        /// <summary>
        /// Copies the mappings in configuration order; GetMapping returns the first entry of a
        /// given type in this order.
        /// </summary>
        private static List<MappingInfo> ToMappings(MappingsElementCollection mappingsElementCollection)
        {
            List<MappingInfo> result = new List<MappingInfo>();
            foreach (MappingInfo item in mappingsElementCollection.Items)
            {
                result.Add(item);

            }
            return result;
        }
        
        /// <summary>
        /// Created on first use with source and log names from EventLogName, then reused for every
        /// entry this instance writes.
        /// </summary>
        protected EventLog ServiceEventLog
        {
            get
            {
                if (serviceEventLog == null)
                {
                    serviceEventLog = new EventLog();
                    serviceEventLog.Source = EventLogName.Source;
                    serviceEventLog.Log = EventLogName.Log;                    
                }
                return serviceEventLog;
            }
        }
        EventLog serviceEventLog;

        /// <summary>
        /// Builds a new timer on each call. With InitImmediate the first run starts after 1000 ms,
        /// otherwise after _period ms; StartSync later sets the interval to _period. Clearing
        /// _stopped lets a restarted instance rearm. Example: Start(true) with _period 60000 runs
        /// after about 1 s, then 60 s after each run finishes.
        /// </summary>
        public void Start(bool InitImmediate)
        {
            double period = InitImmediate ? 1000 : _period;
            _stopped = false;
            _timer = new System.Timers.Timer(period);
            _timer.Elapsed += new ElapsedEventHandler(StartSync);
            _timer.Enabled = true;
            _timer.AutoReset = false;
        }

        /// <summary>
        /// Raises OnTerminate with the date of the last finished run or the one given to
        /// SetLastDate. _timer is used directly, so Start has to be called first.
        /// </summary>
        public void Stop()
        {
            _stop = true;
            _stopped = true;
            _timer.Stop();
            //termine la aplicacion
            OnTerminate(_tenantName, _lastDate);
        }

        /// <summary>
        /// Timer handler for one pass. With ModifyAD and ModifyDB both set, both directions run,
        /// Order 1 doing directory to database first and any other Order doing database to
        /// directory first; only ModifyAD pushes database to directory; only ModifyDB pulls
        /// directory to database; neither runs no sync but still records the date and raises
        /// OnTerminate. Exceptions reaching here are only traced.
        /// </summary>
        private void StartSync(object source, ElapsedEventArgs e)
        {
            try
            {

                _stop = false;
                // The loop body runs exactly once, because _stop is set to true at its end. Stop()
                // during a run does not cut it short; it only keeps the timer from being armed
                // again.
                while (!_stop)
                {

                    // Taken before the work, so the reported date is when the run began.
                    DateTime DateProcess = DateTime.Now;

                    /* base de datos mas AD */
                    if (_modifyAD && _modifyDB)
                    {
                        /* ordenar por quien modificara  */
                        if (_order == 1)
                        {
                            // AD -> BD
                            ActiveDirectoryToDatabase();
                            //BD -> AD
                            DatabaseToActiveDirectory();
                        }
                        else
                        {
                            // BD -> AD
                            DatabaseToActiveDirectory();
                            // AD -> BD                               
                            ActiveDirectoryToDatabase();
                        }
                    }
                    else if (_modifyAD && !_modifyDB)
                    {
                        /* cuando dice es de un END POINT A un Endpoint*/
                        DatabaseToActiveDirectory();
                    }
                    else if (!_modifyAD && _modifyDB)
                    {
                        ActiveDirectoryToDatabase();
                    }
                    /***********************************************/
                    _lastDate = DateProcess.ToString();

                    /*termina el proceso de notificar el servicio de sincronizacion que ya termino */
                    OnTerminate(_tenantName, _lastDate);
                    _stop = true;
                }

            }
            catch (Exception ex)
            {
                TraceMessage("PROCESO DE SINCRONIZACION ABORTADO " + ex.Message);
            }
            finally
            {
                // This runs even when the sync throws, so a failed run still schedules the next
                // one a full _period later, unless the project was stopped meanwhile.
                if (!_stopped)
                {
                    _timer.Interval = _period;
                    _timer.Start();
                }
            }
        }
       
        /// <summary>
        /// Wraps SyncServers so that a failure is traced with its stack and the end trace is still
        /// written; nothing is rethrown to StartSync.
        /// </summary>
        private void ActiveDirectoryToDatabase()
        {           
            try
            {              

                try
                {
                    SyncServers();
                }
                catch (Exception ex)
                {                    
                    TraceMessage(ex.Message + "...." + ex.StackTrace);
                }


                TraceMessage("FIN DE SINCRONIZACION AD->DB");
            }
            catch (Exception ex)
            {
                TraceMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Second pass for users saved in updateUserAD whose manager was not in the database. Each
        /// one gets the default password, project and profile, its manager is looked up again
        /// through the shared _dataBase and stored as an ID or null, and the row is updated.
        /// Projects from the second configured item on are then attached; with three projects,
        /// indices 1 and 2 are added. A failure for one user goes to the event log and the loop
        /// continues.
        /// </summary>
        private void ActiveDirectoryToDatabaseUserNotBoss(List<UserInfo> ListUserNotBossDb)
        {
            TraceMessage(string.Format("Usuarios Encontrados Sin Jefe {0}", ListUserNotBossDb.Count));
            //Se le actualiza el jefe o la posición a los usuarios que se insertaron
            foreach (var item in ListUserNotBossDb)
            {
                try
                {
                    item.Password = _defaultPassword;
                    item.ProjectId = _projectId;
                    item.ProfileId = _profileId;
                    if (item.InmediateBossObject != null)
                    {
                        UserInfo dbBoss = this._dataBase.FindUser(item.InmediateBossObject);
                        if (dbBoss == null)
                            item.InmediateBossId = null;
                        else item.InmediateBossId = dbBoss.ID.ToString();
                    }
                    else
                        item.InmediateBossId = null;
                    _dataBase.Update(item);

                    if (_config.Projects.Items.Count > 1)
                    {
                        for (int i = 1; i <= _config.Projects.Items.Count - 1; i++)
                        {
                            _dataBase.UpdateProjects(item.ID, Convert.ToInt32(_config.Projects.Items[i].Value.ToString()));
                        }
                    }
                }
                catch (Exception ex)
                {
                    ServiceEventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Merges a directory user into the database row found for it and returns that same row
        /// object, because user and dbUser are one reference. For each field with a non-empty
        /// mapping the directory value wins; otherwise the row keeps its own value. Active,
        /// CompanyLoad and DefaultCompany always come from the directory item.
        /// </summary>
        private UserInfo UpdateUser(UserInfo dbUser, UserInfo item)
        {
            UserInfo user = dbUser;
            bool res = false;
            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Guid));
            // An unmapped Guid keeps the stored one unless that is null or empty, in which case
            // the directory Guid fills it.
            if (res) user.Guid = item.Guid;
            else
            {
                if (dbUser.Guid != string.Empty && dbUser.Guid != null)
                    user.Guid = dbUser.Guid;
                else
                    user.Guid = item.Guid;
            }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.UserName));
            if (res) { user.UserName = item.UserName; }
            else { user.UserName = dbUser.UserName; }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Name));
            if (res) { user.Name = item.Name; }
            else { user.Name = dbUser.Name; }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Department));
            if (res) { user.Department = item.Department; }
            else { user.Department = dbUser.Department; }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Phone1));
            if (res)
            {
                user.Phone1 = item.Phone1;
            }
            else
                user.Phone1 = dbUser.Phone1;

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Phone2));
            if (res)
            {
                user.Phone2 = item.Phone2;
            }
            else
                user.Phone2 = dbUser.Phone2;

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Phone3));
            if (res)
            {
                user.Phone3 = item.Phone3;
            }
            else
                user.Phone3 = dbUser.Phone3;

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Fax));
            if (res)
            {
                user.Fax = item.Fax;
            }
            else
                user.Fax = dbUser.Fax;

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Movil));
            if (res)
            {
                user.Movil = item.Movil;
            }
            else
                user.Movil = dbUser.Movil;

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Address));
            if (res) { user.Address = item.Address; }
            else { user.Address = dbUser.Address; }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Email));
            if (res) { user.Email = item.Email; }
            else { user.Email = dbUser.Email; }

            //no se hara un mapping para el activo o no
            user.Active = item.Active;

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Title));
            if (res) { user.Title = item.Title; }
            else { user.Title = dbUser.Title; }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Company));
            if (res) { user.Company = item.Company; }
            else { user.Company = dbUser.Company; }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Building));
            if (res) { user.Building = item.Building; }
            else { user.Building = dbUser.Building; }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.Country));
            if (res) { user.Country = item.Country; }
            else { user.Country = dbUser.Country; }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.City));
            if (res) { user.City = item.City; }
            else { user.City = dbUser.City; }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.InmediateBoss));
            if (res)
            {
                user.InmediateBossId = item.InmediateBossId;
            }
            else
            {
                user.InmediateBossId = dbUser.InmediateBossId;
            }

            res = !string.IsNullOrEmpty(GetMapping(RenlazaFieldType.NumberId));
            if (res)
            {
                user.NumberId = item.NumberId;
            }
            else
            {
                user.NumberId = dbUser.NumberId;
            }

            // The stored password wins when not blank, then the item's, then a single space; both
            // Password values must be non-null since Trim is called on them. Example: stored "  "
            // and item "x" give "x".
            if (!string.IsNullOrEmpty(dbUser.Password.Trim()))
            {
                user.Password = dbUser.Password;
            }
            else
                if (!string.IsNullOrEmpty(item.Password.Trim()))
                {
                    user.Password = item.Password;
                }
                else
                {
                    user.Password = " ";
                }

            // Domain prefers the directory value, then the stored one, and becomes "NONE" when
            // both are blank; Domain must be non-null on both objects.
            if (!string.IsNullOrEmpty(item.Domain.Trim()))
            {
                user.Domain = item.Domain;
            }
            else
                if (!string.IsNullOrEmpty(dbUser.Domain.Trim()))
                {
                    user.Domain = dbUser.Domain;
                }
                else
                {
                    user.Domain = "NONE";
                }
            user.CompanyLoad = item.CompanyLoad;
            user.DefaultCompany = item.DefaultCompany;
            return user;

        }

        /// <summary>
        /// Returns the Value of the first mapping whose Type matches, or an empty string when none
        /// does; callers read empty as unmapped.
        /// </summary>
        private string GetMapping(RenlazaFieldType type)
        {
            foreach (var item in _mappings)
            {
                if (type == item.Type)
                    return item.Value;
            }
            return "";
        }

        /// <summary>
        /// Loads the database users matching _filterDB and sends each to the directory through
        /// _adUser. A failing user is logged with its name, then again as an error entry, and the
        /// loop goes on.
        /// </summary>
        private void DatabaseToActiveDirectory()
        {
            TraceMessage("SINCRONIZACION BASE DE DATOS ---> ACTIVE DIRECTORY");

            List<UserInfo> dbUserList = _dataBase.ListUsers(_filterDB);

            for (int i = 0; i < dbUserList.Count; i++)
            {
                try
                {
                    _adUser.UpdateUser(dbUserList[i]);
                }
                catch (Exception ex)
                {
                    ServiceEventLog.WriteEntry(string.Format("Error al sincronizar el usuario '{0}' {1}", dbUserList[i].UserName, ex.Message));
                    ServiceEventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
                }
            }
            ServiceEventLog.WriteEntry("FIN SINCRONIZACION", EventLogEntryType.Information);
        }

        /// <summary>
        /// Builds a separate ADUser with the caller's domain, credentials, path and server filter
        /// but the tenant's LDAP, paging, mapping, port, method and SSL settings, and returns its
        /// GetObjects result; this instance's fields are left unchanged.
        /// </summary>
        public List<object> GetObjects(string domain, string user, string password, string defaultUserPath, List<ConectionSerFilt> ServerFilter)
        {
            return new ADUser(_tenantName, _config.LDAPAuthentication, ServerFilter, domain, _config.PageSize, user, password, defaultUserPath, _mappings, _port, _alternativeMethod, _config.SSL).GetObjects(ServerFilter);
        }

        /// <summary>
        /// Prefixes every trace line with the current time and the tenant id.
        /// </summary>
        private void TraceMessage(string msg)
        {
            Trace.WriteLine(string.Format("{0} RENLAZA SYNC {1} {2}", DateTime.Now, _tenantName, msg));
        }
        /// <summary>
        /// Replaces _lastDate, so the next Stop reports this value unless a run finishes first and
        /// overwrites it.
        /// </summary>
        public void SetLastDate(string lastDate)
        {
            ServiceEventLog.WriteEntry(string.Format("RENLAZA SYNC '{0}' Reajustando fecha {1}", _tenantName, lastDate), EventLogEntryType.Information);
            System.Diagnostics.Trace.WriteLine(string.Format("RENLAZA SYNC '{0}' Reajustando fecha {1}", _tenantName, lastDate));
            _lastDate = lastDate;
        }

        /// <summary>
        /// Visits the configured servers in order. Each server is guarded by a named mutex built
        /// from its connectionId; named mutexes are shared by all processes on the machine, so no
        /// two instances can sync the same connection at once. WaitOne(0) does not wait: a busy
        /// server is skipped for this run with a warning.
        /// </summary>
        public long SyncServers()
        {

            _userList.Clear();
            
            long Usercount = 0;
            foreach (var item in _servfilter)
            {
                //se le va a poner un nombre unico al mutex
                Mutex mut = new Mutex(false, string.Format("SyncMutex{0}", item.connectionId));
                // Records whether WaitOne succeeded, so ReleaseMutex in finally runs only then,
                // since releasing a mutex the thread does not own throws; Dispose runs in every
                // case.
                bool owned = false;
                try
                {
                    if (!mut.WaitOne(0,false))
                    {
                        ServiceEventLog.WriteEntry(String.Format("A synchronization is in process {0}", item.name), EventLogEntryType.Warning);
                        TraceMessage(String.Format("A synchronization is in process {0}", item.name));
                    }
                    else
                    {
                        //se sincroniza el item actual                        
                        owned = true;
                        SyncDirectory(item);
                    }

                }
                finally
                {
                    //Siempre se libera el Mutex
                    if (owned) mut.ReleaseMutex();
                    if (mut != null) mut.Dispose();
                }
            }
            return Usercount;
        }

        /// <summary>
        /// Processes one server. In query mode the company query and parameters for _idProjectDb
        /// are loaded first, since updateUserAD reads them. With the alternative method each
        /// SearchResponse page goes to ExecuteListConfiguration in turn after AllRecords is reset;
        /// otherwise each DirectoryEntry result is read, its manager looked up on the same server,
        /// and the user saved through updateUserAD. Entries without a user name are skipped on both
        /// paths.
        /// </summary>
        private void SyncDirectory(ConectionSerFilt server)
        {
            var companySync = new Renlaza.DBSynchronization.Business.Rules.CompanySync();

            if (_companyLoad == "Query")
            {
                _queryParametrized = companySync.GetQueryParametrized(_idProjectDb);
                _paramsParametrized = companySync.GetQueryParamsParametrized(_queryParametrized.Id);
            }

            ServiceEventLog.WriteEntry(string.Format("Started synchronization {0}", server.name), EventLogEntryType.Information);
            TraceMessage(string.Format("INCIO SINCRONIZACION {0}", server.name));
            // Reloads connectionStrings before this server's database work, so a string added or
            // changed in the configuration file is picked up.
            ConfigurationManager.RefreshSection("connectionStrings");

            ADUser adUser = new ADUser(_config.Id,_config.LDAPAuthentication, ToServFilter(_config.ServerFilter), _config.Domain, _config.PageSize, _config.UserName, _config.Password, _config.DefaultUserPath, ToMappings(_config.Mappings), _config.Port, _config.AlternativeMethod, _config.SSL);
            if (_alternativeMethod)
            {
                List<SearchResponse> searchResultCollections = adUser.ConnectionAlternativeMethod(server);

                int con = 0;
                AllRecords = 0;
                foreach (SearchResponse result in searchResultCollections)
                {
                    con++;
                    ServiceEventLog.WriteEntry(string.Format("Sync list {0}", con), EventLogEntryType.Information);
                    TraceMessage(string.Format("Sincronizando lista {0}", con));
                    ExecuteListConfiguration(result, server);
                }
            }
            else
            {
                var res = adUser.ConnectionDirectoryEntry(server);

                UserInfo user = null;
                DirectoryEntry usuarioDirectoryEntry = null; //CAMPO USUARIO                             
                DirectoryEntry usuarioDirectoryEntryJefe = null; //CAMPO JEFE
                
                foreach (SearchResult result in res)
                {
                    // Reset for every result so a manager found for the previous entry is not
                    // carried over.
                    usuarioDirectoryEntryJefe = null;                    
                    usuarioDirectoryEntry = result.GetDirectoryEntry();
                    user = adUser.FillUserInfo(usuarioDirectoryEntry);
                    
                    // The manager is looked up only when the entry names one; if it cannot be
                    // found, InmediateBossObject stays null and the user is saved without manager.
                    if (!string.IsNullOrEmpty(user.InmediateBoss))
                    {                      
                       usuarioDirectoryEntryJefe = adUser.getInmediateBoss(user.InmediateBoss, server.name);
                    }
                    if (usuarioDirectoryEntryJefe != null)
                    {
                        user.InmediateBossObject = adUser.FillUserInfo(usuarioDirectoryEntryJefe);
                    }
                    else
                    {
                        user.InmediateBossObject = null;
                    }
                    if (user.UserName != null && user.UserName.Length > 0)
                    {
                       ServiceEventLog.WriteEntry(string.Format("CONSULTANDO: {0}", usuarioDirectoryEntry.Path), EventLogEntryType.Information);
                       TraceMessage(string.Format("CONSULTANDO: {0}", usuarioDirectoryEntry.Path));                        
                       updateUserAD(user);
                    }                    
                }
                res.Dispose();
            }
            ServiceEventLog.WriteEntry(string.Format("FIN SINCRONIZACION {0}", server.name), EventLogEntryType.Information);
            TraceMessage(string.Format("FIN SINCRONIZACION {0}", server.name));
        }

        /// <summary>
        /// Saves every entry of one LDAP search page. A new ADUser is built per entry, the entry is
        /// read with the alternative-method reader, its manager looked up on the given server, and
        /// the user passed to updateUserAD when it has a user name. An exception for one entry is
        /// written to the event log and the next entry is processed. The argument must be a
        /// SearchResponse, or the cast throws before any entry is read.
        /// </summary>
        public void ExecuteListConfiguration(object searchResultEntryCollection, ConectionSerFilt server)
        {
            foreach (SearchResultEntry result in ((SearchResponse)searchResultEntryCollection).Entries)
            {
                try
                {
                    //se crea el ADUser para cada Thread
                    var adUser = new ADUser(_config.Id, _config.LDAPAuthentication, ToServFilter(_config.ServerFilter), _config.Domain, _config.PageSize, _config.UserName, _config.Password, _config.DefaultUserPath, ToMappings(_config.Mappings), _config.Port, _config.AlternativeMethod, _config.SSL);

                    TraceMessage(string.Format("[{0}] Registro número {1}", Thread.CurrentThread.ManagedThreadId, Interlocked.Increment(ref AllRecords)));
                    SearchResultEntry entryBossResult = null;
                    //Si el query fue correcto
                    UserInfo user = adUser.FillUserInfoAlternativeMethod(result);
                    if (!string.IsNullOrEmpty(user.InmediateBoss))
                    {
                        //Busqueda exacta con el  query.
                        entryBossResult = adUser.getInmediateBossAlternativeMethod(user.InmediateBoss, server.name);
                    }
                    if (entryBossResult != null)
                    {
                        user.InmediateBossObject = adUser.FillUserInfoAlternativeMethod(entryBossResult);
                    }
                    else
                    {
                        user.InmediateBossObject = null;
                    }
                    if (user.UserName != null && user.UserName.Length > 0)
                    {
                        // The trace label is the first "ou" value when the entry has that
                        // attribute, otherwise the user name.
                        if (result.Attributes["ou"] != null)
                        {
                            TraceMessage(string.Format("CONSULTANDO: {0}", result.Attributes["ou"][0]));
                            TraceMessage(string.Format("thread {0}", Thread.CurrentThread.ManagedThreadId)); 
                        }
                        else
                        {
                            TraceMessage(string.Format("CONSULTANDO: {0}", user.UserName));
                            TraceMessage(string.Format("thread {0}", Thread.CurrentThread.ManagedThreadId));
                        }                        
                        updateUserAD(user);                        
                    }
                }
                catch (Exception ExceptionResult)
                {
                    ServiceEventLog.WriteEntry(ExceptionResult.ToString(), EventLogEntryType.Error);
                }
            }
        }
 
        /// <summary>
        /// Saves one directory user to the database. The user gets the configured default company
        /// and company load, its user name gets "@" and its domain unless the tenant is the default
        /// project, and an empty Guid falls back to that name; e.g. "user1" in domain "corp"
        /// becomes "user1@corp". A row found by FindUser is merged through UpdateUser and updated,
        /// otherwise the item is saved as new. A failure is written to the event log, after which
        /// queued users without manager still get their retry.
        /// </summary>
        private void updateUserAD(UserInfo item)
        {
            List<UserInfo> ListUserNotBossDb = new List<UserInfo>();
            // Used only to check whether the saved user is inactive.
            Renlaza.Common.Business.Rules.Routing routing = new  Renlaza.Common.Business.Rules.Routing(this._dataBase.TenantName);
            // A new DBUser per call, opened with the tenant id, serves every lookup and save here,
            // while the manager retry uses the shared _dataBase.
            var dbUser = new DBUser(dataBaseNameThread);
            if (item != null)
                {
                    /*Se asigna el Id de la Compañia por defecto*/
                    item.DefaultCompany = _defaultCompany;
                    item.CompanyLoad = _companyLoad;
                    try
                    {
                        // Cleared so a user that FindUser does not find counts as new; the project
                        // loop below relies on ID staying 0 for new users.
                        item.ID = 0;
                        int resUpdate = 0;
                        if (!_defaultProject)
                            item.UserName = item.UserName + "@" + item.Domain;

                        if (string.IsNullOrEmpty(item.Guid))
                            item.Guid = item.UserName;

                        UserInfo itemAux = dbUser.FindUser(item);

                        if ((itemAux != null) && (itemAux.ID > 0))
                            item.ID = itemAux.ID;

                        // The manager is resolved only when an InmediateBoss mapping is
                        // configured. If the manager is not yet in the database, the user is saved
                        // without one and, when it is new, queued to be retried after the save.
                        if ((item.InmediateBossObject != null) && (this.GetMapping(RenlazaFieldType.InmediateBoss) != ""))
                        {
                            UserInfo dbBoss = dbUser.FindUser(item.InmediateBossObject);
                            if (dbBoss == null)
                            {
                                TraceMessage("El usuario No tiene jefe Inmediato Registrado en la Base de Datos!!");
                                if (itemAux == null) ListUserNotBossDb.Add(item);
                                item.InmediateBossId = null;
                            }
                            else item.InmediateBossId = dbBoss.ID.ToString();
                        }

                        // The merge runs before the defaults below are applied, so an existing row
                        // keeps its merged password, project and profile, and only a new user
                        // receives _defaultPassword, _projectId and _profileId.
                        if (itemAux != null) itemAux = UpdateUser(itemAux, item);

                        #region Update User
                        item.Password = _defaultPassword;
                        item.ProjectId = _projectId;
                        item.ProfileId = _profileId;

                        if (itemAux != null)
                            {
                                if (string.IsNullOrEmpty(itemAux.Guid))
                                    itemAux.Guid = itemAux.UserName;

                                resUpdate = dbUser.Update(itemAux);

                                // Inactive state is only traced; the update above has already run
                                // with Active taken from the directory.
                                if (routing.IsUserInactive(itemAux.ID))
                                    TraceMessage("El usuario esta Inactivo, no se puede Actulizar el Estado!!");
                            }
                        else resUpdate = dbUser.Update(item);
                    

                       
                        /* Actualiza proyecto para todos los usuarios */
                        if (item.ID == 0 && _config.Projects.Items.Count > 0)
                        {
                            // Reached only for new users, whose ID is still 0; attaches every
                            // configured project, the first included, to the ID returned by
                            // Update.
                            for (int i = 0; i <= _config.Projects.Items.Count - 1; i++)
                            {
                                dbUser.UpdateProjects(resUpdate, Convert.ToInt32(_config.Projects.Items[i].Value.ToString()));
                            }
                        }
                        // The retry of a user without manager updates the row just saved.
                        item.ID = resUpdate;
                        #endregion

                        #region Insert User Quote
                        // Runs only in query mode after a save returned a positive ID. The shared
                        // parameter objects are overwritten in place: DEPARTMENT, BUILDING,
                        // ADDRESS, COUNTRY and CITY take this user's values, any other source
                        // field keeps the value it already holds, and the query then runs for the
                        // saved ID.
                        if ((resUpdate > 0) && (item.CompanyLoad == "Query"))
                        {
                            List<QueryParams> listParametrosCliente = new List<QueryParams>();
                            CompanySync companySync = new CompanySync();
                            /* Reemplazamos los mappings por defecto para que puedan ser sincronizados en la base de datos */
                            foreach (QueryParams parametros in _paramsParametrized)
                            {
                                switch (parametros.Source_Field)
                                {
                                    case "DEPARTMENT": parametros.Value = item.Department;
                                        break;
                                    case "BUILDING": parametros.Value = item.Building;
                                        break;
                                    case "ADDRESS": parametros.Value = item.Address;
                                        break;
                                    case "COUNTRY": parametros.Value = item.Country;
                                        break;
                                    case "CITY": parametros.Value = item.City;
                                        break;
                                }
                                listParametrosCliente.Add(parametros);
                            }
                            companySync.ExecuteQuery(listParametrosCliente, resUpdate, _queryParametrized);
                        }
                        #endregion

                    }
                    catch (Exception ex)
                    {
                        // Failures here are written with the Information entry type.
                        ServiceEventLog.WriteEntry(ex.ToString(), EventLogEntryType.Information); 
                    }
                    /* proceso de insertar los usuarios que no tiene jefes */
                    ActiveDirectoryToDatabaseUserNotBoss(ListUserNotBossDb);
                    ListUserNotBossDb.Clear();
                }
        }
    }
}
