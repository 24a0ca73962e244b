/*
 * Runs as a Windows service that keeps one synchronization job per enabled tenant. On start it
 * sets up trace listeners and reads every tenant from the project settings. For each enabled
 * tenant it builds a Synchronization from the tenant's database connection and the last-run date
 * kept in a .date file beside the executable, and holds the jobs in _list. Each job reports its
 * finish through OnTerminate, which rewrites that .date file. Deleting a .date file restarts the
 * matching tenant from an empty date, and writing a .config file stops every tenant and loads them
 * all again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceProcess;

using Renlaza.DBSynchronization.Business.Rules;
using Renlaza.DBSynchronization.Data.Objects;


namespace Renlaza.DBSynchronization.Service
{
    internal class DBSync : ServiceBase
    {
        #region [ Campos Privados ]
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Raises Deleted only for file-name changes of *.date files; its folder is set in
        /// LoadProjects on each load.
        /// </summary>
        private System.IO.FileSystemWatcher fileDatesSystemWatcher;
        /// <summary>
        /// Reacts to last-write changes of any *.config file in the same folder, which triggers a
        /// full reload.
        /// </summary>
        private System.IO.FileSystemWatcher fileConfigWatcher;
        /// <summary>
        /// Event-view listener, created only when the EventView setting is true and closed in
        /// OnStop.
        /// </summary>
        private RenlazaTraceListener listener;

        /// <summary>
        /// Jobs for enabled tenants that loaded without error; LoadProjects replaces it with a new
        /// list on each call.
        /// </summary>
        private List<Synchronization> _list;
        /// <summary>
        /// Held while a watcher reloads or restarts tenants, so one does not walk _list while the
        /// other replaces it.
        /// </summary>
        private readonly object _listLock = new object();
        /// <summary>
        /// Static, so shared by every instance; it marks a load in progress so Start does not run
        /// LoadProjects again until the current one ends.
        /// </summary>
        private static bool _onProcess;
        
        private Synchronization Sync;

        private System.Diagnostics.EventLog serviceEventLog;
        #endregion

        #region[ Constructors ]
        public DBSync()
        {
            InitializeComponent();
            // Registers the event source up front so entries written later through ServiceEventLog
            // have a source to use.
            CreateEventLog();
        }
        static DBSync()
        {
        }
        #endregion

        #region[ Metodos ]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.fileDatesSystemWatcher = new System.IO.FileSystemWatcher();

            this.fileConfigWatcher = new System.IO.FileSystemWatcher();
            ((System.ComponentModel.ISupportInitialize)(this.fileDatesSystemWatcher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileConfigWatcher)).BeginInit();

            this.fileDatesSystemWatcher.EnableRaisingEvents = true;
            this.fileDatesSystemWatcher.Filter = "*.date";
            this.fileDatesSystemWatcher.NotifyFilter = System.IO.NotifyFilters.FileName;
            this.fileDatesSystemWatcher.Deleted += new System.IO.FileSystemEventHandler(this.fileDatesSystemWatcher_Deleted);

            this.fileConfigWatcher.EnableRaisingEvents = true;
            this.fileConfigWatcher.Filter = "*.config";
            this.fileConfigWatcher.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            this.fileConfigWatcher.Changed += new System.IO.FileSystemEventHandler(this.fileConfigWatcher_Changed);

            this.ServiceName = "DBSync";
            ((System.ComponentModel.ISupportInitialize)(this.fileDatesSystemWatcher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileConfigWatcher)).EndInit();

        }
        /// <summary>
        /// Created on first use and reused afterwards, bound to the source and log named in
        /// EventLogName.
        /// </summary>
        protected System.Diagnostics.EventLog ServiceEventLog
        {
            get
            {
                if (this.serviceEventLog == null)
                {
                    serviceEventLog = new System.Diagnostics.EventLog();

                    serviceEventLog.Source = EventLogName.Source;
                    serviceEventLog.Log = EventLogName.Log;
                }
                return this.serviceEventLog;
            }
        }
        private void CreateEventLog()
        {
            // CreateEventSource throws if the source is already registered, hence the check.
            if (!System.Diagnostics.EventLog.SourceExists(EventLogName.Source))
            {
                System.Diagnostics.EventLog.CreateEventSource(EventLogName.Source, EventLogName.Log);
            }
        }
        protected override void OnStart(string[] args)
        {
            this.ConfigureListeners();
            this.Start();
        }
        private void ConfigureListeners()
        {
            // Clearing first leaves only the default listener and, optionally, the event-view one,
            // with no duplicates from an earlier start.
            Trace.Listeners.Clear();

            //Se agrega el log por defecto
            DefaultTraceListener defaultListener = new DefaultTraceListener();
            Trace.Listeners.Add(defaultListener);

            //SE ACTIVA EL LOG EN EL VISOR DE EVENTOS
            if (ConfigurationManager.AppSettings["EventView"].ToLower() == "true")
            {
                // If the listener cannot be built, the error is traced and the service goes on
                // with only the default listener.
                try
                {
                    listener = new RenlazaTraceListener("Renlaza LDAP Sync Service", System.Diagnostics.OverflowAction.OverwriteAsNeeded, 2, 1024);
                    Trace.Listeners.Add(listener);
                }
                catch (Exception e)
                {
                    Trace.WriteLine("NO SE PUDO CARGAR EL SISTEMA DE LOGS: " + e.Message);
                }
            }
        }
        public void Start()
        {
            try
            {
                // Skips loading while another load runs; the flag is cleared on success and in the
                // catch, so a failed load does not block the next Start.
                if (!_onProcess)
                {
                    _onProcess = true;

                    this.fileDatesSystemWatcher.EnableRaisingEvents = true;
                    this.fileConfigWatcher.EnableRaisingEvents = true;

                    LoadProjects();

                    _onProcess = false;
                }

            }
            catch (Exception ex)
            {
                _onProcess = false;
                Trace.WriteLine("RENLAZA SYNC " + ex.Message);
            }
        }
        private void LoadProjects()
        {
            // A new list is built on every call without stopping jobs in the old one, which is why
            // the config watcher calls StopProjects first.
            _list = new List<Synchronization>();

            string message = string.Empty;

            // The entry assembly's folder is where both watchers look and where the .date files
            // are kept.
            FileInfo thisFile = new FileInfo(System.Reflection.Assembly.GetEntryAssembly().Location);
            Project proAdmin = new Project();

            TenantSettings settings = proAdmin.GetAllProject();
            TenantConfigCollection tenants = settings.Items;

            message = string.Format("Renlaza ACTIVE DIRECTORY SYNCHRONIZER  Proyectos: {0}", settings.Items.Count);

            this.ServiceEventLog.WriteEntry(message, EventLogEntryType.Information);
            Trace.WriteLine(message);

            message = string.Format("PROYECTO PREDETERMINADO: {0}", (!string.IsNullOrEmpty(settings.DefaultProject) ? settings.DefaultProject : "Ninguno"));
            this.ServiceEventLog.WriteEntry(message, EventLogEntryType.Information);
            Trace.WriteLine(message);

            this.fileDatesSystemWatcher.Path = thisFile.DirectoryName;
            this.fileConfigWatcher.Path = thisFile.DirectoryName;

            // Disabled tenants get no job. The default project is passed InitImmediate true and
            // every other tenant false; what that flag does is up to Synchronization.Start.
            foreach (TenantConfigSection itemTenant in tenants)
            {
                if (itemTenant.Enable)
                {
                    if (itemTenant.IsDefaultProject)
                        ProjectProcess(itemTenant, true);
                    else
                        ProjectProcess(itemTenant, false);
                }
            }
        }
        /// <summary>
        /// Builds, wires and starts one tenant's job. Any failure, from reading the date to Start,
        /// is traced and the tenant is left out of _list, while LoadProjects goes on with the next
        /// tenant.
        /// </summary>
        protected void ProjectProcess(TenantConfigSection itemTenant, bool InitImmediate)
        {
            try
            {
                string lastDate = this.LoadProcessingDate(itemTenant.Id);

                Project proAdmin = new Project();

                ConnectionStringSettings databaseSection = proAdmin.GetConnectionString(itemTenant.IdProjectDb);

                DataBaseConnectionInfo provider = GetDataBaseConn(databaseSection);

                Synchronization proc = new Synchronization(itemTenant, provider);
                // The tenant goes on from the date of its last run, kept in its .date file.
                proc.SetLastDate(lastDate);
                // Hooked up before Start is called, so the handler is already in place for the
                // first run.
                proc.OnTerminate += new Synchronization.OnTerminateEventHandler(this.SaveProcessingDate);
                proc.Start(InitImmediate);

                Trace.WriteLine("RENLAZA SYNC CARGANDO '" + proc.TenantName + "'");
                // Reached only when every step above returned without error.
                _list.Add(proc);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("RENLAZA SYNC ERROR: " + ex.Message);
            }
        }
        private DataBaseConnectionInfo GetDataBaseConn(ConnectionStringSettings databaseSection)
        {
            return new DataBaseConnectionInfo(databaseSection.ConnectionString, databaseSection.ProviderName);
        }
        /// <summary>
        /// Returns the tenant's saved date as text, or an empty string when the file is missing or
        /// cannot be read.
        /// </summary>
        private string LoadProcessingDate(string tenantName)
        {
            string dateResult;
            StreamReader sr = null;

            DirectoryInfo thisFile = null;
            try
            {
                thisFile = new DirectoryInfo(System.Reflection.Assembly.GetEntryAssembly().Location);
                // DirectoryInfo is built on the executable's own path, so Parent is the folder
                // holding it: for <folder>\service.exe and tenant id "A" the file is
                // <folder>\A.date.
                string filePath = thisFile.Parent.FullName + "\\" + tenantName + ".date";
                if (File.Exists(filePath))
                {
                    sr = new StreamReader(filePath);
                    dateResult = sr.ReadToEnd();
                }
                else
                {
                    dateResult = "";
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("RENLAZA SYNC " + ex.Message);
                dateResult = "";
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
            return dateResult;
        }
        /// <summary>
        /// OnTerminate handler: overwrites the tenant's .date file with the given date, using the
        /// same path rule as LoadProcessingDate; errors are traced and not rethrown.
        /// </summary>
        private void SaveProcessingDate(string tenantName, string date)
        {
            StreamWriter sw = null;
            try
            {
                DirectoryInfo thisFile = new DirectoryInfo(System.Reflection.Assembly.GetEntryAssembly().Location);
                string filePath = thisFile.Parent.FullName + "\\" + tenantName + ".date";
                sw = new StreamWriter(filePath, false);
                sw.Write(date);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("RENLAZA SYNC " + ex.Message);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
            }
        }
        #endregion

        #region[ Eventos ]
        /// <summary>
        /// The watcher is switched off while the restart runs so it raises no further events
        /// meanwhile, and switched back on afterwards even after an error, since the catch does not
        /// rethrow.
        /// </summary>
        private void fileDatesSystemWatcher_Deleted(object sender, System.IO.FileSystemEventArgs e)
        {
            fileDatesSystemWatcher.EnableRaisingEvents = false;
            try
            {
                // "A.date" gives "A"; Replace removes every ".date" in the name, not only the
                // ending.
                string tenantName = e.Name.Replace(".date", "");

                Trace.WriteLine("RENLAZA SYNC RECARGANDO PROYECTO..." + tenantName);
                lock (_listLock)
                    RestartProject(tenantName);

            }
            catch (Exception ex)
            {
                Trace.WriteLine("RENLAZA SYNC " + ex.Message);
            }
            fileDatesSystemWatcher.EnableRaisingEvents = true;
        }
        /// <summary>
        /// Any write to a .config file unloads and reloads every tenant under the list lock, so a
        /// restart cannot walk _list while it is replaced.
        /// </summary>
        private void fileConfigWatcher_Changed(object sender, System.IO.FileSystemEventArgs e)
        {
            fileConfigWatcher.EnableRaisingEvents = false;
            try
            {
                Trace.WriteLine("RENLAZA SYNC DESCARGANDO PROYECTOS");
                lock (_listLock)
                {
                    // Must come before LoadProjects, which replaces _list without stopping the
                    // jobs in it.
                    StopProjects();
                    LoadProjects();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("RENLAZA SYNC ERROR " + ex.Message);
            }

            fileConfigWatcher.EnableRaisingEvents = true;
        }
        #endregion

        /// <summary>
        /// Stops each job in turn; a job whose Stop throws is logged with "...Error" and the loop
        /// moves on to the next.
        /// </summary>
        private void StopProjects()
        {
            string processMessage = "";
            foreach (Synchronization item in this._list)
            {
                try
                {
                    item.Stop();
                    processMessage = "...OK";
                }
                catch
                {
                    processMessage = "...Error";
                }
                Trace.WriteLine("RENLAZA SYNC DETENIENDO PROYECTO '" + item.TenantName + "'" + processMessage);
            }
        }
        /// <summary>
        /// Restarts every job whose TenantName equals name: stop it, clear its last date, then
        /// start it at once. "...OK" is set after Stop, so a failing Start still ends as
        /// "...Error".
        /// </summary>
        private void RestartProject(string name)
        {
            string processMessage = "";
            foreach (Synchronization item in this._list)
            {
                if (item.TenantName == name)
                {
                    try
                    {
                        item.Stop();
                        processMessage = "...OK";
                        item.SetLastDate("");
                        item.Start(true);
                    }
                    catch
                    {
                        processMessage = "...Error";
                    }
                    Trace.WriteLine("RENLAZA SYNC REINICIANDO PROYECTO '" + item.TenantName + "'" + processMessage);
                }
            }
        }
        /// <summary>
        /// Stops all jobs, clears the load flag so a later Start can load again, and closes the
        /// event-view listener if one was created.
        /// </summary>
        protected override void OnStop()
        {
            this.StopProjects();

            _onProcess = false;

            if (listener != null)
            {
                listener.Close();
                listener.Dispose();
            }
        }
    }
}
