/*
 * Drives the configurator's main form, project control and dialogs by the names of their members,
 * then checks what each job leaves behind. The effects checked are the project list, the stored
 * tenant settings, the service's connection strings, company queries and the messages shown.
 * Dialogs records each shown message in Messages and answers forms through OnDialog or through
 * Answer for yes/no boxes, and every test that shows a form opens one in a using block. Steps that
 * save, rename or delete write the service's config and run through Host.Run. Those that create a
 * project delete it in a finally block, so the stored projects are left as found.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renlaza.DBSynchronization.Configurator;
using Renlaza.DBSynchronization.Controls;
using Renlaza.DBSynchronization.Data.Objects;
using Telerik.WinControls.Docking;
using Xunit;
using BusinessProject = Renlaza.DBSynchronization.Business.Rules.Project;
using WinTools = Renlaza.DBSynchronization.Configurator.WinTools;

namespace Renlaza.Tests
{
    /// <summary>
    /// The configurator's jobs, driven through its forms under X (xvfb). Steps that write the
    /// configurator's own config run in a process of their own (Host).
    /// </summary>
    public class ConfiguratorTests
    {
        /// <summary>
        /// Localized text for a message type in the current culture, so expected messages match
        /// whatever language is active.
        /// </summary>
        private static string Message(MessageType type)
        {
            return WinTools.GetMessage(type);
        }

        /// <summary>
        /// Show raises the form's Load, which fills lstProjects; the tests read the list right
        /// after this returns.
        /// </summary>
        private static FrmMain LoadedMain()
        {
            FrmMain main = new FrmMain();
            main.Show();
            return main;
        }

        /// <summary>
        /// Leaves exactly the item with this text selected, clearing the others, because open,
        /// rename and delete all act on the selection.
        /// </summary>
        private static void Select(FrmMain main, string project)
        {
            foreach (ListViewItem item in Dialogs.Field<ListView>(main, "lstProjects").Items)
                item.Selected = item.Text == project;
        }

        /// <summary>
        /// OpenProject docks a new document, and the last document's first control is taken as the
        /// project editor just opened.
        /// </summary>
        private static TenantElementControl OpenedProject(FrmMain main)
        {
            Dialogs.Call(main, "OpenProject");
            return (TenantElementControl)Dialogs.Field<DockingManager>(main, "dockingManager").Documents.Last().Controls[0];
        }

        /// <summary>
        /// Replaces OnDialog so every following name dialog returns projectName with OK; any other
        /// form is left untouched, and earlier handlers stop running.
        /// </summary>
        private static void Answer(Dialogs dialogs, string projectName)
        {
            dialogs.OnDialog = form =>
            {
                FrmTenantName names = form as FrmTenantName;
                if (names != null)
                {
                    names.ProjectName = projectName;
                    names.DialogResult = DialogResult.OK;
                }
            };
        }

        /// <summary>
        /// Sets Text on a named control of a form or control, the same way typing would.
        /// </summary>
        private static void Text(object form, string field, string text)
        {
            Dialogs.Field<Control>(form, field).Text = text;
        }

        /// <summary>Creates a project with the name dialog, fills it in and saves it.</summary>
        private static FrmMain SaveNewProject(Dialogs dialogs, string name)
        {
            // The steps below fill in every field the save checks require, so the save succeeds
            // and shows CONFIGURATION_SAVING_SUCCESS.
            FrmMain main = LoadedMain();
            Answer(dialogs, name);
            Dialogs.Call(main, "AddProject");
            TenantElementControl project = OpenedProject(main);
            Text(project, "txtDomain", "dc=renlaza,dc=local");
            Text(project, "txtUserName", "cn=admin,dc=renlaza,dc=local");
            Text(project, "txtPassword", "secret");
            Text(project, "txtDefaultPassword", "Welcome1");
            // The port goes in as text through the masked box.
            Text(project, "maskTxtPort", "3890");
            // 300000 ms is five minutes; SavedProjectSteps reads back 300000 as the stored Period.
            Dialogs.Field<PeriodTime>(project, "periodTime").TotalMiliseconds = 300000;
            // Sync type index 3 is read back as ModifyDB true with ModifyAD false.
            Dialogs.Field<Telerik.WinControls.UI.RadComboBox>(project, "cmbSyncType").SelectedIndex = 3;
            // One server row: the LDAP URL in the first column, the filter in the second; the
            // filter becomes the single ServerFilter item.
            Dialogs.Field<ListView>(project, "listViewConection").Items.Add(new ListViewItem(new[] { "LDAP://127.0.0.1:3890/ou=users,dc=renlaza,dc=local", "(objectClass=user)" }));
            Text(project, "txtMappingUserName", "sAMAccountName");
            Text(project, "txtEmail", "mail");
            Text(project, "txtMovil", "mobile");
            Text(project, "txtUserstate", "employeeType");
            // This connection is stored in the service config under the project's name, as
            // ServiceConnection checks.
            Dialogs.Field<DatabaseSelector>(project, "ConnectionTesting").Connection = new DataBaseConnectionInfo { Server = "127.0.0.1", Database = "renlaza", UserName = "renlaza", Password = "renlaza", Type = BdEngineType.SqlServer };
            // The save handler is called with no sender, as the test does not click the button
            // itself.
            Dialogs.Call(main, "cmdSave_Click", null, EventArgs.Empty);
            return main;
        }

        /// <summary>
        /// Opens the service executable's config from disk on each call, so it sees what the
        /// configurator has just written; gives null when no entry has that name.
        /// </summary>
        private static ConnectionStringSettings ServiceConnection(string name)
        {
            return ConfigurationManager.OpenExeConfiguration(WinTools.GetServicePath()).ConnectionStrings.ConnectionStrings[name];
        }

        /// <summary>
        /// Reads all stored projects anew, so the result reflects the last save; null when no
        /// project has that id.
        /// </summary>
        private static TenantConfigSection Stored(string name)
        {
            return new BusinessProject().GetAllProject().Items.FirstOrDefault(t => t.Id == name);
        }

        /// <summary>
        /// Answer Yes goes to the confirmation box; DeletedProjectSteps shows it carries
        /// SURETODELETE.
        /// </summary>
        private static void Delete(FrmMain main, Dialogs dialogs, string name)
        {
            Select(main, name);
            dialogs.Answer = DialogResult.Yes;
            Dialogs.Call(main, "DeleteProjects");
        }

        [Fact]
        public void ProjectsOfTheDatabaseAreListed()
        {
            using (new Dialogs())
            using (FrmMain main = LoadedMain())
            {
                // Only the first two items are compared, so projects added behind them don't
                // affect the check.
                Assert.Equal(new[] { "Sample", "OpenLdap" }, Dialogs.Field<ListView>(main, "lstProjects").Items.Cast<ListViewItem>().Select(i => i.Text).Take(2));
            }
        }

        [Fact]
        public void NewProjectNeedsANameNotTaken()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = LoadedMain())
            {
                // The empty name and "sample", which clashes with "Sample" despite the case, each
                // bring PROJECTBADNAME; only "Fresh" is added and selected.
                foreach (string name in new[] { "", "sample", "Fresh" })
                {
                    Answer(dialogs, name);
                    Dialogs.Call(main, "AddProject");
                }
                Assert.Equal(new[] { Message(MessageType.PROJECTBADNAME), Message(MessageType.PROJECTBADNAME) }, dialogs.Messages);
                ListViewItem added = Dialogs.Field<ListView>(main, "lstProjects").SelectedItems[0];
                Assert.Equal("Fresh", added.Text);
                // A null Tag marks an item with no ConfigElement yet, meaning a project that was
                // never saved.
                Assert.Null(added.Tag);
                // Not saved yet, it is renamed in the list.
                Answer(dialogs, "Fresher");
                // With no stored copy, the rename only changes the list text to the name given by
                // Answer.
                Dialogs.Call(main, "toolStripMenuRename_Click", null, EventArgs.Empty);
                Assert.Equal("Fresher", added.Text);
            }
        }

        [Fact]
        public void SavedProjectIsReadBackAsTheServiceReadsIt()
        {
            // Runs SavedProjectSteps in a process of its own because the steps write the
            // configurator's config.
            Host.Run(typeof(ConfiguratorTests), nameof(SavedProjectSteps));
        }

        internal static void SavedProjectSteps()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = SaveNewProject(dialogs, "Saved1"))
            {
                try
                {
                    // The success message is expected among the messages shown, not as the only
                    // one.
                    Assert.Contains(Message(MessageType.CONFIGURATION_SAVING_SUCCESS), dialogs.Messages);
                    TenantConfigSection saved = Stored("Saved1");
                    Assert.Equal("secret", saved.Password);
                    // Sync type index 3 chosen in SaveNewProject maps to database changes only.
                    Assert.True(saved.ModifyDB && !saved.ModifyAD);
                    Assert.Equal(300000, saved.Period);
                    // The single server row's filter is stored as the only ServerFilter item.
                    Assert.Equal("(objectClass=user)", saved.ServerFilter.Items.Single().filter);
                    // Every filled mapping finds its catalog row, aliases (Email/MAIL, Movil/MOVIL,
                    // WorkPlaceActive/USERSTATUS) included.
                    foreach (var mapping in new[] { Tuple.Create(RenlazaFieldType.Login, "sAMAccountName"), Tuple.Create(RenlazaFieldType.Email, "mail"), Tuple.Create(RenlazaFieldType.Movil, "mobile"), Tuple.Create(RenlazaFieldType.WorkPlaceActive, "employeeType") })
                        Assert.Contains(saved.Mappings.Items.Cast<MappingInfo>(), m => m.Type == mapping.Item1 && m.Value == mapping.Item2);
                    // The connection entry in the service config carries the database chosen in
                    // the selector.
                    Assert.Contains("database=renlaza", ServiceConnection("Saved1").ConnectionString);
                    // The connection string just saved is used at once: the lists load from the project's database.
                    using (TenantElementControl reopened = new TenantElementControl())
                    {
                        // The item's Tag now holds the saved ConfigElement, and a fresh control
                        // given it fills two projects and two profiles from that project's
                        // database.
                        reopened.Tenant = (ConfigElement)Dialogs.Field<ListView>(main, "lstProjects").Items.Cast<ListViewItem>().Single(i => i.Text == "Saved1").Tag;
                        Assert.Equal(2, Dialogs.Field<CheckedListBox>(reopened, "chkProject").Items.Count);
                        Assert.Equal(2, Dialogs.Field<ComboBox>(reopened, "cmbProfile").Items.Count);
                    }
                    // A changed connection replaces the one of the same name in the configs.
                    Select(main, "Saved1");
                    Dialogs.Field<DatabaseSelector>(OpenedProject(main), "ConnectionTesting").Connection = new DataBaseConnectionInfo { Server = "localhost", Database = "renlaza", UserName = "renlaza", Password = "renlaza", Type = BdEngineType.SqlServer };
                    // SaveProjects returns true only when every listed project passes its checks
                    // and is stored.
                    Assert.True((bool)Dialogs.Call(main, "SaveProjects"));
                    Assert.Contains("server=localhost", ServiceConnection("Saved1").ConnectionString);
                    // Saving again replaces the mappings of the projects already stored.
                    var sampleMappings = Stored("Sample").Mappings.Items.Cast<MappingInfo>().ToList();
                    // After two saves, each mapping type of Sample appears once: the distinct
                    // count equals the row count, so saving replaced its mappings rather than
                    // adding copies.
                    Assert.Equal(sampleMappings.Select(m => m.Type).Distinct().Count(), sampleMappings.Count);
                }
                finally
                {
                    Delete(main, dialogs, "Saved1");
                }
            }
        }

        [Fact]
        public void CompanyQueryIsSavedWithItsParameters()
        {
            // Writes the service's config, so it runs in its own process.
            Host.Run(typeof(ConfiguratorTests), nameof(CompanyQuerySteps));
        }

        internal static void CompanyQuerySteps()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = SaveNewProject(dialogs, "Query1"))
            {
                try
                {
                    Select(main, "Query1");
                    TenantElementControl project = OpenedProject(main);
                    // Picks the query option for how companies are loaded, and the query text
                    // follows.
                    Dialogs.Field<RadioButton>(project, "CompanyByQuery").Checked = true;
                    Text(project, "QueryCompany", "SELECT VENDOR_ID FROM ASDK_VENDOR WHERE COMPANY = @P1");
                    // Validation parses @P1 into one parameter row bound to dataGridView1.
                    Dialogs.Call(project, "ClickValidate", null, EventArgs.Empty);
                    // The user picks the field by the text shown; the edit ends as a click elsewhere ends it.
                    DataGridView grid = Dialogs.Field<DataGridView>(project, "dataGridView1");
                    // The cell takes the text shown for Department, and the save stores it as
                    // Source_Field "DEPARTMENT".
                    grid.Rows[0].Cells["Value"].Value = Message(MessageType.Department);
                    // OnCellEndEdit is called directly to end the edit, so the chosen text is
                    // committed to the row.
                    Dialogs.Call(grid, "OnCellEndEdit", new DataGridViewCellEventArgs(grid.Columns["Value"].Index, 0));
                    Dialogs.Call(main, "cmdSave_Click", null, EventArgs.Empty);

                    var companies = new Renlaza.DBSynchronization.Business.Rules.CompanySync();
                    Query query = companies.GetQuery(Stored("Query1").IdProjectDb);
                    Assert.Equal("SELECT VENDOR_ID FROM ASDK_VENDOR WHERE COMPANY = @P1", query.Sentence);
                    // Single() requires exactly one stored parameter for the saved query.
                    QueryParams parameter = companies.GetQueryParams(query.Id).Single();
                    Assert.Equal(new[] { "P1", "DEPARTMENT" }, new[] { parameter.Name, parameter.Source_Field });

                    // A new query with a parameter that has no field is refused before the stored
                    // one is replaced.
                    Select(main, "Query1");
                    project = OpenedProject(main);
                    // @P2 replaces @P1, and validation rebuilds the grid with a P2 row whose field
                    // is empty.
                    Text(project, "QueryCompany", "SELECT VENDOR_ID FROM ASDK_VENDOR WHERE COMPANY = @P2");
                    Dialogs.Call(project, "ClickValidate", null, EventArgs.Empty);
                    // The save is refused with MsjRequiresValuesParams, and the stored query keeps
                    // @P1 with its single parameter.
                    Assert.False((bool)Dialogs.Call(main, "SaveProjects"));
                    Assert.Equal(Message(MessageType.MsjRequiresValuesParams), dialogs.Messages.Last());
                    query = companies.GetQuery(Stored("Query1").IdProjectDb);
                    Assert.Equal("SELECT VENDOR_ID FROM ASDK_VENDOR WHERE COMPANY = @P1", query.Sentence);
                    Assert.Single(companies.GetQueryParams(query.Id));
                    // A parameter row that can't be read fails the save; no query without it is stored.
                    grid = Dialogs.Field<DataGridView>(project, "dataGridView1");
                    // Clearing the field of the P2 row again must fail the save, leaving the @P1
                    // query stored.
                    grid.Rows[0].Cells["Value"].Value = null;
                    Assert.False((bool)Dialogs.Call(main, "SaveProjects"));
                    Assert.Equal("SELECT VENDOR_ID FROM ASDK_VENDOR WHERE COMPANY = @P1", companies.GetQuery(Stored("Query1").IdProjectDb).Sentence);
                }
                finally
                {
                    // Deleting the project in finally keeps the stored projects as they were,
                    // whatever assertion failed.
                    Delete(main, dialogs, "Query1");
                }
            }
        }

        [Fact]
        public void SaveIsRefusedWithTheMessageOfWhatIsWrong()
        {
            // Each case spoils one setting of Sample (first list item) or of the second item, in
            // memory only, and names the one message the refused save must show.
            var cases = new (Action<ConfigElement, ConfigElement> Spoil, MessageType Expected)[]
            {
                ((sample, other) => sample.Details.Period = 60000, MessageType.WRONGPERIOD),
                ((sample, other) => sample.Details.Domain = "", MessageType.WRONGDOMAIN),
                ((sample, other) => sample.Details.UserName = "", MessageType.WRONGUSERNAME),
                ((sample, other) => sample.Details.ModifyAD = sample.Details.ModifyDB = false, MessageType.WRONGSYNCTYPE),
                ((sample, other) => sample.Details.DefaultPassword = "", MessageType.WRONGDEFAULTPASSWORD),
                ((sample, other) => sample.Details.Enable = false, MessageType.WRONG_ENABLED_PROJECT),
                ((sample, other) => sample.Connection = null, MessageType.WRONGDATABASE),
                ((sample, other) => sample.Connection.Database = "", MessageType.WRONGDATABASE),
                ((sample, other) => other.Details.IsDefaultProject = true, MessageType.MAXDEFAULTPROJECT),
            };
            foreach (var check in cases)
            {
                // Each case gets a new form whose elements are loaded again, so a spoiled value
                // does not carry into the next case.
                using (Dialogs dialogs = new Dialogs())
                using (FrmMain main = LoadedMain())
                {
                    ListView list = Dialogs.Field<ListView>(main, "lstProjects");
                    check.Spoil((ConfigElement)list.Items[0].Tag, (ConfigElement)list.Items[1].Tag);
                    Assert.False((bool)Dialogs.Call(main, "SaveProjects"));
                    // Single() also proves the save stops at the first failed check and shows no
                    // other message.
                    Assert.Equal(Message(check.Expected), dialogs.Messages.Single());
                }
            }
        }

        [Fact]
        public void RenamedProjectKeepsItsSettingsUnderTheNewName()
        {
            // Renaming rewrites the stored project and the service config, so it runs in its own
            // process.
            Host.Run(typeof(ConfiguratorTests), nameof(RenamedProjectSteps));
        }

        internal static void RenamedProjectSteps()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = SaveNewProject(dialogs, "Before1"))
            {
                try
                {
                    // While another project can't be saved, the rename is not made.
                    ConfigElement sample = (ConfigElement)Dialogs.Field<ListView>(main, "lstProjects").Items.Cast<ListViewItem>().Single(i => i.Text == "Sample").Tag;
                    // An empty domain in Sample makes saving fail, which must block the rename of
                    // Before1.
                    sample.Details.Domain = "";
                    Select(main, "Before1");
                    Answer(dialogs, "After1");
                    Dialogs.Call(main, "toolStripMenuRename_Click", null, EventArgs.Empty);
                    // The failed rename leaves both the stored project and its connection entry
                    // under the old name.
                    Assert.NotNull(Stored("Before1"));
                    Assert.NotNull(ServiceConnection("Before1"));
                    sample.Details.Domain = "dc=renlaza,dc=local";
                    // Answer still returns "After1", so this second click renames once Sample is
                    // valid again.
                    Dialogs.Call(main, "toolStripMenuRename_Click", null, EventArgs.Empty);
                    Assert.Null(Stored("Before1"));
                    // The settings move to the new name: the password saved under Before1 is read
                    // under After1, and the connection entry is renamed as well.
                    Assert.Equal("secret", Stored("After1").Password);
                    Assert.Null(ServiceConnection("Before1"));
                    Assert.NotNull(ServiceConnection("After1"));
                }
                finally
                {
                    Delete(main, dialogs, "After1");
                }
            }
        }

        [Fact]
        public void DeletedProjectLeavesTheDatabaseAndTheConfigs()
        {
            // Deleting writes the service config, so it runs in its own process.
            Host.Run(typeof(ConfiguratorTests), nameof(DeletedProjectSteps));
        }

        internal static void DeletedProjectSteps()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = SaveNewProject(dialogs, "Deleted1"))
            {
                Delete(main, dialogs, "Deleted1");
                // The last message is the delete confirmation answered Yes by Delete.
                Assert.Equal(Message(MessageType.SURETODELETE), dialogs.Messages.Last());
                Assert.Null(Stored("Deleted1"));
                Assert.Null(ServiceConnection("Deleted1"));
                // The deleted project is gone from the store, from the service config and from the
                // list.
                Assert.DoesNotContain("Deleted1", Dialogs.Field<ListView>(main, "lstProjects").Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void ResetDateDeletesTheDateFileBesideTheService()
        {
            Host.Run(typeof(ConfiguratorTests), nameof(ResetDateSteps));
        }

        internal static void ResetDateSteps()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = LoadedMain())
            {
                Select(main, "Sample");
                TenantElementControl project = OpenedProject(main);
                // The date file is the project name plus ".date", in the folder of the service
                // executable.
                string dateFile = Path.Combine(Path.GetDirectoryName(WinTools.GetServicePath()), "Sample.date");
                // Any content will do; only the file's presence is checked.
                File.WriteAllText(dateFile, DateTime.Now.ToString());
                Dialogs.Call(project, "cmdReset_Click", null, EventArgs.Empty);
                Assert.False(File.Exists(dateFile));
                // Resetting shows RESETDATE as the single message.
                Assert.Equal(Message(MessageType.RESETDATE), dialogs.Messages.Single());
            }
        }

        [Fact]
        public void OpenedProjectShowsItsSettingsAndTheDatabaseLists()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = LoadedMain())
            using (TenantElementControl project = new TenantElementControl())
            {
                // The first list item is Sample, given straight to a new control without opening a
                // document.
                ConfigElement sample = (ConfigElement)Dialogs.Field<ListView>(main, "lstProjects").Items[0].Tag;
                project.Tenant = sample;
                Assert.Equal("dc=renlaza,dc=local", Dialogs.Field<Control>(project, "txtDomain").Text);
                // Sample's stored sync type comes back as index 0.
                Assert.Equal(0, Dialogs.Field<Telerik.WinControls.UI.RadComboBox>(project, "cmbSyncType").SelectedIndex);
                CheckedListBox projects = Dialogs.Field<CheckedListBox>(project, "chkProject");
                // Of the two projects loaded from the database, only "Mesa de ayuda" is checked
                // for Sample.
                Assert.Equal(new[] { "Mesa de ayuda" }, projects.CheckedItems.Cast<ProjectInfo>().Select(p => p.ProjectName));
                Assert.Equal(2, projects.Items.Count);
                Assert.Equal(2, Dialogs.Field<ComboBox>(project, "cmbProfile").Items.Count);
                // Reading Tenant builds an element back from the controls, so its period and
                // mappings must match what was loaded.
                ConfigElement shown = project.Tenant;
                Assert.Equal(sample.Details.Period, shown.Details.Period);
                // Sample maps the immediate boss to the directory attribute "manager".
                Assert.Equal("manager", shown.Details.Mappings.Items.Cast<MappingInfo>().Single(m => m.Type == RenlazaFieldType.InmediateBoss).Value);
                // The lists are read again while project assignment is allowed and none is checked.
                projects.SetItemChecked(0, false);
                // With none checked, the update click reloads the lists with no message shown.
                Dialogs.Call(project, "cmdUpdateProjectsProfiles_Click", null, EventArgs.Empty);
                Assert.Empty(dialogs.Messages);
                // A project with no stored query shows its company choice.
                sample.Query = null;
                sample.Details.Company_Load = "Default";
                using (TenantElementControl again = new TenantElementControl())
                {
                    again.Tenant = sample;
                    Assert.Equal("Default", again.Tenant.Details.Company_Load);
                }
            }
        }

        [Fact]
        public void CompanyQueryNeedsOneToFourParameters()
        {
            using (Dialogs dialogs = new Dialogs())
            using (TenantElementControl project = new TenantElementControl())
            {
                // No parameter brings MsjRequiresParams and five bring MsjMaxParams, so only the
                // third query (one parameter) fills the grid.
                foreach (string query in new[] { "SELECT VENDOR_ID FROM ASDK_VENDOR", "SELECT 1 WHERE @P1 @P2 @P3 @P4 @P5", "SELECT VENDOR_ID FROM ASDK_VENDOR WHERE COMPANY = @P1" })
                {
                    Text(project, "QueryCompany", query);
                    Dialogs.Call(project, "ClickValidate", null, EventArgs.Empty);
                }
                Assert.Equal(new[] { Message(MessageType.MsjRequiresParams), Message(MessageType.MsjMaxParams) }, dialogs.Messages);
                // The grid's DataSource is the list of QueryParams that validation builds.
                var parameters = (System.Collections.Generic.List<QueryParams>)Dialogs.Field<DataGridView>(project, "dataGridView1").DataSource;
                Assert.Equal("P1", parameters.Single().Name);
                // A name is taken whole, whatever its length.
                Text(project, "QueryCompany", "SELECT VENDOR_ID FROM ASDK_VENDOR WHERE COMPANY = @Company");
                Dialogs.Call(project, "ClickValidate", null, EventArgs.Empty);
                parameters = (System.Collections.Generic.List<QueryParams>)Dialogs.Field<DataGridView>(project, "dataGridView1").DataSource;
                Assert.Equal("Company", parameters.Single().Name);
            }
        }

        [Fact]
        public void ServersDialogAddsAppliesDeletesAndRefusesEmptyOrRepeatedServers()
        {
            // Records any exception from a click on the header row (row index -1), which the
            // handler must ignore.
            Exception headerClick = null;
            using (Dialogs dialogs = new Dialogs())
            using (TenantElementControl project = new TenantElementControl())
            {
                dialogs.OnDialog = form =>
                {
                    if (!(form is FrmConection))
                        return;
                    DataGridView grid = Dialogs.Field<DataGridView>(form, "dgvConection");
                    headerClick = Record.Exception(() => Dialogs.Call(form, "dgvConection_CellClick", null, new DataGridViewCellEventArgs(0, -1)));
                    foreach (var server in new[] { Tuple.Create("ldap://a", ""), Tuple.Create("ldap://a", "(f=a)"), Tuple.Create("LDAP://A", "(f=b)"), Tuple.Create("ldap://b", "(f=b)") })
                    {
                        Text(form, "txtSever", server.Item1);
                        Text(form, "txtFilter", server.Item2);
                        Dialogs.Call(form, "radBtnAdicionar_Click", null, EventArgs.Empty);
                    }
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    // Called with null event args, so the row is taken from CurrentCell; clicking
                    // fills the boxes from row 0.
                    Dialogs.Call(form, "dgvConection_CellClick", null, null);
                    Text(form, "txtFilter", "(f=changed)");
                    Dialogs.Call(form, "radBtnEdit_Click", null, EventArgs.Empty);
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    Dialogs.Call(form, "dgvConection_CellClick", null, null);
                    // An edited row may not take the server of another row.
                    Text(form, "txtSever", "LDAP://A");
                    Dialogs.Call(form, "radBtnEdit_Click", null, EventArgs.Empty);
                    Assert.Equal("ldap://b", grid.Rows[1].Cells[0].Value);
                    // New clears the input boxes.
                    Dialogs.Call(form, "radBtnNew_Click", null, EventArgs.Empty);
                    Assert.Equal("", Dialogs.Field<Control>(form, "txtSever").Text);
                    Dialogs.Call(form, "dgvConection_CellClick", null, null);
                    Dialogs.Call(form, "radBtnDelete_Click", null, EventArgs.Empty);
                    // Closing hands the remaining rows back to the project's server list.
                    Dialogs.Call(form, "radBtnSalir_Click", null, EventArgs.Empty);
                };
                Dialogs.Call(project, "radbtnConection_Click_1", null, EventArgs.Empty);
                Assert.Null(headerClick);
                Assert.Equal(new[] { Message(MessageType.CONFIGSERVERFILTER), Message(MessageType.ErrorServer), Message(MessageType.ErrorServer) }, dialogs.Messages);
                ListViewItem server = Dialogs.Field<ListView>(project, "listViewConection").Items.Cast<ListViewItem>().Single();
                Assert.Equal(new[] { "ldap://a", "(f=changed)" }, new[] { server.Text, server.SubItems[1].Text });
            }
        }

        [Fact]
        public void ConfiguratorOutlivesTheDialogsThatShowedAMessage()
        {
            // Runs in its own process so that finalizing the closed forms cannot disturb other
            // tests.
            Host.Run(typeof(ConfiguratorTests), nameof(DialogMessageSteps));
        }

        internal static void DialogMessageSteps()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = LoadedMain())
            {
                Select(main, "Sample");
                TenantElementControl project = OpenedProject(main);
                dialogs.OnDialog = form =>
                {
                    // Each dialog is answered by its add or validate button, which shows one
                    // message, and is then closed.
                    Dialogs.Call(form, form is FrmConection ? "radBtnAdicionar_Click" : "btnValidar_Click", null, EventArgs.Empty);
                    form.Close();
                };
                // The closed dialogs and their message boxes are finalized while the program runs
                // (the order of finalizers varies, so it is done a few times).
                for (int i = 0; i < 10; i++)
                {
                    Dialogs.Call(project, "radbtnConection_Click_1", null, EventArgs.Empty);
                    Dialogs.Call(project, "cmdConfigDB_Click", null, EventArgs.Empty);
                    // The collection and the wait make the closed dialogs' finalizers run while
                    // the configurator is still open.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                Assert.Equal(20, dialogs.Messages.Count);
            }
        }

        [Fact]
        public void DatabaseFilterIsBuiltFromTheDatabaseValuesValidatedAndSaved()
        {
            // Records any exception thrown when a field is picked while the filter names a column
            // with no quoted value after it.
            Exception choosing = null;
            using (Dialogs dialogs = new Dialogs())
            using (TenantElementControl project = new TenantElementControl())
            {
                Dialogs.Field<DatabaseSelector>(project, "ConnectionTesting").Connection = new DataBaseConnectionInfo { Server = "127.0.0.1", Database = "renlaza", UserName = "renlaza", Password = "renlaza", Type = BdEngineType.SqlServer };
                dialogs.OnDialog = form =>
                {
                    if (!(form is FrmConfigFilterDB))
                        return;
                    // A filter that names the column with no quoted value after it.
                    Text(form, "txtFilter", "(NomPerfil IS NOT NULL)");
                    choosing = Record.Exception(() => Dialogs.Field<ComboBox>(form, "cmbFields").SelectedIndex = 5);
                    Text(form, "txtFilter", "");
                    TextBox value = Dialogs.Field<TextBox>(form, "txtFieldFilter");
                    // The value box offers values read from the database column as autocomplete
                    // entries.
                    Assert.Contains("Especialista", value.AutoCompleteCustomSource.Cast<string>());
                    value.Text = "Especialista";
                    Dialogs.Call(form, "btnAdicionar_Click", null, EventArgs.Empty);
                    // The filter built by the add is accepted; the broken one below is refused,
                    // giving the two messages checked.
                    Dialogs.Call(form, "btnValidar_Click", null, EventArgs.Empty);
                    string built = Dialogs.Field<Control>(form, "txtFilter").Text;
                    Text(form, "txtFilter", "(UPPER(nomdepto) = = 1)");
                    Dialogs.Call(form, "btnValidar_Click", null, EventArgs.Empty);
                    // The built filter is restored before saving, so the project receives it.
                    Text(form, "txtFilter", built);
                    Dialogs.Call(form, "radBtnGuardar_Click", null, EventArgs.Empty);
                };
                Dialogs.Call(project, "cmdConfigDB_Click", null, EventArgs.Empty);
                Assert.Null(choosing);
                Assert.Equal(new[] { "El filtro es válido.", "El filtro no es válido." }, dialogs.Messages);
                // The saved filter compares the column and the value, both wrapped in UPPER.
                Assert.Equal("(UPPER(NomPerfil) = UPPER('Especialista'))", Dialogs.Field<Control>(project, "radTxtFilterDB").Text);
            }
        }

        [Fact]
        public void ConnectionTestTellsWhetherTheDatabaseOpens()
        {
            using (Dialogs dialogs = new Dialogs())
            using (DatabaseSelector selector = new DatabaseSelector())
            {
                // The right password, then a wrong one: one message for each test click.
                foreach (string password in new[] { "renlaza", "wrong" })
                {
                    selector.Connection = new DataBaseConnectionInfo { Server = "127.0.0.1", Database = "renlaza", UserName = "renlaza", Password = password, Type = BdEngineType.SqlServer };
                    Dialogs.Call(selector, "cmdTest_Click", null, EventArgs.Empty);
                }
                Assert.Equal(new[] { "La conexión es correcta.", "No se pudo conectar con la base de datos." }, dialogs.Messages);
            }
        }

        [Fact]
        public void ChosenLanguageIsTheLanguageOfTheMessages()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = LoadedMain())
            {
                try
                {
                    foreach (string culture in new[] { "en-US", "pt-BR" })
                    {
                        // The language dialog is answered by the button whose name is the culture
                        // name.
                        dialogs.OnDialog = form => ((Button)form.Controls.Find(culture, true)[0]).PerformClick();
                        Dialogs.Call(main, "cmdLanguage_Click", null, EventArgs.Empty);
                        Assert.Equal(culture, Application.CurrentCulture.Name);
                    }
                    // After pt-BR is chosen, the messages come in Portuguese.
                    Assert.Equal("O nome do projeto está vazio ou já existe.", Message(MessageType.PROJECTBADNAME));
                }
                finally
                {
                    // The invariant culture is set back so later tests compare messages in the
                    // default texts.
                    Application.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                }
            }
        }

        [Fact]
        public void WrongPeriodIsRefusedAndTheLastGoodOneKept()
        {
            using (Dialogs dialogs = new Dialogs())
            using (PeriodTime period = new PeriodTime())
            {
                // Starts from 180000 ms, three minutes.
                period.TotalMiliseconds = 180000;
                // "1.00:00:00" is one day in TimeSpan text and is accepted.
                Text(period, "txtPeriod", "1.00:00:00");
                Dialogs.Call(period, "txtPeriod_Validating", null, new System.ComponentModel.CancelEventArgs());
                // Text that doesn't parse brings WRONG_TIMESPAN, and the period stays at one day,
                // 86400000 ms.
                Text(period, "txtPeriod", "three minutes");
                Dialogs.Call(period, "txtPeriod_Validating", null, new System.ComponentModel.CancelEventArgs());
                Assert.Equal(Message(MessageType.WRONG_TIMESPAN), dialogs.Messages.Single());
                Assert.Equal(TimeSpan.FromDays(1).TotalMilliseconds, period.TotalMiliseconds);
            }
        }

        [Fact]
        public void ArgumentValuesKeepTheirColons()
        {
            // "-path" takes the next argument as its value, keeping the colon in C:\dir, and
            // "/mode:fast" gives "fast" for "mode".
            Arguments arguments = new Arguments(new[] { "-path", @"C:\dir", "/mode:fast" });
            Assert.Equal(@"C:\dir", arguments["path"]);
            Assert.Equal("fast", arguments["mode"]);
        }

        [Fact]
        public void ServiceButtonsShowTheServiceControlManagerError()
        {
            using (Dialogs dialogs = new Dialogs())
            using (FrmMain main = LoadedMain())
            {
                // The start button is disabled, yet both click handlers run, and each shows a
                // message naming the service.
                Assert.False(Dialogs.Field<Control>(main, "cmdStartService").Enabled);
                Dialogs.Call(main, "cmdStartService_Click", null, EventArgs.Empty);
                Dialogs.Call(main, "cmdStopService_Click", null, EventArgs.Empty);
                Assert.Equal(2, dialogs.Messages.Count(m => m.Contains("RENLAZA Active Directory Sync")));
            }
        }
    }
}
