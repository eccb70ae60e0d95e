/*
 * Builds a Windows Forms panel of maintenance actions for a fiscal printer. It reads identifiers,
 * version, free memory and clock, edits stored parameters, uploads and prints logos, runs
 * diagnostics, dumps memory to a file and reads or writes a greeting line. Every device handler
 * except the dump and log buttons calls fp.init() before its device call and passes any exception
 * to Program.err, so a failed click does not break the panel. The fp and opos_fp properties read
 * and write the Program fields, so this panel holds no connection of its own. The only state kept
 * between clicks is m_Param, which the get-parameters and set-parameters buttons share.
 */
using System; 
using System.Drawing;
using System.Windows.Forms;

namespace CommTool 
{
    public class SystemUC : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Parameter block cached by butGetParam_Click and reused by butSetParam_Click, so fields
        /// that have no control here keep the values the device returned.
        /// </summary>
        private Normevio.FP.Parameters m_Param;
        /// <summary>
        /// Reads and writes Program.fp directly, so replacing it here replaces it for every user of
        /// Program.fp.
        /// </summary>
        Normevio.FP fp{ get { return Program.fp; } set { Program.fp = value; } }
        POS.Devices.OPOSFiscalPrinterClass opos_fp { get { return Program.opos_fp; } set { Program.opos_fp = value; } }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbExtDispControl;
        private System.Windows.Forms.CheckBox cbCutterControl;
        private System.Windows.Forms.CheckBox cbDrawerControl;
        private System.Windows.Forms.CheckBox cbPrintLogo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbPosNum;
        private System.Windows.Forms.GroupBox groupboxLogo;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btPrintDiagnostic;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox combbLogoNum;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button butPrintLogo;
        private System.Windows.Forms.Button butLoadLogo;
        private System.Windows.Forms.Button butSetParam;
        private System.Windows.Forms.Button butGetParam;
        private System.Windows.Forms.Button butLogMonitor;
        private System.Windows.Forms.OpenFileDialog openFileDialogLogo;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxMemory;
        private System.Windows.Forms.Button buttonAUDump;
        private System.Windows.Forms.SaveFileDialog saveFileDialogAUDump;
        private System.Windows.Forms.Button butOpenCashDrawer;
        private System.Windows.Forms.Button butGPRS;
        private System.Windows.Forms.Button butSd;
        private System.Windows.Forms.Button butLineDisplay;
        private System.Windows.Forms.CheckBox cbDetailedReport;
	    private System.Windows.Forms.GroupBox greetingGroupBox;
	    private System.Windows.Forms.Button butSetGreeting;
	    private System.Windows.Forms.Button butGetGreeting;
	    private System.Windows.Forms.TextBox tbGreeting;

		/// <summary>
		/// Forwards a return code and a label for the operation to Program._e; used for the
		/// DirectIO result in butLoadLogo_Click.
		/// </summary>
		int _e(int ret_code, string fn) { return Program._e(ret_code, fn); }

        public SystemUC()
        {
            InitializeComponent();
			// Indexes are set here because InitializeComponent fills the items first. Both combos
			// are DropDownList, so combbLogoNum.Text is then "0".
			combbLogoNum.SelectedIndex = 0;
            comboBoxMemory.SelectedIndex = 0;
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            try
            {
                fp.init();
                string str = fp.GetFactoryNumber();
                if (str.Length > 0)	MainForm.Info("Tvornički broj uređaja:  " + str, "");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }	  

        private void button1_Click(object sender, System.EventArgs e)
        {
            try
            {
                fp.init();
                string str = fp.GetFiscalNumber();
                if (str.Length > 0) MainForm.Info("Fiskalni broj uređaja:  " + str, "");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        /// <summary>
        /// When the returned string holds a ';', splits it at the first one: "123;456" shows JIB
        /// "123" and PIB "456". Without a ';' the whole string is shown under one label, and an
        /// empty string shows nothing.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            try
            {
                fp.init();
                string str = fp.GetTaxNumber();
                if (str.Length > 0)
                {
                    int pos = str.IndexOf(';');
                    if (pos != -1)
                    {
                        string jib = str.Substring(0, pos);
                        pos++;
                        string pib = str.Substring(pos);
                        MainForm.Info(" JIB: " + jib + "\n PIB: " + pib, "Poreski broj uređaja");
                    }
                    else MainForm.Info("Poreski broj uređaja:  " + str, "");
                }
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            try
            {
                fp.init();
                int iVal = fp.GetFreeFiscMemBlocks();
                // A negative count is not shown, so no message appears in that case.
                if (iVal >= 0) MainForm.Info("Slobodnih blokova fiskalne memorije:  " + iVal.ToString(), "");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void button5_Click(object sender, System.EventArgs e)
        {
            try
            {
                fp.init();
                string str = fp.GetVersion();
                if (str.Length > 0) MainForm.Info(" Verzija:  " + str, "Verzija");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void button6_Click(object sender, System.EventArgs e)
        {
            try
            {
                fp.init();
                DateTime? dt = fp.GetDateTime();
                // A null result shows no message.
                if (dt.HasValue) MainForm.Info("Datum i vrijeme u uređaju:  " + dt.ToString(), "");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void btPrintDiagnostic_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                fp.Diagnostic();
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }			
        }

        /// <summary>
        /// Copies the device parameters into the checkboxes and the POS number box, and keeps the
        /// whole block in m_Param for the next save.
        /// </summary>
        private void butGetParam_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                m_Param = fp.GetParameters();
                cbPrintLogo.Checked = m_Param.PrintLogo;
                cbDrawerControl.Checked = m_Param.OpenCashDrawer;
                cbCutterControl.Checked = m_Param.AutoCut;
                cbExtDispControl.Checked = m_Param.TransparentDisplay;
                cbDetailedReport.Checked = m_Param.DetailedArticleReport;
                tbPosNum.Text = m_Param.POSNumber.ToString();
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        /// <summary>
        /// Writes the form values back through Bosna_SetParameters. If parameters were never
        /// fetched, it reads them from the device first, so fields not on the form keep their
        /// stored values instead of defaults.
        /// </summary>
        private void butSetParam_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                if (m_Param == null) { m_Param = fp.GetParameters(); }
                m_Param.PrintLogo = cbPrintLogo.Checked;
                m_Param.OpenCashDrawer = cbDrawerControl.Checked;
                m_Param.AutoCut = cbCutterControl.Checked;
                m_Param.TransparentDisplay = cbExtDispControl.Checked;
                m_Param.DetailedArticleReport = cbDetailedReport.Checked;
                // int.Parse throws on empty or non-numeric text, which goes to Program.err before
                // anything is sent. By then the checkbox values are already written into m_Param.
                m_Param.POSNumber = int.Parse(tbPosNum.Text);
                fp.Bosna_SetParameters(m_Param);
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void butLoadLogo_Click(object sender, EventArgs e)
        {
            if (openFileDialogLogo.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    fp.init();
                    int cmd = 11;
                    // Joins the selected logo number and the chosen path with '<'. For example,
                    // logo 2 and C:\logo.bmp give "2<C:\logo.bmp". This is passed by ref to
                    // DirectIO together with cmd.
                    string data = string.Format("{0}<{1}", combbLogoNum.Text, openFileDialogLogo.FileName);
                    _e(opos_fp.DirectIO(9, ref cmd, ref data), "Upload Logo");
                }
                catch (Exception ex)
                {
                    Program.err(ex);
                }
            }
        }

        private void butPrintLogo_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                // The selected logo number is formatted into the command text, so logo 3 sends
                // "l3".
                fp.SendCommand(false, "l{0}", combbLogoNum.Text);
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        /// <summary>
        /// The msg array and the "PFAO" letters are both indexed by comboBoxMemory.SelectedIndex,
        /// so their order must match the combo items here and in switchToBG. Unlike the other
        /// device buttons, this one calls neither fp.init nor its own try/catch.
        /// </summary>
        private void buttonAUDump_Click(object sender, EventArgs e)
        {
            string[] msg = new string[] { "Učitavanje programske memorije", "Učitavanje fiskalne memorije", "Učitavanje flash memorije", "Učitavanje operativne memorije" };
            if (saveFileDialogAUDump.ShowDialog() == DialogResult.OK)
            {
                // Builds "<letter>><path>". For example, index 1 with D:\x.bin gives "F>D:\x.bin",
                // and msg[1] is passed as the message text.
                Program.direct_io_sys(268, String.Format("{0}>{1}", "PFAO".Substring(comboBoxMemory.SelectedIndex, 1), saveFileDialogAUDump.FileName), msg[comboBoxMemory.SelectedIndex] );
            }
        }

        private void butLogMonitor_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start on a file path opens it with the application associated with its
                // type; nothing happens when no log file is set.
                if( Program.log_file.Length > 0 ) System.Diagnostics.Process.Start(Program.log_file);
            }
            catch (Exception ex)
            {
                // Failures to open the log are shown as a warning box rather than through
                // Program.err.
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void SystemUC_Load(object sender, EventArgs e)
        {

        }

        private void butOpenCashDrawer_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                fp.SendCommand(true, "*");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }			
        }

        private void butLineDisplay_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                fp.DisplayLine1("TEST");
                fp.DisplayLine2(" OK ");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }			
        }

        private void butSd_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                fp.SendCommand(true, "\"S");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }			
        }

        private void butGPRS_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                fp.SendCommand(true, "\"G");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }			
        }

	    private void butGetGreeting_Click(object sender, EventArgs e)
	    {
		    try
		    {
			    fp.init();
			    string result = fp.SendCommandGetString("i0");
			    // Drops the first two characters of the reply, then trims ';' from both ends, then
			    // trailing whitespace. For example, "xxHello  ;" becomes "Hello". A reply shorter
			    // than two characters makes Substring throw, which Program.err reports.
			    tbGreeting.Text = result.Substring(2).Trim(';').TrimEnd();
		    }
		    catch (Exception ex)
		    {
			    Program.err(ex);
		    }
	    }

	    private void butSetGreeting_Click(object sender, EventArgs e)
	    {
		    try
		    {
			    fp.init();
			    // Trailing spaces are removed before the text is sent as header line '0'.
			    // tbGreeting.MaxLength limits typed input to 20 characters.
			    fp.SetHeaderLine('0', tbGreeting.Text.TrimEnd());
		    }
		    catch (Exception ex)
		    {
			    Program.err(ex);
		    }
	    }

        /// <summary>
        /// Replaces the captions with Bulgarian text and rebuilds the memory list in the same
        /// order, so buttonAUDump_Click's indexes still line up. It also adds a clear-display
        /// button, so it needs the controls from the constructor.
        /// </summary>
        public void switchToBG()
        {
            button1.Text = "Фискален номер";
            button2.Text = "Фабричен номер";
            button4.Text = "Свободна фискална памет";
            button5.Text = "Версия";
            button6.Text = "Дата/час";
            groupBox1.Text = "Четене";
            groupBox2.Text = "Параметри";
            cbDetailedReport.Text = "Детайлен репорт по артикули";
            butSetParam.Text = "Запиши";
            butGetParam.Text = "Изтегли";
            label1.Text = "POS номер";
            cbExtDispControl.Text = "Контрол на външен дисплей";
            cbCutterControl.Text = "Контрол на резач";
            cbDrawerControl.Text = "Контрол на чекмедже";
            cbPrintLogo.Text = "Изписване на лого";
            groupboxLogo.Text = "Лого";
            butPrintLogo.Text = "Принтирай";
            butLoadLogo.Text = "Запис на лого";
            label2.Text = "Номер лого";
            groupBox3.Text = "Диагностика";
            butLineDisplay.Text = "Външен дисплей";
            butOpenCashDrawer.Text = "Чекмедже";
            btPrintDiagnostic.Text = "Принтер";
            groupBox4.Text = "Лог файл";
            butLogMonitor.Text = "Преглед";
            openFileDialogLogo.Title = "Избор на лого файл за качване";
            groupBox5.Text = "Сваляне на памет";
            buttonAUDump.Text = "Изтегли";
            label3.Text = "Тип памет";
            comboBoxMemory.Items.Clear();
            comboBoxMemory.Items.AddRange(new object[] { "Програмна памет", "Фискална памет", "Флаш памет", "Оперативна памет"});
            comboBoxMemory.SelectedIndex = 0;
            greetingGroupBox.Text = "Поздрав";
            butSetGreeting.Text = "Запиши";
            butGetGreeting.Text = "Изтегли";

			// Bulgaria: add Low-Level clear display button
			int SHIFT = 65;
			// Shrinks the display button by SHIFT and puts the new button right after it. With
			// width 147 at X 22, the old button becomes 82 wide and the new one starts at X 104,
			// 65 wide, ending at 169 where the old button ended.
			butLineDisplay.Size = new Size(butLineDisplay.Width - SHIFT, butLineDisplay.Height);
			System.Windows.Forms.Button butClearDisp = new System.Windows.Forms.Button();
			butClearDisp.Location = new System.Drawing.Point(butLineDisplay.Location.X + butLineDisplay.Width, butLineDisplay.Location.Y);
			groupBox3.Controls.Add(butClearDisp);
			butClearDisp.Size = new System.Drawing.Size(SHIFT, butLineDisplay.Height);
			butClearDisp.Text = "Изчисти";
			butLineDisplay.Text = "Дисплей";
			// The anonymous handler drops the sender and event arguments and calls
			// btClearDisp_Click directly.
			butClearDisp.Click += new System.EventHandler(delegate (object s, EventArgs e) { btClearDisp_Click(); } );
		}

		/// <summary>
		/// Public and parameterless so both the runtime-added button and outside callers can clear
		/// the customer display.
		/// </summary>
		public void btClearDisp_Click()
		{
			try
			{
				fp.init();
				fp.ClearDisplay();
			}
			catch (Exception ex)
			{
				Program.err(ex);
			}			
		}			
		
        /// <summary>
        /// Disposes the designer component container only when called from Dispose(), not from a
        /// finalizer. Child controls are released by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control, wires each button's Click handler and adds the group
        /// boxes to the panel. Layout is suspended while properties are set and resumed at the end
        /// so the controls are arranged once.
        /// </summary>
        private void InitializeComponent()
        {
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbDetailedReport = new System.Windows.Forms.CheckBox();
            this.butSetParam = new System.Windows.Forms.Button();
            this.butGetParam = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbPosNum = new System.Windows.Forms.TextBox();
            this.cbExtDispControl = new System.Windows.Forms.CheckBox();
            this.cbCutterControl = new System.Windows.Forms.CheckBox();
            this.cbDrawerControl = new System.Windows.Forms.CheckBox();
            this.cbPrintLogo = new System.Windows.Forms.CheckBox();
            this.groupboxLogo = new System.Windows.Forms.GroupBox();
            this.butPrintLogo = new System.Windows.Forms.Button();
            this.butLoadLogo = new System.Windows.Forms.Button();
            this.combbLogoNum = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.butGPRS = new System.Windows.Forms.Button();
            this.butSd = new System.Windows.Forms.Button();
            this.butLineDisplay = new System.Windows.Forms.Button();
            this.butOpenCashDrawer = new System.Windows.Forms.Button();
            this.btPrintDiagnostic = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.butLogMonitor = new System.Windows.Forms.Button();
            this.openFileDialogLogo = new System.Windows.Forms.OpenFileDialog();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonAUDump = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxMemory = new System.Windows.Forms.ComboBox();
            this.saveFileDialogAUDump = new System.Windows.Forms.SaveFileDialog();
            this.greetingGroupBox = new System.Windows.Forms.GroupBox();
            this.butSetGreeting = new System.Windows.Forms.Button();
            this.butGetGreeting = new System.Windows.Forms.Button();
            this.tbGreeting = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupboxLogo.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.greetingGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(22, 76);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(147, 23);
            this.button1.TabIndex = 32;
            this.button1.Text = "Fiskalni broj";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(22, 47);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(147, 23);
            this.button2.TabIndex = 33;
            this.button2.Text = "Tvornički broj";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(22, 163);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(147, 23);
            this.button3.TabIndex = 34;
            this.button3.Text = "JIB && PIB";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(22, 105);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(147, 23);
            this.button4.TabIndex = 35;
            this.button4.Text = "Slobodna fiskalna memorija";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(22, 134);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(147, 23);
            this.button5.TabIndex = 36;
            this.button5.Text = "Verzija";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(22, 18);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(147, 23);
            this.button6.TabIndex = 37;
            this.button6.Text = "Datum/vrijeme";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button6);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.button5);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Location = new System.Drawing.Point(245, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(175, 204);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Čitaj";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbDetailedReport);
            this.groupBox2.Controls.Add(this.butSetParam);
            this.groupBox2.Controls.Add(this.butGetParam);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbPosNum);
            this.groupBox2.Controls.Add(this.cbExtDispControl);
            this.groupBox2.Controls.Add(this.cbCutterControl);
            this.groupBox2.Controls.Add(this.cbDrawerControl);
            this.groupBox2.Controls.Add(this.cbPrintLogo);
            this.groupBox2.Location = new System.Drawing.Point(14, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(190, 204);
            this.groupBox2.TabIndex = 39;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Parametri";
            // 
            // cbDetailedReport
            // 
            this.cbDetailedReport.AutoSize = true;
            this.cbDetailedReport.Location = new System.Drawing.Point(7, 109);
            this.cbDetailedReport.Name = "cbDetailedReport";
            this.cbDetailedReport.Size = new System.Drawing.Size(150, 17);
            this.cbDetailedReport.TabIndex = 8;
            this.cbDetailedReport.Text = "Detaljni raport po artiklima ";
            this.cbDetailedReport.UseVisualStyleBackColor = true;
            // 
            // butSetParam
            // 
            this.butSetParam.Location = new System.Drawing.Point(93, 163);
            this.butSetParam.Name = "butSetParam";
            this.butSetParam.Size = new System.Drawing.Size(83, 23);
            this.butSetParam.TabIndex = 7;
            this.butSetParam.Text = "Snimi";
            this.butSetParam.UseVisualStyleBackColor = true;
            this.butSetParam.Click += new System.EventHandler(this.butSetParam_Click);
            // 
            // butGetParam
            // 
            this.butGetParam.Location = new System.Drawing.Point(9, 163);
            this.butGetParam.Name = "butGetParam";
            this.butGetParam.Size = new System.Drawing.Size(74, 23);
            this.butGetParam.TabIndex = 6;
            this.butGetParam.Text = "Preuzmi";
            this.butGetParam.UseVisualStyleBackColor = true;
            this.butGetParam.Click += new System.EventHandler(this.butGetParam_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 139);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Broj kase/printera";
            // 
            // tbPosNum
            // 
            this.tbPosNum.Location = new System.Drawing.Point(96, 133);
            this.tbPosNum.Name = "tbPosNum";
            this.tbPosNum.Size = new System.Drawing.Size(80, 20);
            this.tbPosNum.TabIndex = 4;
            // 
            // cbExtDispControl
            // 
            this.cbExtDispControl.AutoSize = true;
            this.cbExtDispControl.Location = new System.Drawing.Point(7, 88);
            this.cbExtDispControl.Name = "cbExtDispControl";
            this.cbExtDispControl.Size = new System.Drawing.Size(149, 17);
            this.cbExtDispControl.TabIndex = 3;
            this.cbExtDispControl.Text = "Kontrola vanjskog displeja";
            this.cbExtDispControl.UseVisualStyleBackColor = true;
            // 
            // cbCutterControl
            // 
            this.cbCutterControl.AutoSize = true;
            this.cbCutterControl.Location = new System.Drawing.Point(7, 65);
            this.cbCutterControl.Name = "cbCutterControl";
            this.cbCutterControl.Size = new System.Drawing.Size(100, 17);
            this.cbCutterControl.TabIndex = 2;
            this.cbCutterControl.Text = "Kontrola rezača";
            this.cbCutterControl.UseVisualStyleBackColor = true;
            // 
            // cbDrawerControl
            // 
            this.cbDrawerControl.AutoSize = true;
            this.cbDrawerControl.Location = new System.Drawing.Point(7, 42);
            this.cbDrawerControl.Name = "cbDrawerControl";
            this.cbDrawerControl.Size = new System.Drawing.Size(96, 17);
            this.cbDrawerControl.TabIndex = 1;
            this.cbDrawerControl.Text = "Kontrola ladice";
            this.cbDrawerControl.UseVisualStyleBackColor = true;
            // 
            // cbPrintLogo
            // 
            this.cbPrintLogo.AutoSize = true;
            this.cbPrintLogo.Location = new System.Drawing.Point(7, 19);
            this.cbPrintLogo.Name = "cbPrintLogo";
            this.cbPrintLogo.Size = new System.Drawing.Size(72, 17);
            this.cbPrintLogo.TabIndex = 0;
            this.cbPrintLogo.Text = "Ispiši logo";
            this.cbPrintLogo.UseVisualStyleBackColor = true;
            // 
            // groupboxLogo
            // 
            this.groupboxLogo.Controls.Add(this.butPrintLogo);
            this.groupboxLogo.Controls.Add(this.butLoadLogo);
            this.groupboxLogo.Controls.Add(this.combbLogoNum);
            this.groupboxLogo.Controls.Add(this.label2);
            this.groupboxLogo.Location = new System.Drawing.Point(14, 226);
            this.groupboxLogo.Name = "groupboxLogo";
            this.groupboxLogo.Size = new System.Drawing.Size(190, 111);
            this.groupboxLogo.TabIndex = 40;
            this.groupboxLogo.TabStop = false;
            this.groupboxLogo.Text = "Logo";
            // 
            // butPrintLogo
            // 
            this.butPrintLogo.Location = new System.Drawing.Point(93, 77);
            this.butPrintLogo.Name = "butPrintLogo";
            this.butPrintLogo.Size = new System.Drawing.Size(84, 23);
            this.butPrintLogo.TabIndex = 3;
            this.butPrintLogo.Text = "Ispis";
            this.butPrintLogo.UseVisualStyleBackColor = true;
            this.butPrintLogo.Click += new System.EventHandler(this.butPrintLogo_Click);
            // 
            // butLoadLogo
            // 
            this.butLoadLogo.Location = new System.Drawing.Point(9, 77);
            this.butLoadLogo.Name = "butLoadLogo";
            this.butLoadLogo.Size = new System.Drawing.Size(74, 23);
            this.butLoadLogo.TabIndex = 2;
            this.butLoadLogo.Text = "Učitaj novi";
            this.butLoadLogo.UseVisualStyleBackColor = true;
            this.butLoadLogo.Click += new System.EventHandler(this.butLoadLogo_Click);
            // 
            // combbLogoNum
            // 
            this.combbLogoNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combbLogoNum.FormattingEnabled = true;
            this.combbLogoNum.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.combbLogoNum.Location = new System.Drawing.Point(92, 21);
            this.combbLogoNum.Name = "combbLogoNum";
            this.combbLogoNum.Size = new System.Drawing.Size(84, 21);
            this.combbLogoNum.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Logo broj";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.butGPRS);
            this.groupBox3.Controls.Add(this.butSd);
            this.groupBox3.Controls.Add(this.butLineDisplay);
            this.groupBox3.Controls.Add(this.butOpenCashDrawer);
            this.groupBox3.Controls.Add(this.btPrintDiagnostic);
            this.groupBox3.Location = new System.Drawing.Point(245, 226);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(175, 168);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dijagnostika";
            // 
            // butGPRS
            // 
            this.butGPRS.Location = new System.Drawing.Point(22, 137);
            this.butGPRS.Name = "butGPRS";
            this.butGPRS.Size = new System.Drawing.Size(147, 23);
            this.butGPRS.TabIndex = 4;
            this.butGPRS.Text = "GPRS";
            this.butGPRS.UseVisualStyleBackColor = true;
            this.butGPRS.Click += new System.EventHandler(this.butGPRS_Click);
            // 
            // butSd
            // 
            this.butSd.Location = new System.Drawing.Point(22, 107);
            this.butSd.Name = "butSd";
            this.butSd.Size = new System.Drawing.Size(147, 23);
            this.butSd.TabIndex = 3;
            this.butSd.Text = "SD";
            this.butSd.UseVisualStyleBackColor = true;
            this.butSd.Click += new System.EventHandler(this.butSd_Click);
            // 
            // butLineDisplay
            // 
            this.butLineDisplay.Location = new System.Drawing.Point(22, 48);
            this.butLineDisplay.Name = "butLineDisplay";
            this.butLineDisplay.Size = new System.Drawing.Size(147, 23);
            this.butLineDisplay.TabIndex = 2;
            this.butLineDisplay.Text = "Displej za kupca";
            this.butLineDisplay.UseVisualStyleBackColor = true;
            this.butLineDisplay.Click += new System.EventHandler(this.butLineDisplay_Click);
            // 
            // butOpenCashDrawer
            // 
            this.butOpenCashDrawer.Location = new System.Drawing.Point(22, 19);
            this.butOpenCashDrawer.Name = "butOpenCashDrawer";
            this.butOpenCashDrawer.Size = new System.Drawing.Size(147, 23);
            this.butOpenCashDrawer.TabIndex = 1;
            this.butOpenCashDrawer.Text = "Ladica za novac";
            this.butOpenCashDrawer.UseVisualStyleBackColor = true;
            this.butOpenCashDrawer.Click += new System.EventHandler(this.butOpenCashDrawer_Click);
            // 
            // btPrintDiagnostic
            // 
            this.btPrintDiagnostic.Location = new System.Drawing.Point(22, 77);
            this.btPrintDiagnostic.Name = "btPrintDiagnostic";
            this.btPrintDiagnostic.Size = new System.Drawing.Size(147, 23);
            this.btPrintDiagnostic.TabIndex = 0;
            this.btPrintDiagnostic.Text = "Printera";
            this.btPrintDiagnostic.UseVisualStyleBackColor = true;
            this.btPrintDiagnostic.Click += new System.EventHandler(this.btPrintDiagnostic_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.butLogMonitor);
            this.groupBox4.Location = new System.Drawing.Point(14, 343);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(190, 51);
            this.groupBox4.TabIndex = 42;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Log datoteka";
            // 
            // butLogMonitor
            // 
            this.butLogMonitor.Location = new System.Drawing.Point(97, 20);
            this.butLogMonitor.Name = "butLogMonitor";
            this.butLogMonitor.Size = new System.Drawing.Size(80, 23);
            this.butLogMonitor.TabIndex = 0;
            this.butLogMonitor.Text = "Pregled";
            this.butLogMonitor.UseVisualStyleBackColor = true;
            this.butLogMonitor.Click += new System.EventHandler(this.butLogMonitor_Click);
            // 
            // openFileDialogLogo
            // 
            this.openFileDialogLogo.DefaultExt = "bmp";
            this.openFileDialogLogo.Filter = "BMP Files|*.bmp|All Files|*.*";
            this.openFileDialogLogo.Title = "IZABERI LOGO FILE ZA UČITAVANJE";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.buttonAUDump);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.comboBoxMemory);
            this.groupBox5.Location = new System.Drawing.Point(245, 400);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(175, 100);
            this.groupBox5.TabIndex = 43;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Učitavanje memorije";
            // 
            // buttonAUDump
            // 
            this.buttonAUDump.Location = new System.Drawing.Point(72, 67);
            this.buttonAUDump.Name = "buttonAUDump";
            this.buttonAUDump.Size = new System.Drawing.Size(97, 23);
            this.buttonAUDump.TabIndex = 1;
            this.buttonAUDump.Text = "Učitavanje";
            this.buttonAUDump.UseVisualStyleBackColor = true;
            this.buttonAUDump.Click += new System.EventHandler(this.buttonAUDump_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 24);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Vrsta memorija";
            // 
            // comboBoxMemory
            // 
            this.comboBoxMemory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMemory.FormattingEnabled = true;
            this.comboBoxMemory.Items.AddRange(new object[] {
            "Programska memorija",
            "Fiskalna memorija",
            "Flash memorija (artikal)",
            "Operativna memorija"});
            this.comboBoxMemory.Location = new System.Drawing.Point(9, 40);
            this.comboBoxMemory.Name = "comboBoxMemory";
            this.comboBoxMemory.Size = new System.Drawing.Size(160, 21);
            this.comboBoxMemory.TabIndex = 0;
            // 
            // saveFileDialogAUDump
            // 
            this.saveFileDialogAUDump.DefaultExt = "bin";
            this.saveFileDialogAUDump.Filter = "BIN Files|*.bin|All Files|*.*";
            // 
            // greetingGroupBox
            // 
            this.greetingGroupBox.Controls.Add(this.butSetGreeting);
            this.greetingGroupBox.Controls.Add(this.butGetGreeting);
            this.greetingGroupBox.Controls.Add(this.tbGreeting);
            this.greetingGroupBox.Location = new System.Drawing.Point(14, 400);
            this.greetingGroupBox.Name = "greetingGroupBox";
            this.greetingGroupBox.Size = new System.Drawing.Size(190, 100);
            this.greetingGroupBox.TabIndex = 44;
            this.greetingGroupBox.TabStop = false;
            this.greetingGroupBox.Text = "Pozdravna poruka";
            // 
            // butSetGreeting
            // 
            this.butSetGreeting.Location = new System.Drawing.Point(96, 66);
            this.butSetGreeting.Name = "butSetGreeting";
            this.butSetGreeting.Size = new System.Drawing.Size(81, 23);
            this.butSetGreeting.TabIndex = 10;
            this.butSetGreeting.Text = "Snimi";
            this.butSetGreeting.UseVisualStyleBackColor = true;
            this.butSetGreeting.Click += new System.EventHandler(this.butSetGreeting_Click);
            // 
            // butGetGreeting
            // 
            this.butGetGreeting.Location = new System.Drawing.Point(9, 67);
            this.butGetGreeting.Name = "butGetGreeting";
            this.butGetGreeting.Size = new System.Drawing.Size(74, 23);
            this.butGetGreeting.TabIndex = 9;
            this.butGetGreeting.Text = "Preuzmi";
            this.butGetGreeting.UseVisualStyleBackColor = true;
            this.butGetGreeting.Click += new System.EventHandler(this.butGetGreeting_Click);
            // 
            // tbGreeting
            // 
            this.tbGreeting.Location = new System.Drawing.Point(27, 40);
            this.tbGreeting.MaxLength = 20;
            this.tbGreeting.Name = "tbGreeting";
            this.tbGreeting.Size = new System.Drawing.Size(130, 20);
            this.tbGreeting.TabIndex = 8;
            // 
            // SystemUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.greetingGroupBox);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupboxLogo);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "SystemUC";
            this.Size = new System.Drawing.Size(488, 503);
            this.Load += new System.EventHandler(this.SystemUC_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupboxLogo.ResumeLayout(false);
            this.groupboxLogo.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.greetingGroupBox.ResumeLayout(false);
            this.greetingGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
