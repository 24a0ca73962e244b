/*
 * Installs the service to run under LocalSystem with automatic start, and clears what it leaves
 * behind on uninstall. After uninstall it first deletes every .date file in the assembly's folder;
 * the base call then raises AfterUninstall, whose handler removes the event log named "Renlaza
 * LDAP Sync Service".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Configuration.Install;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ServiceProcess;

using Renlaza.DBSynchronization.Business.Rules;
using Renlaza.DBSynchronization.Data.Objects;


namespace Renlaza.DBSynchronization.Service
{
    [RunInstaller(true)]
    public class ProjectInstaller : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;
        private System.ServiceProcess.ServiceProcessInstaller serviceProcessInstaller1;
        private System.ServiceProcess.ServiceInstaller serviceInstaller1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// With the LocalSystem account, no user name or password is needed. The AfterUninstall
        /// handler wired here runs when OnAfterUninstall calls the base method.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new System.ServiceProcess.ServiceProcessInstaller();
            this.serviceInstaller1 = new System.ServiceProcess.ServiceInstaller();

            this.serviceProcessInstaller1.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;

            this.serviceInstaller1.Description = "Sincroniza el directorio activo de usuarios con arandadb";
            this.serviceInstaller1.DisplayName = "RENLAZA Active Directory Sync";
            this.serviceInstaller1.ServiceName = "RENLAZA Active Directory Sync";
            this.serviceInstaller1.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                                                                                                     this.serviceProcessInstaller1,
                                                                                                     this.serviceInstaller1});

            this.AfterUninstall += new InstallEventHandler(this.ProjectInstaller_AfterUninstall);
        }

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void OnAfterUninstall(IDictionary savedState)
        {
            FileInfo thisFile = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            FileInfo[] list = thisFile.Directory.GetFiles("*.date");

            // Each file is deleted in its own try, so one file that cannot be removed is ignored
            // and the rest are still deleted.
            for (int index = 0; index < list.Length; index++)
            {
                try
                {
                    File.Delete(list[index].FullName);
                }
                catch
                {
                }
            }

            // Raises AfterUninstall, so the event log is removed only after the .date files.
            base.OnAfterUninstall(savedState);
        }

        /// <summary>
        /// Deletes the log only when a source of that name is registered; any error is traced and
        /// uninstall goes on.
        /// </summary>
        private void ProjectInstaller_AfterUninstall(object sender, InstallEventArgs e)
        {
            try
            {
                string eventViewName = "Renlaza LDAP Sync Service";
                if (EventLog.SourceExists(eventViewName))
                {
                    EventLog.Delete(eventViewName);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }
    }
}
