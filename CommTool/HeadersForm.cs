using System;
using System.Windows.Forms;

namespace CommTool
{
    /// <summary>
    /// The receipt's header lines 1-6 (line 0, the greeting, is on the System page)
    /// </summary>
    public partial class HeadersForm : Form
    {
        private TextBox[] lines = new TextBox[6];

        public HeadersForm()
        {
            InitializeComponent();
            for (int n = 0; n < lines.Length; n++)
            {
                // The boxes are stacked 26 pixels apart, so box n=5 sits at y=142. MaxLength caps
                // typed text at 40 characters.
                lines[n] = new TextBox();
                lines[n].Location = new System.Drawing.Point(12, 12 + n * 26);
                lines[n].Size = new System.Drawing.Size(300, 20);
                lines[n].MaxLength = 40;
                Controls.Add(lines[n]);
            }
        }

        private void HeadersForm_Load(object sender, EventArgs e)
        {
            try
            {
                Program.fp.init();
                for (int n = 0; n < lines.Length; n++)
                {
                    string result = Program.fp.SendCommandGetString("i" + (n + 1));
                    // The first two characters are dropped and semicolons are trimmed from both
                    // ends. For example, "i3;ABC" becomes ";ABC" and then "ABC". An answer of two
                    // characters or fewer gives an empty box.
                    lines[n].Text = result.Length > 2 ? result.Substring(2).Trim(';') : "";
                }
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.fp.init();
                for (int n = 0; n < lines.Length; n++)
                    Program.fp.SetHeaderLine((char)('1' + n), lines[n].Text.TrimEnd());
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.butSave = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // butSave
            // 
            this.butSave.Location = new System.Drawing.Point(156, 172);
            this.butSave.Name = "butSave";
            this.butSave.Size = new System.Drawing.Size(75, 23);
            this.butSave.TabIndex = 6;
            this.butSave.Text = "Snimi";
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(237, 172);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 7;
            this.butCancel.Text = "Odustani";
            // 
            // HeadersForm
            // 
            this.AcceptButton = this.butSave;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(324, 207);
            this.Controls.Add(this.butSave);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HeadersForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zaglavlje računa";
            this.Load += new System.EventHandler(this.HeadersForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button butSave;
        private System.Windows.Forms.Button butCancel;
    }
}
