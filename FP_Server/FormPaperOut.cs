/*
 * Modal error dialog: callers write the message into the public read-only textBoxError. The Retry
 * and Cancel buttons close it with DialogResult Retry or Cancel, and Enter and Esc trigger the
 * same buttons.
 */
using System;
using System.Windows.Forms;

namespace FP_Server
{
    /// <summary>
    /// Printer error that the user can mend (paper out, cover open): Retry or Cancel
    /// </summary>
    public partial class FormPaperOut : Form
    {
        public FormPaperOut()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the controls passed to TranslateForm already
            // exist.
            Program.TranslateForm(this);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.textBoxError = new System.Windows.Forms.TextBox();
            this.buttonRetry = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxError
            // 
            this.textBoxError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxError.Location = new System.Drawing.Point(12, 12);
            this.textBoxError.Multiline = true;
            this.textBoxError.Name = "textBoxError";
            this.textBoxError.ReadOnly = true;
            this.textBoxError.Size = new System.Drawing.Size(360, 80);
            this.textBoxError.TabIndex = 2;
            // 
            // buttonRetry
            // 
            this.buttonRetry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.buttonRetry.Location = new System.Drawing.Point(216, 104);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new System.Drawing.Size(75, 23);
            this.buttonRetry.TabIndex = 0;
            this.buttonRetry.Text = "btn_retry";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 104);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "btn_cancel";
            // 
            // FormPaperOut
            // 
            this.AcceptButton = this.buttonRetry;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(384, 139);
            this.Controls.Add(this.textBoxError);
            this.Controls.Add(this.buttonRetry);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPaperOut";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "paper_out_title";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.TextBox textBoxError;
        private System.Windows.Forms.Button buttonRetry;
        private System.Windows.Forms.Button buttonCancel;
    }
}
