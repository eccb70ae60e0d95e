/*
 * The main window. It picks the device name that Program.fp.init later opens, and hosts the
 * System, Reports and Programming pages. Device names come from the OPOS registry subkeys, falling
 * back to one fixed name. The last name used is stored in the current user's registry and restored
 * at start. The static Info and Err helpers show messages owned by Program.main_form. Once the
 * form is shown, the printer's country decides whether the System page switches to its BG layout.
 */
using System;
using System.Windows.Forms;

using Microsoft.Win32;

namespace CommTool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Each subkey name under this key is offered as a device name.
        /// </summary>
        private const string opos_key = @"SOFTWARE\OLEforRetail\ServiceOPOS\FiscalPrinter";
        private const string app_key = @"SOFTWARE\Normevio\CommTool";

        public MainForm()
        {
            InitializeComponent();

            //devices of the OPOS registry, else the default one
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(opos_key))
                if (key != null)
                    device_nameComboBox.Items.AddRange(key.GetSubKeyNames());
            // When the OPOS key is missing or has no subkeys, one fixed name is offered instead.
            if (device_nameComboBox.Items.Count == 0)
                device_nameComboBox.Items.Add("NormevioFP");
            object last = null;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(app_key))
                if (key != null)
                    last = key.GetValue("LastDeviceName");
            // The TextChanged handler is already attached at this point. Setting Text therefore
            // also writes the chosen name back to the registry.
            device_nameComboBox.Text = last != null ? last.ToString() : device_nameComboBox.Items[0].ToString();
        }

        public static void Info(string text)
        {
            Info(text, "CommTool");
        }

        public static void Info(string text, string caption)
        {
            // An empty caption falls back to "CommTool".
            MessageBox.Show(Program.main_form, text, caption.Length > 0 ? caption : "CommTool", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Err(string text)
        {
            MessageBox.Show(Program.main_form, text, "CommTool", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void device_nameComboBox_TextChanged(object sender, EventArgs e)
        {
            // CreateSubKey opens the key or creates it, and every keystroke is stored. Because
            // init compares the open device's name with this text, the next command closes the old
            // device and opens the new one.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(app_key))
                key.SetValue("LastDeviceName", device_nameComboBox.Text);
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                Program.fp.init();
                int cmd = 9;
                string country = "Country";
                // DirectIO 9 with cmd 9 returns the country code in the data string. A failing
                // result code throws through _e.
                Program._e(Program.opos_fp.DirectIO(9, ref cmd, ref country), "Country");
                // The comparison ignores case, so "bg" also switches the page.
                if (country.ToUpper() == "BG")
                    systemUC.switchToBG();
            }
            catch { /* no device yet: the pages report it */ }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelDevice = new System.Windows.Forms.Label();
            this.device_nameComboBox = new System.Windows.Forms.ComboBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageSystem = new System.Windows.Forms.TabPage();
            this.tabPageReports = new System.Windows.Forms.TabPage();
            this.tabPageProgramming = new System.Windows.Forms.TabPage();
            this.systemUC = new CommTool.SystemUC();
            this.reportsUC = new CommTool.ReportsUC();
            this.programmingUC = new CommTool.ProgrammingUC();
            this.tabControl.SuspendLayout();
            this.tabPageSystem.SuspendLayout();
            this.tabPageReports.SuspendLayout();
            this.tabPageProgramming.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.Location = new System.Drawing.Point(12, 15);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Text = "Uređaj";
            // 
            // device_nameComboBox
            // 
            this.device_nameComboBox.Location = new System.Drawing.Point(80, 12);
            this.device_nameComboBox.Name = "device_nameComboBox";
            this.device_nameComboBox.Size = new System.Drawing.Size(220, 21);
            this.device_nameComboBox.TabIndex = 0;
            this.device_nameComboBox.TextChanged += new System.EventHandler(this.device_nameComboBox_TextChanged);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPageSystem);
            this.tabControl.Controls.Add(this.tabPageReports);
            this.tabControl.Controls.Add(this.tabPageProgramming);
            this.tabControl.Location = new System.Drawing.Point(12, 42);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(576, 640);
            this.tabControl.TabIndex = 1;
            // 
            // tabPageSystem
            // 
            this.tabPageSystem.Controls.Add(this.systemUC);
            this.tabPageSystem.Name = "tabPageSystem";
            this.tabPageSystem.Text = "Sistem";
            // 
            // tabPageReports
            // 
            this.tabPageReports.Controls.Add(this.reportsUC);
            this.tabPageReports.Name = "tabPageReports";
            this.tabPageReports.Text = "Izvještaji";
            // 
            // tabPageProgramming
            // 
            this.tabPageProgramming.Controls.Add(this.programmingUC);
            this.tabPageProgramming.Name = "tabPageProgramming";
            this.tabPageProgramming.Text = "Programiranje";
            // 
            // systemUC
            // 
            this.systemUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.systemUC.Name = "systemUC";
            // 
            // reportsUC
            // 
            this.reportsUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportsUC.Name = "reportsUC";
            // 
            // programmingUC
            // 
            this.programmingUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.programmingUC.Name = "programmingUC";
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(600, 694);
            this.Controls.Add(this.labelDevice);
            this.Controls.Add(this.device_nameComboBox);
            this.Controls.Add(this.tabControl);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CommTool";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.tabControl.ResumeLayout(false);
            this.tabPageSystem.ResumeLayout(false);
            this.tabPageReports.ResumeLayout(false);
            this.tabPageProgramming.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelDevice;
        public System.Windows.Forms.ComboBox device_nameComboBox;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageSystem;
        private System.Windows.Forms.TabPage tabPageReports;
        private System.Windows.Forms.TabPage tabPageProgramming;
        private CommTool.SystemUC systemUC;
        private CommTool.ReportsUC reportsUC;
        private CommTool.ProgrammingUC programmingUC;
    }
}
