/*
 * Edits a list of server and filter pairs in a grid. The grid is loaded from the caller's
 * ListConection when the form is shown, and written back only when Salir is clicked. Clicking a
 * row copies its values into the text boxes and switches from add mode to edit mode, where Aplicar
 * and Eliminar act on the row stored in indexReg. limpiar switches back to add mode. Server names
 * must be unique ignoring case, and both boxes must hold more than whitespace.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renlaza.DBSynchronization.Configurator
{
    public partial class FrmConection : Form
    {

        public System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmConection));

        /// <summary>
        /// Grid row picked by the last cell click. It is read only while Aplicar and Eliminar are
        /// enabled, which happens only after such a click.
        /// </summary>
        private int indexReg = 0;

        /// <summary>
        /// The caller assigns this before the form is shown for its items to appear. Each item's
        /// text maps to the server column and its second subitem to the filter column.
        /// </summary>
        public ListView ListConection;

        public FrmConection()
        {
            InitializeComponent();
            // Mono keeps a closed dialog's owner, and the message boxes it showed keep it as theirs;
            // their finalizers then detach them off the UI thread, which ends the process. They
            // are detached here, on the UI thread.
            FormClosed += (sender, e) =>
            {
                foreach (Form owned in OwnedForms)
                    owned.Owner = null;
                Owner = null;
            };
            
            //Idioma
            lblServer.Text = WinTools.GetMessage(MessageType.Server);
            lblFilter.Text = WinTools.GetMessage(MessageType.Filter);
            radBtnAdicionar.Text = WinTools.GetMessage(MessageType.Adicionar);
            radBtnEdit.Text = WinTools.GetMessage(MessageType.Apply);
            radBtnDelete.Text = WinTools.GetMessage(MessageType.Delete);
            radBtnNew.Text = WinTools.GetMessage(MessageType.Clean);
            radBtnSalir.Text = WinTools.GetMessage(MessageType.Salir);
            this.dgvConection.Columns[0].HeaderText = WinTools.GetMessage(MessageType.Server);
            this.dgvConection.Columns[1].HeaderText = WinTools.GetMessage(MessageType.Filter);
            this.Text = WinTools.GetMessage(MessageType.ConnectionName);
            // Starts in add mode with empty boxes and only Adicionar enabled.
            limpiar();
        }        

        private void radBtnAdicionar_Click(object sender, EventArgs e)
        {
            // Whitespace-only input is rejected, but the untrimmed text is what gets compared and
            // stored, so " srv" and "srv" count as different servers.
            if (txtSever.Text.Trim() != "" && txtFilter.Text.Trim() != "")
            {
                // Both branches add the same way; on an empty grid the duplicate loop would simply
                // have nothing to check.
                if (dgvConection.Rows.Count > 0)
                {

                    foreach (DataGridViewRow line in dgvConection.Rows)
                    {
                        // The match ignores case: with SRV1 in the grid, typing srv1 shows
                        // ErrorServer and adds nothing.
                        if (line.Cells[0].Value.ToString().ToUpper() == txtSever.Text.ToUpper())
                        {
                            MessageBox.Show(this, WinTools.GetMessage(MessageType.ErrorServer), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    dgvConection.Rows.Add(txtSever.Text, txtFilter.Text);
                    limpiar();
                    return;
                }
                else
                {
                    dgvConection.Rows.Add(txtSever.Text, txtFilter.Text);
                    limpiar();
                    return;
                }
            }
            else {
                MessageBox.Show(this, WinTools.GetMessage(MessageType.CONFIGSERVERFILTER), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Actualiza los elementos
        /// </summary>
        private void radBtnSalir_Click(object sender, EventArgs e)
        {
            // The caller's list is rebuilt from the grid, so rows added, edited or deleted here
            // reach it only through this button. Closing the window any other way leaves the list
            // untouched. ListConection must be set here, unlike in Shown, which checks for null.
            ListConection.Items.Clear();
            foreach (DataGridViewRow row in dgvConection.Rows)
            {
                ListConection.Items.Add(new ListViewItem(new string[] { row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString() }));
            }
            Close();
        }

        /// <summary>
        /// Elimina la conexion 
        /// </summary>
        private void radBtnDelete_Click(object sender, EventArgs e)
        {
            // indexReg is the row from the last cell click, since this button is enabled only in
            // that handler. limpiar then disables the button again.
            this.dgvConection.Rows.RemoveAt(this.indexReg);
            limpiar();
        }

        private void FrmConection_Shown(object sender, EventArgs e)
        {
            if (ListConection != null)
            {
                // Rows are cleared before the load so the grid mirrors ListConection exactly.
                dgvConection.Rows.Clear();
                if (ListConection.Items.Count > 0)
                {
                    foreach (ListViewItem row in ListConection.Items)
                    {
                        dgvConection.Rows.Add(row.Text, row.SubItems[1].Text);
                    }
                }
            }
        }

        /// <summary>
        /// Actualiza el servidor y el filtro
        /// </summary>
        private void radBtnEdit_Click(object sender, EventArgs e)
        {
            if (txtSever.Text.Trim() != "" && txtFilter.Text.Trim() != "")
            {
                // The server may not be one another row already has, as on add.
                foreach (DataGridViewRow line in dgvConection.Rows)
                {
                    // Skipping the edited row lets a change of case or filter alone pass, such as
                    // renaming srv1 to SRV1 on the same row.
                    if (line.Index != indexReg && line.Cells[0].Value.ToString().ToUpper() == txtSever.Text.ToUpper())
                    {
                        MessageBox.Show(this, WinTools.GetMessage(MessageType.ErrorServer), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                dgvConection[0, indexReg].Value = txtSever.Text;
                dgvConection[1, indexReg].Value = txtFilter.Text;
                limpiar();
                return;
            }

            MessageBox.Show(this, WinTools.GetMessage(MessageType.CONFIGSERVERFILTER), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        /// <summary>
        /// Carga el servidor y filtro de la conexion clikeada
        /// </summary>
        private void dgvConection_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Switches to edit mode; limpiar returns to add mode. A header click on an empty grid
            // has no row.
            if (dgvConection.CurrentRow == null)
                return;
            this.indexReg = dgvConection.CurrentRow.Index;
            // Cell values are strings here, since every row is added or edited with strings from
            // text boxes or list items.
            txtSever.Text = dgvConection[0, indexReg].Value.ToString();
            txtFilter.Text = dgvConection[1, indexReg].Value.ToString();
            radBtnAdicionar.Enabled = false;
            radBtnEdit.Enabled = true;
            radBtnDelete.Enabled = true;
        }

        /// <summary>
        /// Limpia los cuadros de texto
        /// </summary>
        private void limpiar()
        {
            // Returning to add mode keeps Aplicar and Eliminar from acting on a stale indexReg
            // until another row is clicked.
            radBtnAdicionar.Enabled = true;
            radBtnEdit.Enabled = false;
            radBtnDelete.Enabled = false;
            txtSever.Text = "";
            txtFilter.Text = "";
        }

        private void radBtnNew_Click(object sender, EventArgs e)
        {
            // Clears only the boxes and the mode; grid rows are untouched.
            limpiar();
        }
    }
}
