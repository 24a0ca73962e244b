using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renlaza.DBSynchronization.Configurator
{
    /// <summary>
    /// Edits a project's sync period as a time span (d.hh:mm:ss). A text that is no time span is
    /// refused with the WRONG_TIMESPAN message and the last good value comes back.
    /// </summary>
    public class PeriodTime : UserControl
    {
        private readonly TextBox txtPeriod = new TextBox { Dock = DockStyle.Fill };
        private TimeSpan period = TimeSpan.Zero;

        public PeriodTime()
        {
            Controls.Add(txtPeriod);
            txtPeriod.Text = period.ToString();
            txtPeriod.Validating += txtPeriod_Validating;
        }

        /// <summary>The period in milliseconds.</summary>
        public double TotalMiliseconds
        {
            get
            {
                TimeSpan parsed;
                return TimeSpan.TryParse(txtPeriod.Text.Trim(), out parsed) && parsed >= TimeSpan.Zero ? parsed.TotalMilliseconds : period.TotalMilliseconds;
            }
            set
            {
                period = TimeSpan.FromMilliseconds(value);
                txtPeriod.Text = period.ToString();
            }
        }

        private void txtPeriod_Validating(object sender, CancelEventArgs e)
        {
            TimeSpan parsed;
            if (TimeSpan.TryParse(txtPeriod.Text.Trim(), out parsed) && parsed >= TimeSpan.Zero)
            {
                period = parsed;
            }
            else
            {
                MessageBox.Show(this, WinTools.GetMessage(MessageType.WRONG_TIMESPAN), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPeriod.Text = period.ToString();
            }
        }
    }
}
