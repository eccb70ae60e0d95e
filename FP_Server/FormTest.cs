/*
 * Test dialog: callers fill the public textBoxXML and status label. Once OK or Cancel closes it,
 * callers read the chosen _opos_err entry from comboBoxErr and the repeat_always flag.
 */
using System;
using System.Windows.Forms;

namespace FP_Server
{
    /// <summary>
    /// Test mode: shows the command file and lets the user choose the result it gets
    /// </summary>
    public partial class FormTest : Form
    {
        public FormTest()
        {
            InitializeComponent();
            // Each _opos_err value becomes a cb_list holding its name and integer value, in the
            // order Enum.GetValues returns them.
            foreach (_opos_err code in Enum.GetValues(typeof(_opos_err)))
                comboBoxErr.Items.Add(new cb_list(code.ToString(), (int)code));
            // Preselects the first entry so a result is chosen even if the list is never touched.
            comboBoxErr.SelectedIndex = 0;
            Program.TranslateForm(this);
        }

        /// <summary>
        /// Reads the check box at call time, so it gives its current state.
        /// </summary>
        public bool repeat_always
        {
            get { return checkBoxRepeat.Checked; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.textBoxXML = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.fileToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelErr = new System.Windows.Forms.Label();
            this.comboBoxErr = new System.Windows.Forms.ComboBox();
            this.checkBoxRepeat = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxXML
            // 
            this.textBoxXML.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxXML.Location = new System.Drawing.Point(12, 12);
            this.textBoxXML.Multiline = true;
            this.textBoxXML.Name = "textBoxXML";
            this.textBoxXML.ReadOnly = true;
            this.textBoxXML.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxXML.Size = new System.Drawing.Size(468, 260);
            this.textBoxXML.TabIndex = 0;
            this.textBoxXML.WordWrap = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 344);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(492, 22);
            this.statusStrip1.TabIndex = 5;
            // 
            // fileToolStripStatusLabel
            // 
            this.fileToolStripStatusLabel.Name = "fileToolStripStatusLabel";
            this.fileToolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // labelErr
            // 
            this.labelErr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelErr.AutoSize = true;
            this.labelErr.Location = new System.Drawing.Point(12, 284);
            this.labelErr.Name = "labelErr";
            this.labelErr.Text = "test_result";
            // 
            // comboBoxErr
            // 
            this.comboBoxErr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxErr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxErr.Location = new System.Drawing.Point(120, 281);
            this.comboBoxErr.Name = "comboBoxErr";
            this.comboBoxErr.Size = new System.Drawing.Size(220, 21);
            this.comboBoxErr.TabIndex = 1;
            // 
            // checkBoxRepeat
            // 
            this.checkBoxRepeat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxRepeat.AutoSize = true;
            this.checkBoxRepeat.Location = new System.Drawing.Point(12, 312);
            this.checkBoxRepeat.Name = "checkBoxRepeat";
            this.checkBoxRepeat.TabIndex = 2;
            this.checkBoxRepeat.Text = "test_repeat";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(324, 308);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "btn_ok";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(405, 308);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "btn_cancel";
            // 
            // FormTest
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(492, 366);
            this.Controls.Add(this.textBoxXML);
            this.Controls.Add(this.labelErr);
            this.Controls.Add(this.comboBoxErr);
            this.Controls.Add(this.checkBoxRepeat);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.statusStrip1);
            this.MinimizeBox = false;
            this.Name = "FormTest";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "test_title";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.TextBox textBoxXML;
        private System.Windows.Forms.StatusStrip statusStrip1;
        public System.Windows.Forms.ToolStripStatusLabel fileToolStripStatusLabel;
        private System.Windows.Forms.Label labelErr;
        public System.Windows.Forms.ComboBox comboBoxErr;
        private System.Windows.Forms.CheckBox checkBoxRepeat;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
