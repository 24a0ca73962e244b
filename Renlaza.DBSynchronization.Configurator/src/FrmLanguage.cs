using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Renlaza.DBSynchronization.Configurator.Properties;

namespace Renlaza.DBSynchronization.Configurator
{
    /// <summary>
    /// Chooses the language of the messages: Spanish, English or Portuguese (the flags es, us, br).
    /// </summary>
    public class FrmLanguage : Form
    {
        public FrmLanguage()
        {
            // Mono keeps a closed dialog's owner, and its finalizer then detaches it off the UI
            // thread, which ends the process; it is detached here, on the UI thread.
            FormClosed += (sender, e) => Owner = null;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLanguage));
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
            panel.Controls.Add(LanguageButton(resources.GetString("cmdSpanish.Text"), Resources.es, "es"));
            panel.Controls.Add(LanguageButton(resources.GetString("cmdEnglish.Text"), Resources.us, "en-US"));
            panel.Controls.Add(LanguageButton(resources.GetString("cmdPortuguese.Text"), Resources.br, "pt-BR"));
            Controls.Add(panel);
            Text = resources.GetString("$this.Text");
            ClientSize = new System.Drawing.Size(390, 60);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
        }

        private Button LanguageButton(string text, System.Drawing.Image flag, string culture)
        {
            Button button = new Button { Text = text, Image = flag, TextImageRelation = TextImageRelation.ImageBeforeText, Width = 115, Name = culture };
            button.Click += (sender, e) => SelectLanguage(culture);
            return button;
        }

        /// <summary>Makes the culture the one messages are shown in, and closes.</summary>
        public void SelectLanguage(string culture)
        {
            CultureInfo selected = new CultureInfo(culture);
            Application.CurrentCulture = selected;
            Thread.CurrentThread.CurrentUICulture = selected;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
