/*
 * Main window of a configurator for synchronization projects. It loads the projects through the
 * Project business class into a list view and opens each one in its own document pane hosting a
 * TenantElementControl. Saving goes through SaveProjects, which first checks company query
 * settings on every open pane and copies each pane's tenant onto the matching list item's Tag. It
 * then validates every list item, writes each project and its child rows through
 * AddOrUpdateProjectToDB, and reloads everything with RefreshData. The ConfigElement held in each
 * ListViewItem.Tag is the shared state, and a null Tag marks a project named in the list but never
 * configured. Connection strings are also written to this tool's config file and to the service's
 * config file at ServicePath, and two buttons start and stop the service through a
 * ServiceController.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Configuration;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;


using Renlaza.DBSynchronization.Business.Rules;
using Renlaza.DBSynchronization.Configurator.Properties;
using Telerik.WinControls.Docking;
using Telerik.WinControls.UI;
using Renlaza.DBSynchronization.Data.Objects;
using System.Drawing;
using System.ComponentModel;
using Renlaza.DBSynchronization.Controls;



namespace Renlaza.DBSynchronization.Configurator
{
	public partial class FrmMain : Form
	{
		#region Properties
		
		/// <summary>
		/// Receives the id that Project.Add returns for each newly added project in SaveProjects;
		/// being static, it is shared by every FrmMain instance.
		/// </summary>
		public static int IdProjectGlobal { get; set; }
		/// <summary>
		/// Calls WinTools.GetServicePath on every access. The result is used as the executable path
		/// for OpenExeConfiguration and as the base path for the tenant .date files.
		/// </summary>
		private static string ServicePath
		{
			get
			{
				return WinTools.GetServicePath();
			}
		}

		#endregion
		
		#region Constructors
		public FrmMain()
		{
			InitializeComponent();

		}
				
		#endregion

		#region Events

		/// <summary>
		/// SaveProjects shows its own error messages, so only success is reported here; the empty
		/// catch swallows anything thrown outside SaveProjects' own handler.
		/// </summary>
		private void cmdSave_Click(object sender, EventArgs e)
		{
			try
			{
				if (SaveProjects())
				{
					MessageBox.Show(this,
						WinTools.GetMessage(MessageType.CONFIGURATION_SAVING_SUCCESS),
						Application.ProductName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
				
			}
			catch {}
		}
		
		/// <summary>
		/// Returns true only when every check passed, every project was written and the view was
		/// reloaded. Company query rows are deleted and rewritten during the first pass, before the
		/// list checks run, so those writes stay in place even when a later check returns false.
		/// </summary>
		private bool SaveProjects()
		{
			try
			{
				//Obtencion de configuracion actual.
				var config = ConfigurationManager.OpenExeConfiguration(ServicePath);
				// DefaultProject on this section object is set or cleared while the panes are
				// walked, and the list pass later requires the project it names to be enabled.
				var GeneralConfigData = (TenantSettings)config.GetSection("ADDBSettings");

				int defaultPaneCount = 0;
				int defaultItemCount = 0;
				string _strMensaje = string.Empty;

				//Para todos los tenants excepto project0.
				for (int i = 0; i < dockingManager.Documents.Count; i++)
				{
					DocumentPane pane = (DocumentPane)dockingManager.Documents[i];
					if (pane != documentPane)
					{
						// OpenProject puts the TenantElementControl as the only child of each
						// project pane, so Controls[0] gives the control whose Tenant holds that
						// pane's edits.
						TenantElementControl tenantctrl = ((TenantElementControl)pane.Controls[0]);
						ConfigElement tenant = tenantctrl.Tenant;

						CompanySync companySync = new CompanySync();
						int idQuery = 0;

						// Only projects already stored in the database (IdProjectDb > 0) go
						// through the company checks; a Default_Company of -1 means none was
						// chosen and stops the save.
						if (tenant.Details.IdProjectDb > 0)
						{
							if (tenant.Details.Default_Company == -1)
							{
								_strMensaje = WinTools.GetMessage(MessageType.CompanyRequired);
								MessageBox.Show(this, _strMensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return false;
							}

							//Si falta el Souce_Filed
							if (tenant.Details.Company_Load == "Query" && tenant.Params != null)
							{
								foreach (var queryParam in tenant.Params)
								{
									// Every parameter needs a Source_Field before the stored query
									// is replaced by this one.
									if (string.IsNullOrEmpty(queryParam.Source_Field))
									{
										_strMensaje = WinTools.GetMessage(MessageType.MsjRequiresValuesParams);
										MessageBox.Show(this, _strMensaje, "Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
										return false;
									}
								}
							}

							// The stored query is always deleted first, so for a Company_Load
							// other than "Query" the project ends with no query, and for "Query"
							// the one from the pane replaces it.
							companySync.DeleteQuery(tenant.Details.IdProjectDb);

							if (tenant.Details.Company_Load == "Query")
							{
								if (tenant.Query != null && !string.IsNullOrEmpty(tenant.Query.Sentence))
								{
									// AddQuery returns the new query id; parameters are stored and
									// executed only when that id is positive, so a return of 0
									// saves the query without parameters.
									idQuery = companySync.AddQuery(tenant.Query);
									if (idQuery > 0)   //Si hay Query y se guardo agregar los parametros y ejecutarlos
									{
										companySync.AddQueryParams(tenant.Params, idQuery);
										companySync.ExecuteParams(idQuery);
									}
								}
								else
								{
									_strMensaje = WinTools.GetMessage(MessageType.MsjRequiresQuery);
									MessageBox.Show(this, string.Format(_strMensaje, (tenant.Details.Id)), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
									return false;
								}
							}

						}

						// A tenant without Details stops the save and returns false without
						// showing any message.
						if (tenant.Details != null)
						{
							if (tenant.Details.IsDefaultProject)
							{
								GeneralConfigData.DefaultProject = tenant.Details.Id;
								// defaultPaneCount counts open panes marked default, and
								// defaultItemCount counts list items marked default. More than one in
								// either set stops the save with MAXDEFAULTPROJECT.
								defaultPaneCount++;
							}
							else
							{
								// A tenant that lost its default flag clears DefaultProject only
								// if it was the one named there; another project's default setting
								// is left alone.
								if (GeneralConfigData.DefaultProject == tenant.Details.Id)
									GeneralConfigData.DefaultProject = "";
							}

							// Copies the pane's tenant onto every list item whose text equals its
							// Id, so the later passes validate and save the edited object. This is
							// also how a new item with a null Tag gets its ConfigElement, once its
							// pane's tenant has Details with that name.
							for (int j = 0; j < lstProjects.Items.Count; j++)
							{
								if (lstProjects.Items[j].Text == tenant.Details.Id)
								{
									lstProjects.Items[j].Tag = tenant;
								}
							}
						}
						else
						{
							return false;
						}
					}
				}

				// Walks every list item, opened or not. A Tag still null at this point means the
				// item was never given a configuration through a pane, and the save stops with
				// WRONGPROJECT.
				for (int i = 0; i < lstProjects.Items.Count; i++)
				{
					//Validar proyectos que ya no estan en la lista.
					if (lstProjects.Items[i].Tag == null)
					{
						_strMensaje = WinTools.GetMessage(MessageType.WRONGPROJECT);
						MessageBox.Show(this, string.Format(_strMensaje, lstProjects.Items[i].Text), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

					var CurrentTenant = (ConfigElement)lstProjects.Items[i].Tag;
					// Only enabled projects need a Period of at least 180000. For example, an
					// enabled project with Period 120000 fails here, while the same project
					// disabled passes.
					if ((CurrentTenant.Details.Period <= 0) || (CurrentTenant.Details.Period < 180000))
					{
						if (CurrentTenant.Details.Enable)
						{
							_strMensaje = WinTools.GetMessage(MessageType.WRONGPERIOD);
							MessageBox.Show(this, string.Format(_strMensaje, CurrentTenant.Details.Id), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return false;
						}
					}

					// These checks read Length, so a null Domain, UserName or DefaultPassword
					// throws; the outer catch then shows the exception message and returns false.
					if (CurrentTenant.Details.Domain.Length <= 0)
					{
						_strMensaje = WinTools.GetMessage(MessageType.WRONGDOMAIN);
						MessageBox.Show(this, string.Format(_strMensaje, CurrentTenant.Details.Id), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;

					}
					if (CurrentTenant.Details.UserName.Length <= 0)
					{
						_strMensaje = WinTools.GetMessage(MessageType.WRONGUSERNAME);
						MessageBox.Show(this, string.Format(_strMensaje, CurrentTenant.Details.Id), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

					// At least one sync direction, AD or database, must be allowed.
					if (CurrentTenant.Details.ModifyAD == false && CurrentTenant.Details.ModifyDB == false)
					{
						_strMensaje = WinTools.GetMessage(MessageType.WRONGSYNCTYPE);
						MessageBox.Show(this, string.Format(_strMensaje, CurrentTenant.Details.Id), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

					if (CurrentTenant.Details.DefaultPassword.Length <= 0)
					{
						_strMensaje = WinTools.GetMessage(MessageType.WRONGDEFAULTPASSWORD);
						MessageBox.Show(this, string.Format(_strMensaje, CurrentTenant.Details.Id), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

					// The project named as default in the settings section must be enabled.
					if (CurrentTenant.Details.Id == GeneralConfigData.DefaultProject)
						if(!CurrentTenant.Details.Enable)
						{
							_strMensaje = WinTools.GetMessage(MessageType.WRONG_ENABLED_PROJECT);
							MessageBox.Show(this, string.Format(_strMensaje, CurrentTenant.Details.Id), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return false;
						}

					// defaultPaneCount is already final after the pane pass, so its check fails on
					// the first list item, whereas defaultItemCount is still growing and is
					// checked after the loop.
					if (CurrentTenant.Details.IsDefaultProject)
						defaultItemCount++;
					if (defaultPaneCount > 1)
					{
						_strMensaje = WinTools.GetMessage(MessageType.MAXDEFAULTPROJECT);
						MessageBox.Show(this,
										_strMensaje,
										Application.ProductName,
										MessageBoxButtons.OK,
										MessageBoxIcon.Warning);
						return false;
					}
					//Si la conexion no es valida, TERMINAR EJECUCION !!!
					if (CurrentTenant.Connection == null)
					{
						_strMensaje = WinTools.GetMessage(MessageType.WRONGDATABASE);
						MessageBox.Show(this, string.Format(_strMensaje, CurrentTenant.Details.Id), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}


					// condition starts true and only the SQLSERVER and ORACLE cases recompute it,
					// so any other engine type is reported as WRONGDATABASE. SQL Server needs a
					// user, a server and a database; Oracle needs only a user and a server.
					bool condition = true;
					switch (CurrentTenant.Connection.Type)
					{
						case BdEngineType.SQLSERVER:
							condition = CurrentTenant.Connection.UserName.Length == 0;
							condition = condition || CurrentTenant.Connection.Server.Length == 0;
							condition = condition || CurrentTenant.Connection.Database.Length == 0;
							break;

						case BdEngineType.ORACLE:
							condition = CurrentTenant.Connection.UserName.Length == 0;
							condition = condition || CurrentTenant.Connection.Server.Length == 0;
							break;
						case BdEngineType.OTHER:
							break;
						default:
							break;
					}
					if (condition)
					{
						_strMensaje = WinTools.GetMessage(MessageType.WRONGDATABASE);
						MessageBox.Show(this, string.Format(_strMensaje, CurrentTenant.Details.Id), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}


				}

				// With two list items flagged IsDefaultProject, defaultItemCount reaches 2 and the
				// save stops before anything is written.
				if (defaultItemCount > 1)
				{
					_strMensaje = WinTools.GetMessage(MessageType.MAXDEFAULTPROJECT);
					MessageBox.Show(this,
									_strMensaje,
									Application.ProductName,
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
					return false;
				}

				//Save Configuration !!!!
				for (int i = 0; i < lstProjects.Items.Count; i++)
				{
					ConfigElement element = (ConfigElement)lstProjects.Items[i].Tag;
					// configSection refers to element.Details, so IsEncrypt is set on the tenant's
					// own details.
					TenantConfigSection configSection = element.Details;
					configSection.IsEncrypt = true;

					//Save Connection

					if (configSection.IdProjectDb == 0)
					{
						Project objProject = new Renlaza.DBSynchronization.Business.Rules.Project();
						IdProjectGlobal = objProject.Add(configSection);
						AddOrUpdateProjectToDB(element, configSection, IdProjectGlobal);
					}
					else
					{
						Project objProject = new Renlaza.DBSynchronization.Business.Rules.Project();
						objProject.Update(configSection);
						AddOrUpdateProjectToDB(element, configSection, configSection.IdProjectDb);
					}

				}

				// Reloading closes the project panes and replaces every list item and Tag with
				// objects freshly read from the database.
				RefreshData();
				lblStatus.Text = WinTools.GetMessage(MessageType.CONFIGURATION_SAVING_SUCCESS);

			}
			catch (Exception ex)
			{
				// After an exception is shown the save counts as failed.
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			//Permitir Guardar
			return true;
		}

		/// <summary>
		/// Every child set of the project (authentication, connection string, server filters,
		/// project users) is deleted for IdProject and then inserted again, so the database ends up
		/// matching ConfigProject. Mappings are only added here, never deleted.
		/// </summary>
		private static void AddOrUpdateProjectToDB(ConfigElement ConfigDb, TenantConfigSection ConfigProject, int IdProject)
		{
			Project _objProject = new Project();

			AuthenticationTypes authentication = ConfigProject.LDAPAuthentication;
			// AuthenticationTypes is a flags enum, so a combined value prints as names joined by
			// ", ". For example, "Secure, Signing" splits into "Secure" and " Signing", which are
			// trimmed and upper-cased before they are matched against the catalog names; a name
			// not in the catalog is skipped.
			string[] strAuth = authentication.ToString().Split(new char[] { '|', ',' });
			List<InfoAuthentication> lstAuthentication = _objProject.GetInfoAuthentication();

			_objProject.DeleteAuthentication(IdProject);

			for (int x = 0; x < strAuth.Length; x++)
			{
				int IdConf = -1;

				var InfoAuth = lstAuthentication.Find(z => z.Name.Trim().ToUpper() == strAuth[x].Trim().ToUpper());


				if (InfoAuth != null)
				{
					IdConf = InfoAuth.Id;
					_objProject.SetAuthentication(IdConf, IdProject);
				}
			}

			//SET CONNECTION
			if (ConfigDb.Connection != null)
			{
				// The connection is stored under the project Id, both in the database and, through
				// AddConnectionString, in both config files.
				ConnectionStringSettings connectionStringData = new ConnectionStringSettings(ConfigProject.Id, ConfigDb.Connection.ToString(), ConfigDb.Connection.Provider);
				_objProject.DeleteConnectionString(IdProject);
				_objProject.SetConnectionString(connectionStringData, IdProject);
				AddConnectionString(ConfigDb);
			}
			
			//SET CONNECTION SERVER
			_objProject.DeleteConectionSerFilt(IdProject); // Elimina la conexion para un proyecto
			// Each server filter item is copied field by field into a new ConectionSerFilt row for
			// the project.
			for (int i = 0; i < ConfigProject.ServerFilter.Items.Count; i++)
			{
				var dbConection = new ConectionSerFilt();
				dbConection.filter = ConfigProject.ServerFilter.Items[i].filter;
				dbConection.name = ConfigProject.ServerFilter.Items[i].name;
				_objProject.SetConectionSerFilt(dbConection, IdProject);
			}


			//SET PROJECT-USERS
			_objProject.DeleteProjectsUsers(IdProject);
			// Each project-user value is parsed with int.Parse; a non-numeric value throws
			// FormatException, which reaches the catch in SaveProjects and ends the save.
			for (int i = 0; i < ConfigProject.Projects.Count; i++)
			{
				_objProject.SetAsProjectsForNewUsers(int.Parse(ConfigProject.Projects.Items[i].Value), IdProject);
			}

            //SET MAPPINGS
            List<MappingsInfo> lstMappingsType = _objProject.GetInfoMappings();

            for (int x = 0; x < ConfigProject.Mappings.Items.Count; x++)
            {
                int IdMappingType = -1;

                // Mapping types are matched by value: the catalog name, trimmed and
                // case-insensitive, is read as a RenlazaFieldType, whose aliases share one value.
                // Mappings with no matching catalog type are not stored.
                var InfoMap = lstMappingsType.Find(z => Enum.TryParse(z.Name.Trim(), true, out RenlazaFieldType catalogType) && catalogType == ConfigProject.Mappings.Items[x].Type);


                if (InfoMap != null)
                {
                    IdMappingType = InfoMap.Id;

                    _objProject.SetMappings(IdMappingType, ConfigProject.Mappings.Items[x].Value, IdProject);
                }
            }

		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void cmdStartService_Click(object sender, EventArgs e)
		{
			try
			{
				serviceController.Start();
				// The UI thread waits at most 30 seconds for Running (a service that fails on start
				// never gets there); the same applies to Stopped below. A timeout shows its message.
				serviceController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
				// Re-reads the status so the picture and the enabled button match the service's
				// new state.
				LoadServiceStatus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		private void cmdStopService_Click(object sender, EventArgs e)
		{
			try
			{
				serviceController.Stop();
				serviceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
				LoadServiceStatus();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Load handler for the form; the first data load happens here.
		/// </summary>
		private void FrmSettings_Load(object sender, EventArgs e)
		{
			RefreshData();
		}

		/// <summary>
		/// Closing the project panes before LoadTenants keeps panes and list items from holding
		/// different ConfigElement objects after the reload. Any failure is written to the trace
		/// and shown to the user.
		/// </summary>
		private void RefreshData()
		{
			try
			{
				//Cerrar documentos.
				dockingManager.CloseAllDocuments(documentPane);

				//Actualiza el estado del servicio.
				LoadServiceStatus();

				//Recargar Tenants.
				LoadTenants();

			}
			catch (Exception ex)
			{
				Trace.WriteLine("RENLAZA SYNC " + ex.Message);

				MessageBox.Show(this, ex.Message, "ERROR", MessageBoxButtons.OK,
							MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Blanks the LastSync app setting in the service's config. The key must already exist
		/// there, otherwise the lookup gives null, the assignment throws, and its message is shown.
		/// </summary>
		private void cmdResetDate_Click(object sender, EventArgs e)
		{
			try
			{
				Configuration configuration = ConfigurationManager.OpenExeConfiguration(ServicePath);
				configuration.AppSettings.Settings["LastSync"].Value = "";
				configuration.Save(ConfigurationSaveMode.Modified);

				MessageBox.Show(this,
					WinTools.GetMessage(MessageType.CONFIGURATION_RESTART_DATE),
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void lstProjects_DoubleClick(object sender, EventArgs e)
		{
			OpenProject();
		}

		/// <summary>
		/// Acts on the first selected item only. A configured item gets one pane per project Id,
		/// and an existing pane is activated instead of a new one being opened. An item with a null
		/// Tag gets a new pane whose Tag stays null, and FindDocument skips such panes, so they are
		/// not looked up for reuse.
		/// </summary>
		private void OpenProject()
		{
			string strProject;

			if (lstProjects.SelectedItems.Count > 0)
			{
				//Cargar nuevo documento con la configuracion.

				ConfigElement tenant = (ConfigElement)lstProjects.SelectedItems[0].Tag;

				if (tenant != null)
				{
					strProject = tenant.Details.Id;

					//Verificar si ya esta abierto.
					int docIndex = FindDocument(strProject);
					if (docIndex == -1)
					{
						// Writes the project's connection string into both config files before the
						// pane opens; the tenant's Connection must not be null here.
						AddConnectionString(tenant);

						TenantElementControl newDoc = new TenantElementControl();
						newDoc.OnResetDateTenant += newDoc_OnResetDateTenant;
						newDoc.Tenant = tenant;

						var doc = new DocumentPane();
						doc.CloseButtonVisible = true;
						// The pane's Tag holds the tenant so that FindDocument can match the pane
						// by Details.Id.
						doc.Controls.Add(newDoc); doc.Text = tenant.Details.Id; doc.Tag = tenant;
						newDoc.Dock = DockStyle.Fill;


						dockingManager.Controls.Add(doc);
						doc.Activated += new EventHandler(documentPane_Activated);
						doc.Closing += new CancelEventHandler(documentPane_Closing);

						(dockingManager.PrimarySite as DockSite).SetDocument(doc);
						doc.Activate();
					}
					else
						dockingManager.Documents[docIndex].Activate();
				}
				else
				{
					TenantElementControl newDoc = new TenantElementControl();
					// The control gets only the name. SaveProjects later copies its Tenant onto
					// the list item whose text equals that Tenant's Details.Id.
					newDoc.SetProjectName(lstProjects.SelectedItems[0].Text);

					var doc = new DocumentPane();
					doc.CloseButtonVisible = true;
					doc.Controls.Add(newDoc); doc.Text = lstProjects.SelectedItems[0].Text; doc.Tag = null;
					newDoc.Dock = DockStyle.Fill;
                   
                    

					dockingManager.Controls.Add(doc);
					doc.Activated += new EventHandler(documentPane_Activated);
					doc.Activate();
					(dockingManager.PrimarySite as DockSite).SetDocument(doc);
				}
			}
		}

		/// <summary>
		/// Writes the project's connection string, named after the project Id, into both this
		/// tool's config and the service's config. It also sets dataConfiguration's defaultDatabase
		/// to "RenlazaConn", so that section must exist in both files.
		/// </summary>
		private static void AddConnectionString(ConfigElement element)
		{
			Configuration configuratorConfig = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
			Configuration serviceConfig = ConfigurationManager.OpenExeConfiguration(ServicePath);
			ConnectionStringSettings dbconn;

			// A SqlClient provider gets a server/database form; every other provider gets a data
			// source form with no database. For example, Server "srv", Database "db" and UserName
			// "u" give "server=srv; database=db; user id=u; password=" followed by the stored
			// password.
			if (element.Connection.Provider == "System.Data.SqlClient")
			{
				dbconn = new ConnectionStringSettings(element.Details.Id ?? "",
					"server=" + element.Connection.Server + "; database=" + element.Connection.Database + "; user id=" + element.Connection.UserName + "; password=" + element.Connection.Password,
					element.Connection.Provider ?? "");

			}
			else
			{
				dbconn = new ConnectionStringSettings(element.Details.Id ?? "",
					"data source=" + element.Connection.Server + "; Persist Security Info=True; user id=" + element.Connection.UserName + "; password=" + element.Connection.Password,
					element.Connection.Provider ?? "");

			}

			// An entry of that name is looked up by name: when absent it is added, otherwise it is
			// removed and added again with the current value.
			if (configuratorConfig.ConnectionStrings.ConnectionStrings[dbconn.Name] == null)
			{
				configuratorConfig.ConnectionStrings.ConnectionStrings.Add(dbconn);
				configuratorConfig.Sections["dataConfiguration"].ElementInformation.Properties["defaultDatabase"].Value = "RenlazaConn";
				configuratorConfig.Save(ConfigurationSaveMode.Modified);

			}
			else
			{
				// Details.Id ?? "" is the same name dbconn carries, so the old entry is removed
				// before the new one is added.
				configuratorConfig.ConnectionStrings.ConnectionStrings.Remove(element.Details.Id ?? "");
				configuratorConfig.ConnectionStrings.ConnectionStrings.Add(dbconn);
				configuratorConfig.Sections["dataConfiguration"].ElementInformation.Properties["defaultDatabase"].Value = "RenlazaConn";
				configuratorConfig.Save(ConfigurationSaveMode.Modified);
			}

			if (serviceConfig.ConnectionStrings.ConnectionStrings[dbconn.Name] == null)
			{
				serviceConfig.ConnectionStrings.ConnectionStrings.Add(dbconn);
				serviceConfig.Sections["dataConfiguration"].ElementInformation.Properties["defaultDatabase"].Value = "RenlazaConn";
				serviceConfig.Save(ConfigurationSaveMode.Modified);

			}
			else
			{
				serviceConfig.ConnectionStrings.ConnectionStrings.Remove(element.Details.Id ?? "");
				serviceConfig.ConnectionStrings.ConnectionStrings.Add(dbconn);
				serviceConfig.Sections["dataConfiguration"].ElementInformation.Properties["defaultDatabase"].Value = "RenlazaConn";
				serviceConfig.Save(ConfigurationSaveMode.Modified);
			}

			// Makes ConfigurationManager in this process re-read the saved connection strings
			// instead of serving cached values.
			ConfigurationManager.RefreshSection("connectionStrings");
		}

		/// <summary>
		/// Handles closing for the list pane and for configured project panes. Only the list pane
		/// is protected, and only while it is the sole document.
		/// </summary>
		private void documentPane_Closing(object sender, CancelEventArgs e)
		{
			DocumentPane pane = (DocumentPane)sender;
			if (pane.Name == "documentPane")
			{
				//No Cerrar si solo hay uno.
				if (dockingManager.Documents.Count == 1)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Deletes the tenant's .date file next to ServicePath; when no such file exists, nothing
		/// is shown. For example, with ServicePath C:\Svc\Sync.exe and tenant A, the file is
		/// C:\Svc\A.date.
		/// </summary>
		private void newDoc_OnResetDateTenant(string tenantName)
		{
			DirectoryInfo parent = new DirectoryInfo(ServicePath);
			string filename = parent.Parent.FullName + "\\" + tenantName + ".date";

			if (File.Exists(filename))
			{
				File.Delete(filename);

				string strMessage = WinTools.GetMessage(MessageType.RESETDATE);

				MessageBox.Show(strMessage);
			}
		}

		/// <summary>
		/// The tab close button is hidden while the list pane is active and shown for project
		/// panes.
		/// </summary>
		private void documentPane_Activated(object sender, EventArgs e)
		{
			DocumentPane pane = (DocumentPane)sender;

			if (pane.Name == "documentPane")
			{
				dockingManager.TdiCloseButtonVisible = false;
			}
			else
			{
				dockingManager.TdiCloseButtonVisible = true;
			}
		}

		private void cmdCreateProject_Click(object sender, EventArgs e)
		{
			AddProject();
		}

		/// <summary>
		/// The new item carries a null Tag and is not stored anywhere until a pane is opened for it
		/// and a save succeeds. An empty name, or one matching an existing item with case ignored,
		/// is rejected with PROJECTBADNAME.
		/// </summary>
		private void AddProject()
		{
			FrmTenantName objForm = new FrmTenantName();
			objForm.ShowDialog(this);

			if (objForm.DialogResult == DialogResult.OK)
			{
				if (!ExistProjectName(objForm.ProjectName)
					&& (objForm.ProjectName.Length > 0))
				{
					ListViewItem item = new ListViewItem();
					item.ImageIndex = 0;
					item.Text = objForm.ProjectName;
					item.Tag = null;

					lstProjects.Items.Add(item);

					lstProjects.SelectedItems.Clear();
					lstProjects.SelectedIndices.Add(lstProjects.Items.Count - 1);

					// With project panes open, the list pane is brought forward so the new,
					// selected item is visible.
					if (dockingManager.Documents.Count > 1)
					{
						dockingManager.SetDocument(documentPane);
					}

					lstProjects.Focus();
				}
				else
				{
					string strMensaje = WinTools.GetMessage(MessageType.PROJECTBADNAME);

					MessageBox.Show(this, strMensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void cmdDeleteProject_Click(object sender, EventArgs e)
		{
			DeleteProjects();
		}

		/// <summary>
		/// Deletion takes effect at once and does not wait for Save: each configured project is
		/// deleted in the database and its connection strings are removed from both config files.
		/// The loop runs from the last selected index down to 0, because removing an item shrinks
		/// SelectedItems; with three selected items it visits 2, 1 and 0.
		/// </summary>
		private void DeleteProjects()
		{
			if (lstProjects.SelectedItems.Count > 0)
			{
				DialogResult result = MessageBox.Show(this,
						WinTools.GetMessage(MessageType.SURETODELETE),
						ProductName,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Warning);

				if (result == DialogResult.Yes)
				{
					//Cerrar documentos.
					
					dockingManager.CloseAllDocuments(documentPane);

					//Eliminar la lista de proyectos.

					for (int i = lstProjects.SelectedItems.Count - 1; i >= 0; i--)
					{
						int docIndex = FindDocument(lstProjects.SelectedItems[i].Text);
						if (docIndex != -1)
						{
							dockingManager.CloseDocument(dockingManager.Documents[docIndex]);
						}

						Project objProject = new Project();

						// Items with a null Tag were never stored, so they are only taken out of
						// the list.
						if (lstProjects.SelectedItems[i].Tag !=  null)
						{
							ConfigElement tenant = (ConfigElement)lstProjects.SelectedItems[i].Tag;
							objProject.DeleteProject(tenant.Details.IdProjectDb);
							DeleteConnectionString(tenant.Details.Id);
						}

						lstProjects.Items.Remove(lstProjects.SelectedItems[i]);

					}
					lblStatus.Text = String.Format(WinTools.GetMessage(MessageType.PROJECTSOPENED), lstProjects.Items.Count);
				}
			}
		}

		/// <summary>
		/// Removes the named entry from this tool's config file and from the service's config file,
		/// saving each one.
		/// </summary>
		private void DeleteConnectionString(string idConnectionString)
		{
			var configuratorConfig = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
			configuratorConfig.ConnectionStrings.ConnectionStrings.Remove(idConnectionString ?? "");
			configuratorConfig.Save(ConfigurationSaveMode.Modified);

			var serviceConfig = ConfigurationManager.OpenExeConfiguration(ServicePath);
			serviceConfig.ConnectionStrings.ConnectionStrings.Remove(idConnectionString ?? "");
			serviceConfig.Save(ConfigurationSaveMode.Modified);
		}

		/// <summary>
		/// Compares names after ToUpper, so "Sales" matches an existing "SALES".
		/// </summary>
		private bool ExistProjectName(string name)
		{
			for (int i = 0; i < lstProjects.Items.Count; i++)
			{
				if (lstProjects.Items[i].Text.ToUpper() == name.ToUpper())
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns an index into dockingManager.Documents, starting at 1, so the document at index
		/// 0 is never matched. Panes whose Tag is null are skipped, and so are panes whose Tag is
		/// not a ConfigElement, through the swallowed cast exception; -1 means no match.
		/// </summary>
		private int FindDocument(string tenantName)
		{
			for (int i = 1; i < dockingManager.Documents.Count; i++)
			{
				try
				{
					var pane = dockingManager.Documents[i] as DocumentPane;

					var config=(ConfigElement)pane.Tag;
					if (config != null)
					{
						if (config.Details.Id == tenantName)
						{
							return i;
						}
					}

				}
				catch
				{
				}
			}
			return -1;
		}

		/// <summary>
		/// Obtiene la informacion de la conexion desde el archivo de configuración
		/// </summary>
		private DataBaseConnectionInfo GetDataBaseConn(ConnectionStringSettings databaseSection)
		{
			// Builds the connection info from the stored connection string and provider name.
			return new DataBaseConnectionInfo(databaseSection.ConnectionString, databaseSection.ProviderName);
		}

		#region Service Status

		/// <summary>
		/// Both buttons are disabled before the status is read. If Refresh or Status throws, both
		/// stay disabled with no picture, and the error only reaches the trace. Every state other
		/// than Running shows image 0, and the stopped, pending and paused states also enable
		/// Start.
		/// </summary>
		private void LoadServiceStatus()
		{
			picStatus.Image = null;
			serviceController.ServiceName = "RENLAZA Active Directory Sync";
			serviceController.MachineName = Environment.MachineName;

			try
			{
				cmdStartService.Enabled = false;
				cmdStopService.Enabled = false;
				serviceController.Refresh();

				switch (serviceController.Status)
				{
					case ServiceControllerStatus.Stopped:
					case ServiceControllerStatus.StartPending:
					case ServiceControllerStatus.StopPending:
					case ServiceControllerStatus.ContinuePending:
					case ServiceControllerStatus.PausePending:
					case ServiceControllerStatus.Paused:
						picStatus.Image = imageList.Images[0];
						cmdStartService.Enabled = true;
						break;
					case ServiceControllerStatus.Running:
						picStatus.Image = imageList.Images[1];
						cmdStopService.Enabled = true;
						break;
					default:
						picStatus.Image = imageList.Images[0];
						break;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine("RENLAZA SYNC " + ex.Message);
			}
		}

		#endregion

		#region Tenants
		
		
		/// <summary>
		/// Rebuilds the list from Project.GetAllProject. Each item gets a ConfigElement holding the
		/// project's stored connection, company query and query parameters, and its text is the
		/// project Id.
		/// </summary>
		private void LoadTenants()
		{
            lstProjects.Items.Clear();
			lstProjects.BeginUpdate();

			List<ConfigElement> listTenantPrev = new List<ConfigElement>();

			Project objProject = new Renlaza.DBSynchronization.Business.Rules.Project();
			TenantSettings configData = objProject.GetAllProject();

			foreach (TenantConfigSection document in configData.Items)
			{
				ListViewItem item = new ListViewItem();
				ConfigElement element = new ConfigElement();
				CompanySync companySync = new CompanySync();                    

				ConnectionStringSettings connection = objProject.GetConnectionString(document.IdProjectDb);

				element.Connection = GetDataBaseConn(connection);
				element.Details = document;
				element.Query = companySync.GetQuery(element.Details.IdProjectDb);
				// Parameters are read by the query's Id, so GetQuery must return an object for
				// every project; an exception here reaches the catch in RefreshData.
				element.Params = companySync.GetQueryParams(element.Query.Id);


				item.Tag = element;
				item.ImageIndex = 0;
				item.Text = document.Id;

				lstProjects.Items.Add(item);

				 listTenantPrev.Add(element);
			}
			lstProjects.EndUpdate();

			cmdSave.Enabled = true;
			
			lblStatus.Text = String.Format(WinTools.GetMessage(MessageType.PROJECTSOPENED), lstProjects.Items.Count);	
        }
        
		#endregion

		private void cmdRefresh_Click(object sender, EventArgs e)
		{
			RefreshData();
		}

		private void cmdLanguage_Click(object sender, EventArgs e)
		{
			FrmLanguage frm = new FrmLanguage();
			frm.ShowDialog(this);
		}

		/// <summary>
		/// A configured project is renamed by changing Details.Id and DataBase and running
		/// SaveProjects, whose reload shows the new name in the list. An unconfigured item only has
		/// its list text changed. A new name that matches its own current name with case ignored
		/// falls through silently, so renaming "Sales" to "SALES" changes nothing.
		/// </summary>
		private void toolStripMenuRename_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (lstProjects.SelectedItems.Count > 0)
				{
					FrmTenantName objForm = new FrmTenantName();

					ConfigElement tenant;

					if (lstProjects.SelectedItems[0].Tag != null)
					{
						tenant = (ConfigElement)lstProjects.SelectedItems[0].Tag;
						objForm.ProjectName = tenant.Details.Id;
					}
					else
						objForm.ProjectName = lstProjects.SelectedItems[0].Text;

					DialogResult dialogResult = objForm.ShowDialog(this);

					if (dialogResult == DialogResult.OK
						&& objForm.ProjectName.Length > 0)
					{
						string tempProjectName = objForm.ProjectName;
						if (ExistProjectName(tempProjectName) == false)
						{
							//Verificar si el connection string se creo.
							if (lstProjects.SelectedItems[0].Tag != null)
							{
								tenant = (ConfigElement)lstProjects.SelectedItems[0].Tag;
								string oldName = tenant.Details.Id;
								tenant.Details.Id = objForm.ProjectName;
								tenant.Details.DataBase = tenant.Details.Id;

								// SaveProjects writes the connection string under the new Id, and
								// the old name's entry is removed afterwards; when the save fails
								// the project keeps its old name.
								if (SaveProjects())
									DeleteConnectionString(oldName);
								else
									tenant.Details.Id = tenant.Details.DataBase = oldName;

							}
							else
								lstProjects.SelectedItems[0].Text = tempProjectName;
						}
						else if (tempProjectName.ToUpper() != lstProjects.SelectedItems[0].Text.ToUpper())
						{
							string strMensaje = WinTools.GetMessage(MessageType.PROJECTBADNAME);

							MessageBox.Show(this, strMensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// KeyPreview sends keys here first. While only the list pane is open, Delete, Insert and
		/// Enter delete, add and open projects; while project panes are open, Escape closes them.
		/// </summary>
		private void FrmMain_KeyDown(object sender, KeyEventArgs e)
		{
			//Manejar Teclas para el Panel principal.
			if (dockingManager.Documents.Count == 1)
			{
				if (e.KeyCode == Keys.Delete)
				{
					DeleteProjects();
				}
				else if (e.KeyCode == Keys.Insert)
				{
					AddProject();
				}
				else if (e.KeyCode == Keys.Enter)
				{
					OpenProject();
				}
			}
			else if (dockingManager.Documents.Count > 1)
			{
				if (e.KeyCode == Keys.Escape)
				{
					dockingManager.CloseAllDocuments(documentPane);
				}
			}
		}

		/// <summary>
		/// Switches the list to large icons, which use ImageListProjects; radioButtonList switches
		/// it to the details view with the name and last-sync columns.
		/// </summary>
		private void radioButtonIcons_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonIcons.Checked)
			{
				lstProjects.View = View.LargeIcon;
			}
		}

		private void radioButtonList_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButtonList.Checked)
			{
				lstProjects.View = View.Details;
			}
		}

		#endregion
	}



}
