/*
 * Lets the user edit and test a project's database connection. The constructor builds a two-column
 * table with the label on the left and the editor on the right, one row per field, and puts the
 * test button below the editors. Connection copies values between the editors and a
 * DataBaseConnectionInfo in both directions. TestConnection reads through the same getter, so a
 * test uses what the fields show at that moment. The database box is switched on or off whenever
 * the engine selection changes.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using Renlaza.DBSynchronization.Controls.Properties;
using Renlaza.DBSynchronization.Data;
using Renlaza.DBSynchronization.Data.Objects;

namespace Renlaza.DBSynchronization.Controls
{
    /// <summary>
    /// Edits a project's database connection: engine, server, database, user and password, with a
    /// button that tests it.
    /// </summary>
    public class DatabaseSelector : UserControl
    {
        private readonly ComboBox cmbEngine = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtServer = new TextBox();
        private readonly TextBox txtDatabase = new TextBox();
        private readonly TextBox txtUserName = new TextBox();
        private readonly TextBox txtPassword = new TextBox { PasswordChar = '*' };
        private readonly Button cmdTest = new Button();

        public DatabaseSelector()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSelector));
            // The list holds only these two engines, and index 0 is selected from the start, so
            // the list always has a selection.
            cmbEngine.Items.AddRange(new object[] { BdEngineType.SqlServer, BdEngineType.Oracle });
            cmbEngine.SelectedIndex = 0;
            // The SQL Server connection string carries a database name and the other form does not
            // (see DataBaseConnectionInfo.ToString), so the box is disabled for Oracle. Its text
            // is kept and is still copied into Connection.
            cmbEngine.SelectedIndexChanged += (sender, e) => txtDatabase.Enabled = Engine == BdEngineType.SqlServer;
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            AddRow(layout, resources.GetString("lblEngine.Text"), cmbEngine);
            AddRow(layout, resources.GetString("lblServer.Text"), txtServer);
            AddRow(layout, resources.GetString("lblDatabase.Text"), txtDatabase);
            AddRow(layout, resources.GetString("lblUserName.Text"), txtUserName);
            AddRow(layout, resources.GetString("lblPassword.Text"), txtPassword);
            cmdTest.Text = resources.GetString("cmdTest.Text");
            cmdTest.Image = Resources.comprobar;
            cmdTest.TextImageRelation = TextImageRelation.ImageBeforeText;
            cmdTest.AutoSize = true;
            cmdTest.Click += cmdTest_Click;
            // After the five AddRow calls RowCount is 5, so the button goes into column 1 of a new
            // row 5, under the editors.
            layout.Controls.Add(cmdTest, 1, layout.RowCount);
            Controls.Add(layout);
        }

        /// <summary>
        /// Places the label and the editor at row RowCount and then increases RowCount, so rows
        /// appear in call order: the first call fills row 0, the second fills row 1, and so on.
        /// </summary>
        private static void AddRow(TableLayoutPanel layout, string caption, Control editor)
        {
            editor.Width = 250;
            layout.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, layout.RowCount);
            layout.Controls.Add(editor, 1, layout.RowCount);
            layout.RowCount++;
        }

        private BdEngineType Engine
        {
            // Because the list holds only the two engines and always has a selection, the cast
            // sees SqlServer or Oracle.
            get { return (BdEngineType)cmbEngine.SelectedItem; }
        }

        /// <summary>The connection shown; a null connection clears the fields.</summary>
        public DataBaseConnectionInfo Connection
        {
            get
            {
                // A new object is built on each read, so changing the result does not change the
                // fields.
                DataBaseConnectionInfo connection = new DataBaseConnectionInfo();
                connection.Type = Engine;
                connection.Server = txtServer.Text;
                connection.Database = txtDatabase.Text;
                connection.UserName = txtUserName.Text;
                connection.Password = txtPassword.Text;
                return connection;
            }
            set
            {
                // A null value is replaced by a new DataBaseConnectionInfo, whose text members are
                // "" and whose Type is the enum's first value, SqlServer. The fields are emptied
                // and SQL Server is chosen.
                DataBaseConnectionInfo connection = value ?? new DataBaseConnectionInfo();
                // OTHER is not in the list, so it is shown as SQL Server. Reading Connection back
                // then gives SqlServer, not OTHER.
                cmbEngine.SelectedItem = connection.Type == BdEngineType.Oracle ? BdEngineType.Oracle : BdEngineType.SqlServer;
                txtServer.Text = connection.Server;
                txtDatabase.Text = connection.Database;
                txtUserName.Text = connection.UserName;
                txtPassword.Text = connection.Password;
            }
        }

        /// <summary>Opens the connection once and tells whether it worked.</summary>
        public bool TestConnection()
        {
            // Reads the editors as they stand, so unsaved edits are what gets tested.
            DataBaseConnectionInfo connection = Connection;
            try
            {
                // Any exception, from a malformed connection string to a refused login, ends in
                // the catch below. The method then returns false instead of throwing.
                Database database = connection.Type == BdEngineType.Oracle
                    ? (Database)new OracleDatabase(connection.ToString())
                    : new SqlDatabase(connection.ToString());
                // The using block closes the connection as soon as Open succeeds, so nothing stays
                // open.
                using (DbConnection open = database.CreateConnection())
                {
                    open.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only the message goes to the trace listeners. The user sees just the
                // ERROR_CONNECTION text shown by cmdTest_Click.
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return false;
            }
        }

        private void cmdTest_Click(object sender, EventArgs e)
        {
            // Runs a real connection attempt on the UI thread, so the window does not respond
            // until Open succeeds or fails.
            if (TestConnection())
                MessageBox.Show(this, WinTools.GetMessage(MessageType.CONEXIONSUCCES), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(this, WinTools.GetMessage(MessageType.ERROR_CONNECTION), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
