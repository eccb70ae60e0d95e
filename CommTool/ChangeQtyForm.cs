/*
 * A dialog that shows an article's number and its current available quantity, and lets the user
 * edit that quantity. On OK it writes the new quantity to the printer through Program.fp. The
 * dialog closes only if the write succeeds.
 */
using System;
using System.Windows.Forms;

namespace CommTool
{
    /// <summary>
    /// Shows an article's available quantity and saves a new one on OK
    /// </summary>
    public partial class ChangeQtyForm : Form
    {
        private int number;

        public ChangeQtyForm(int number, decimal quantity)
        {
            InitializeComponent();
            this.number = number;
            labelArticle.Text = string.Format("Artikal {0}, raspoloživa količina: {1}", number, quantity);
            // NumericUpDown throws if the quantity is outside its range of ±999,999,999. The
            // caller must therefore pass a value within it.
            nudQuantity.Value = quantity;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            try
            {
                Program.fp.init();
                Program.fp.Bosna_SetArticleQuantity(number, nudQuantity.Value);
                // Setting DialogResult closes the dialog. A failure goes to Program.err instead,
                // so the dialog stays open for another try.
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
            this.labelArticle = new System.Windows.Forms.Label();
            this.nudQuantity = new System.Windows.Forms.NumericUpDown();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).BeginInit();
            this.SuspendLayout();
            // 
            // labelArticle
            // 
            this.labelArticle.AutoSize = true;
            this.labelArticle.Location = new System.Drawing.Point(12, 15);
            this.labelArticle.Name = "labelArticle";
            // 
            // nudQuantity
            // 
            this.nudQuantity.DecimalPlaces = 3;
            this.nudQuantity.Location = new System.Drawing.Point(12, 40);
            this.nudQuantity.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.nudQuantity.Minimum = new decimal(new int[] { 999999999, 0, 0, -2147483648 });
            this.nudQuantity.Name = "nudQuantity";
            this.nudQuantity.Size = new System.Drawing.Size(150, 20);
            this.nudQuantity.TabIndex = 0;
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(116, 76);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 1;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(197, 76);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Odustani";
            // 
            // ChangeQtyForm
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(284, 111);
            this.Controls.Add(this.labelArticle);
            this.Controls.Add(this.nudQuantity);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeQtyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Promjena količine";
            ((System.ComponentModel.ISupportInitialize)(this.nudQuantity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelArticle;
        private System.Windows.Forms.NumericUpDown nudQuantity;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
    }
}
