using System.Windows.Forms;

namespace Renlaza.DBSynchronization.Configurator
{
    /// <summary>
    /// Asks for the name of a project; OK closes it with the trimmed name in ProjectName.
    /// </summary>
    public class FrmTenantName : Form
    {
        private readonly TextBox txtName = new TextBox();

        public FrmTenantName()
        {
            // Mono keeps a closed dialog's owner, and its finalizer then detaches it off the UI
            // thread, which ends the process; it is detached here, on the UI thread.
            FormClosed += (sender, e) => Owner = null;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTenantName));
            Button cmdOk = new Button { Text = resources.GetString("cmdOk.Text"), DialogResult = DialogResult.OK, Location = new System.Drawing.Point(150, 60) };
            Button cmdCancel = new Button { Text = resources.GetString("cmdCancel.Text"), DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(235, 60) };
            Label lblName = new Label { Text = resources.GetString("lblName.Text"), Location = new System.Drawing.Point(12, 15), AutoSize = true };
            txtName.SetBounds(12, 33, 298, 20);
            txtName.MaxLength = 50;
            Controls.AddRange(new Control[] { lblName, txtName, cmdOk, cmdCancel });
            Text = resources.GetString("$this.Text");
            ClientSize = new System.Drawing.Size(322, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
        }

        public string ProjectName
        {
            get { return txtName.Text.Trim(); }
            set { txtName.Text = value; }
        }
    }
}
