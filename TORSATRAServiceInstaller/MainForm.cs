using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvelin.Common;

namespace TORSATRAServiceInstaller
{
    /// <summary>
    /// Lets the user choose or type a service name, edit the settings AppSettings stores for it
    /// (binary path, logon, password, startup type), and install or delete that service. Install
    /// stores the window's settings first, as Save does, since it installs from the stored ones.
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
            Text = new AppSettings().AppName;
            cboStartupType.SelectedIndex = 2;   //automatic
            LoadServiceNames();
        }

        /// <summary>
        /// Fills the service list with the names that have settings stored.
        /// </summary>
        private void LoadServiceNames()
        {
            ArrayList names = new ArrayList();
            new SLS_Registry(SLS_Registry.BuildApplicationSubKeyString()).GetChildSubKeys(ref names);
            cboService.Items.Clear();
            cboService.Items.AddRange(names.ToArray());
        }

        /// <summary>
        /// The settings of the chosen or typed service; none without a name, as AppSettings would
        /// then work on the key that holds every service's settings.
        /// </summary>
        private AppSettings ChosenSettings()
        {
            if (0 < cboService.Text.Length)
                return new AppSettings(cboService.Text);
            MessageBox.Show("Choose or type a service name.", Text);
            return null;
        }

        /// <summary>
        /// Shows a result in a message box, or the Windows error text when the call failed.
        /// </summary>
        private void ShowResult(AppSettings settings, bool succeeded, string done)
        {
            if (succeeded)
                MessageBox.Show(String.Format(done, settings.ServiceName), settings.AppName);
            else
                MessageBox.Show(new Win32Exception(settings.GetLastWinError).Message, settings.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void cboService_SelectedIndexChanged(object sender, EventArgs e)
        {
            AppSettings settings = new AppSettings(cboService.SelectedItem.ToString());
            txtBinaryPath.Text = settings.BinaryPath;
            txtLogon.Text = settings.Logon;
            txtPassword.Text = settings.Password;
            cboStartupType.SelectedIndex = (int)settings.StartupType;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (dlgBinaryPath.ShowDialog(this) == DialogResult.OK)
                txtBinaryPath.Text = dlgBinaryPath.FileName;
        }

        /// <summary>
        /// Stores the window's fields as the chosen or typed service's settings; none without a name.
        /// </summary>
        private AppSettings SaveSettings()
        {
            AppSettings settings = ChosenSettings();
            if (settings == null)
                return null;
            settings.BinaryPath = txtBinaryPath.Text;
            settings.Logon = txtLogon.Text;
            settings.Password = txtPassword.Text;
            settings.StartupType = (uint)cboStartupType.SelectedIndex;
            LoadServiceNames();
            return settings;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            AppSettings settings = SaveSettings();
            if (settings == null)
                return;
            ShowResult(settings, true, "The settings of {0} are saved.");
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            AppSettings settings = SaveSettings();
            if (settings == null)
                return;
            ShowResult(settings, settings.InstallService(), "The service {0} is installed.");
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            AppSettings settings = ChosenSettings();
            if (settings == null)
                return;
            bool deleted = settings.DeleteService();
            LoadServiceNames();
            ShowResult(settings, deleted, "The service {0} is deleted.");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
