/*
 * A WinForms user control that gathers report parameters and sends fiscal-printer commands through
 * printer objects shared from Program. Handlers that print first call fp.init(), then call either
 * the OPOS printer (opos_fp) or the fp wrapper. OPOS return codes go through _e, and every
 * exception is passed to Program.err. The download handlers skip init: after a save dialog returns
 * OK, they call Program.direct_io_sys with a command number and a string that ends in ">" plus the
 * chosen file name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CommTool
{
    public class ReportsUC : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox cbDateDetailed;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.DateTimePicker dtpDateEnd;
        private System.Windows.Forms.DateTimePicker dtpDateStart;
        private System.Windows.Forms.Button butPrintFiscalReportByDate;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox cbBlockDetailed;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown nudEndBlock;
        private System.Windows.Forms.Button butPrintFiscalReportByBlock;
        private System.Windows.Forms.NumericUpDown nudStartBlock;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button butReportOperator;
        private System.Windows.Forms.Button butReportDepartments;
        private System.Windows.Forms.Button butReportArticles;
        private System.Windows.Forms.Button butReportDaily;
        private System.Windows.Forms.CheckBox chZeroReport;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpEJEndDate;
        private System.Windows.Forms.DateTimePicker dtpEJStartDate;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudEJEndRecNum;
        private System.Windows.Forms.NumericUpDown nudEJStartRecNum;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Button butDownloadEJbyDate;
        private System.Windows.Forms.Button butDownloadEJbyReceiptNum;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button butDownloadFullEJ;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button butPrintDuplicate;
        private System.Windows.Forms.NumericUpDown nudRecNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox coDupType;
        private System.Windows.Forms.NumericUpDown nudOpNum;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Button btFullFMDowload;
        private System.Windows.Forms.SaveFileDialog saveFileDialogFM;
        private System.Windows.Forms.SaveFileDialog saveFileDialogEJ;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label7;

        /// <summary>
        /// Disposes the designer component container only when called with disposing true, then
        /// lets the base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two "Detailed" check boxes are hidden, so users cannot change them, yet the by-block
        /// handler still reads cbBlockDetailed.Checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbDateDetailed = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.dtpDateEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpDateStart = new System.Windows.Forms.DateTimePicker();
            this.butPrintFiscalReportByDate = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbBlockDetailed = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.nudEndBlock = new System.Windows.Forms.NumericUpDown();
            this.butPrintFiscalReportByBlock = new System.Windows.Forms.Button();
            this.nudStartBlock = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.nudOpNum = new System.Windows.Forms.NumericUpDown();
            this.butReportOperator = new System.Windows.Forms.Button();
            this.butReportDepartments = new System.Windows.Forms.Button();
            this.butReportArticles = new System.Windows.Forms.Button();
            this.butReportDaily = new System.Windows.Forms.Button();
            this.chZeroReport = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.butDownloadEJbyDate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpEJEndDate = new System.Windows.Forms.DateTimePicker();
            this.dtpEJStartDate = new System.Windows.Forms.DateTimePicker();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.butDownloadEJbyReceiptNum = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nudEJEndRecNum = new System.Windows.Forms.NumericUpDown();
            this.nudEJStartRecNum = new System.Windows.Forms.NumericUpDown();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.btFullFMDowload = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.butDownloadFullEJ = new System.Windows.Forms.Button();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this.coDupType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.butPrintDuplicate = new System.Windows.Forms.Button();
            this.nudRecNum = new System.Windows.Forms.NumericUpDown();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.saveFileDialogFM = new System.Windows.Forms.SaveFileDialog();
            this.saveFileDialogEJ = new System.Windows.Forms.SaveFileDialog();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndBlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartBlock)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpNum)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEJEndRecNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEJStartRecNum)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecNum)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbDateDetailed);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.dtpDateEnd);
            this.groupBox3.Controls.Add(this.dtpDateStart);
            this.groupBox3.Controls.Add(this.butPrintFiscalReportByDate);
            this.groupBox3.Location = new System.Drawing.Point(19, 21);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(190, 105);
            this.groupBox3.TabIndex = 34;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Po datumu";
            // 
            // cbDateDetailed
            // 
            this.cbDateDetailed.AutoSize = true;
            this.cbDateDetailed.Location = new System.Drawing.Point(15, 77);
            this.cbDateDetailed.Name = "cbDateDetailed";
            this.cbDateDetailed.Size = new System.Drawing.Size(65, 17);
            this.cbDateDetailed.TabIndex = 23;
            this.cbDateDetailed.Text = "Detailed";
            this.cbDateDetailed.UseVisualStyleBackColor = true;
            this.cbDateDetailed.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(34, 51);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(25, 13);
            this.label13.TabIndex = 6;
            this.label13.Text = "Kraj";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(34, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 6;
            this.label12.Text = "Početak";
            // 
            // dtpDateEnd
            // 
            this.dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDateEnd.Location = new System.Drawing.Point(82, 47);
            this.dtpDateEnd.Name = "dtpDateEnd";
            this.dtpDateEnd.Size = new System.Drawing.Size(91, 20);
            this.dtpDateEnd.TabIndex = 22;
            // 
            // dtpDateStart
            // 
            this.dtpDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDateStart.Location = new System.Drawing.Point(82, 21);
            this.dtpDateStart.Name = "dtpDateStart";
            this.dtpDateStart.Size = new System.Drawing.Size(91, 20);
            this.dtpDateStart.TabIndex = 21;
            // 
            // butPrintFiscalReportByDate
            // 
            this.butPrintFiscalReportByDate.Location = new System.Drawing.Point(82, 73);
            this.butPrintFiscalReportByDate.Name = "butPrintFiscalReportByDate";
            this.butPrintFiscalReportByDate.Size = new System.Drawing.Size(91, 23);
            this.butPrintFiscalReportByDate.TabIndex = 24;
            this.butPrintFiscalReportByDate.Text = "Ispis";
            this.butPrintFiscalReportByDate.UseVisualStyleBackColor = true;
            this.butPrintFiscalReportByDate.Click += new System.EventHandler(this.butPrintFiscalReportByDate_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbBlockDetailed);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.nudEndBlock);
            this.groupBox4.Controls.Add(this.butPrintFiscalReportByBlock);
            this.groupBox4.Controls.Add(this.nudStartBlock);
            this.groupBox4.Location = new System.Drawing.Point(19, 133);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(190, 107);
            this.groupBox4.TabIndex = 33;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Po blokovima";
            // 
            // cbBlockDetailed
            // 
            this.cbBlockDetailed.AutoSize = true;
            this.cbBlockDetailed.Location = new System.Drawing.Point(15, 75);
            this.cbBlockDetailed.Name = "cbBlockDetailed";
            this.cbBlockDetailed.Size = new System.Drawing.Size(65, 17);
            this.cbBlockDetailed.TabIndex = 13;
            this.cbBlockDetailed.Text = "Detailed";
            this.cbBlockDetailed.UseVisualStyleBackColor = true;
            this.cbBlockDetailed.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(34, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(25, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "Kraj";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(33, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(47, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Početak";
            // 
            // nudEndBlock
            // 
            this.nudEndBlock.Location = new System.Drawing.Point(82, 46);
            this.nudEndBlock.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.nudEndBlock.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudEndBlock.Name = "nudEndBlock";
            this.nudEndBlock.Size = new System.Drawing.Size(91, 20);
            this.nudEndBlock.TabIndex = 12;
            this.nudEndBlock.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // butPrintFiscalReportByBlock
            // 
            this.butPrintFiscalReportByBlock.Location = new System.Drawing.Point(82, 72);
            this.butPrintFiscalReportByBlock.Name = "butPrintFiscalReportByBlock";
            this.butPrintFiscalReportByBlock.Size = new System.Drawing.Size(91, 23);
            this.butPrintFiscalReportByBlock.TabIndex = 14;
            this.butPrintFiscalReportByBlock.Text = "Ispis";
            this.butPrintFiscalReportByBlock.UseVisualStyleBackColor = true;
            this.butPrintFiscalReportByBlock.Click += new System.EventHandler(this.butPrintFiscalReportByBlock_Click);
            // 
            // nudStartBlock
            // 
            this.nudStartBlock.Location = new System.Drawing.Point(82, 20);
            this.nudStartBlock.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.nudStartBlock.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudStartBlock.Name = "nudStartBlock";
            this.nudStartBlock.Size = new System.Drawing.Size(91, 20);
            this.nudStartBlock.TabIndex = 11;
            this.nudStartBlock.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.nudOpNum);
            this.groupBox2.Controls.Add(this.butReportOperator);
            this.groupBox2.Controls.Add(this.butReportDepartments);
            this.groupBox2.Controls.Add(this.butReportArticles);
            this.groupBox2.Controls.Add(this.butReportDaily);
            this.groupBox2.Controls.Add(this.chZeroReport);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(231, 179);
            this.groupBox2.TabIndex = 32;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Izvještaj";
            // 
            // nudOpNum
            // 
            this.nudOpNum.Location = new System.Drawing.Point(25, 129);
            this.nudOpNum.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudOpNum.Name = "nudOpNum";
            this.nudOpNum.Size = new System.Drawing.Size(54, 20);
            this.nudOpNum.TabIndex = 40;
            // 
            // butReportOperator
            // 
            this.butReportOperator.Location = new System.Drawing.Point(101, 126);
            this.butReportOperator.Name = "butReportOperator";
            this.butReportOperator.Size = new System.Drawing.Size(91, 23);
            this.butReportOperator.TabIndex = 6;
            this.butReportOperator.Text = " po operaterima";
            this.butReportOperator.UseVisualStyleBackColor = true;
            this.butReportOperator.Click += new System.EventHandler(this.butReportOperator_Click);
            // 
            // butReportDepartments
            // 
            this.butReportDepartments.Location = new System.Drawing.Point(101, 97);
            this.butReportDepartments.Name = "butReportDepartments";
            this.butReportDepartments.Size = new System.Drawing.Size(91, 23);
            this.butReportDepartments.TabIndex = 4;
            this.butReportDepartments.Text = "po odjeljenjima";
            this.butReportDepartments.UseVisualStyleBackColor = true;
            this.butReportDepartments.Click += new System.EventHandler(this.butReportDepartments_Click);
            // 
            // butReportArticles
            // 
            this.butReportArticles.Location = new System.Drawing.Point(101, 68);
            this.butReportArticles.Name = "butReportArticles";
            this.butReportArticles.Size = new System.Drawing.Size(91, 23);
            this.butReportArticles.TabIndex = 3;
            this.butReportArticles.Text = "po artiklima";
            this.butReportArticles.UseVisualStyleBackColor = true;
            this.butReportArticles.Click += new System.EventHandler(this.butReportArticles_Click);
            // 
            // butReportDaily
            // 
            this.butReportDaily.Location = new System.Drawing.Point(101, 39);
            this.butReportDaily.Name = "butReportDaily";
            this.butReportDaily.Size = new System.Drawing.Size(91, 23);
            this.butReportDaily.TabIndex = 2;
            this.butReportDaily.Text = "Dnevni fiskalni";
            this.butReportDaily.UseVisualStyleBackColor = true;
            this.butReportDaily.Click += new System.EventHandler(this.butReportDaily_Click);
            // 
            // chZeroReport
            // 
            this.chZeroReport.AutoSize = true;
            this.chZeroReport.Location = new System.Drawing.Point(25, 45);
            this.chZeroReport.Name = "chZeroReport";
            this.chZeroReport.Size = new System.Drawing.Size(67, 17);
            this.chZeroReport.TabIndex = 1;
            this.chZeroReport.Text = "Nuliranje";
            this.chZeroReport.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.butDownloadEJbyDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dtpEJEndDate);
            this.groupBox1.Controls.Add(this.dtpEJStartDate);
            this.groupBox1.Location = new System.Drawing.Point(19, 97);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(190, 109);
            this.groupBox1.TabIndex = 35;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "El. žurnal po datumu";
            // 
            // butDownloadEJbyDate
            // 
            this.butDownloadEJbyDate.Location = new System.Drawing.Point(86, 73);
            this.butDownloadEJbyDate.Name = "butDownloadEJbyDate";
            this.butDownloadEJbyDate.Size = new System.Drawing.Size(87, 23);
            this.butDownloadEJbyDate.TabIndex = 25;
            this.butDownloadEJbyDate.Text = "Učitavanje";
            this.butDownloadEJbyDate.UseVisualStyleBackColor = true;
            this.butDownloadEJbyDate.Click += new System.EventHandler(this.butDownloadEJbyDate_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(34, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Kraj";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(34, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Početak";
            // 
            // dtpEJEndDate
            // 
            this.dtpEJEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEJEndDate.Location = new System.Drawing.Point(86, 47);
            this.dtpEJEndDate.Name = "dtpEJEndDate";
            this.dtpEJEndDate.Size = new System.Drawing.Size(87, 20);
            this.dtpEJEndDate.TabIndex = 22;
            // 
            // dtpEJStartDate
            // 
            this.dtpEJStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEJStartDate.Location = new System.Drawing.Point(86, 21);
            this.dtpEJStartDate.Name = "dtpEJStartDate";
            this.dtpEJStartDate.Size = new System.Drawing.Size(87, 20);
            this.dtpEJStartDate.TabIndex = 21;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.butDownloadEJbyReceiptNum);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.nudEJEndRecNum);
            this.groupBox5.Controls.Add(this.nudEJStartRecNum);
            this.groupBox5.Location = new System.Drawing.Point(19, 227);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(190, 108);
            this.groupBox5.TabIndex = 34;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Po broju računa";
            // 
            // butDownloadEJbyReceiptNum
            // 
            this.butDownloadEJbyReceiptNum.Location = new System.Drawing.Point(86, 73);
            this.butDownloadEJbyReceiptNum.Name = "butDownloadEJbyReceiptNum";
            this.butDownloadEJbyReceiptNum.Size = new System.Drawing.Size(87, 23);
            this.butDownloadEJbyReceiptNum.TabIndex = 26;
            this.butDownloadEJbyReceiptNum.Text = "Učitavanje";
            this.butDownloadEJbyReceiptNum.UseVisualStyleBackColor = true;
            this.butDownloadEJbyReceiptNum.Click += new System.EventHandler(this.butDownloadEJbyReceiptNum_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(33, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Kraj";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(33, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Početak";
            // 
            // nudEJEndRecNum
            // 
            this.nudEJEndRecNum.Location = new System.Drawing.Point(86, 47);
            this.nudEJEndRecNum.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nudEJEndRecNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudEJEndRecNum.Name = "nudEJEndRecNum";
            this.nudEJEndRecNum.Size = new System.Drawing.Size(87, 20);
            this.nudEJEndRecNum.TabIndex = 12;
            this.nudEJEndRecNum.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // nudEJStartRecNum
            // 
            this.nudEJStartRecNum.Location = new System.Drawing.Point(86, 21);
            this.nudEJStartRecNum.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nudEJStartRecNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudEJStartRecNum.Name = "nudEJStartRecNum";
            this.nudEJStartRecNum.Size = new System.Drawing.Size(87, 20);
            this.nudEJStartRecNum.TabIndex = 11;
            this.nudEJStartRecNum.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.groupBox10);
            this.groupBox6.Controls.Add(this.groupBox7);
            this.groupBox6.Controls.Add(this.groupBox1);
            this.groupBox6.Controls.Add(this.groupBox5);
            this.groupBox6.Location = new System.Drawing.Point(254, 3);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(231, 433);
            this.groupBox6.TabIndex = 36;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Snimi izvješta u datoteku";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.btFullFMDowload);
            this.groupBox10.Location = new System.Drawing.Point(19, 348);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(190, 77);
            this.groupBox10.TabIndex = 38;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Kompletna fiskalna memorija";
            // 
            // btFullFMDowload
            // 
            this.btFullFMDowload.Location = new System.Drawing.Point(86, 41);
            this.btFullFMDowload.Name = "btFullFMDowload";
            this.btFullFMDowload.Size = new System.Drawing.Size(87, 23);
            this.btFullFMDowload.TabIndex = 0;
            this.btFullFMDowload.Text = "Učitavanje";
            this.btFullFMDowload.UseVisualStyleBackColor = true;
            this.btFullFMDowload.Click += new System.EventHandler(this.btFullFMDowload_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.butDownloadFullEJ);
            this.groupBox7.Location = new System.Drawing.Point(19, 20);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(190, 71);
            this.groupBox7.TabIndex = 37;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Kompletan el. žurnal";
            // 
            // butDownloadFullEJ
            // 
            this.butDownloadFullEJ.Location = new System.Drawing.Point(86, 19);
            this.butDownloadFullEJ.Name = "butDownloadFullEJ";
            this.butDownloadFullEJ.Size = new System.Drawing.Size(87, 23);
            this.butDownloadFullEJ.TabIndex = 27;
            this.butDownloadFullEJ.Text = "Učitavanje";
            this.butDownloadFullEJ.UseVisualStyleBackColor = true;
            this.butDownloadFullEJ.Click += new System.EventHandler(this.butDownloadFullEJ_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label7);
            this.groupBox9.Controls.Add(this.dateTimePicker1);
            this.groupBox9.Controls.Add(this.label6);
            this.groupBox9.Controls.Add(this.coDupType);
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Controls.Add(this.butPrintDuplicate);
            this.groupBox9.Controls.Add(this.nudRecNum);
            this.groupBox9.Location = new System.Drawing.Point(93, 454);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(308, 107);
            this.groupBox9.TabIndex = 38;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Kopija";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(38, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Datum";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "dd.MM.yyyy  HH:mm";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(53, 71);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(145, 20);
            this.dateTimePicker1.TabIndex = 19;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "Tip";
            // 
            // coDupType
            // 
            this.coDupType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.coDupType.FormattingEnabled = true;
            this.coDupType.Location = new System.Drawing.Point(53, 44);
            this.coDupType.Name = "coDupType";
            this.coDupType.Size = new System.Drawing.Size(145, 21);
            this.coDupType.TabIndex = 7;
            this.coDupType.SelectedIndexChanged += new System.EventHandler(this.coDupType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Broj";
            // 
            // butPrintDuplicate
            // 
            this.butPrintDuplicate.Location = new System.Drawing.Point(204, 42);
            this.butPrintDuplicate.Name = "butPrintDuplicate";
            this.butPrintDuplicate.Size = new System.Drawing.Size(87, 23);
            this.butPrintDuplicate.TabIndex = 17;
            this.butPrintDuplicate.Text = "Ispis";
            this.butPrintDuplicate.UseVisualStyleBackColor = true;
            this.butPrintDuplicate.Click += new System.EventHandler(this.butPrintDuplicate_Click);
            // 
            // nudRecNum
            // 
            this.nudRecNum.Location = new System.Drawing.Point(53, 15);
            this.nudRecNum.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nudRecNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRecNum.Name = "nudRecNum";
            this.nudRecNum.Size = new System.Drawing.Size(145, 20);
            this.nudRecNum.TabIndex = 16;
            this.nudRecNum.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.groupBox3);
            this.groupBox8.Controls.Add(this.groupBox4);
            this.groupBox8.Location = new System.Drawing.Point(3, 188);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(231, 248);
            this.groupBox8.TabIndex = 37;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Fiskalni izvještaj";
            // 
            // saveFileDialogFM
            // 
            this.saveFileDialogFM.DefaultExt = "txt";
            this.saveFileDialogFM.Filter = "Text Files|*.txt|All Files|*.*";
            this.saveFileDialogFM.Title = "Save fiscal memory";
            // 
            // saveFileDialogEJ
            // 
            this.saveFileDialogEJ.DefaultExt = "txt";
            this.saveFileDialogEJ.Filter = "Text Files|*.txt|All Files|*.*";
            this.saveFileDialogEJ.Title = "Save EJ report";
            // 
            // ReportsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.groupBox9);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox2);
            this.Name = "ReportsUC";
            this.Size = new System.Drawing.Size(505, 574);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEndBlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartBlock)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpNum)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudEJEndRecNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudEJStartRecNum)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRecNum)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads and writes go straight to Program.fp, so every screen shares one printer wrapper,
        /// and assigning here replaces it for all of them.
        /// </summary>
        Normevio.FP fp { get { return Program.fp; } set { Program.fp = value; } }
        POS.Devices.OPOSFiscalPrinterClass opos_fp { get { return Program.opos_fp; } set { Program.opos_fp = value; } }
        /// <summary>
        /// Passes the OPOS return code together with the function name used for error reporting;
        /// the int result is ignored by all callers here.
        /// </summary>
        int _e(int ret_code, string fn) { return Program._e(ret_code, fn); }
        /// <summary>
        /// The order of the duplicate-type items matters: butPrintDuplicate_Click and
        /// coDupType_SelectedIndexChanged both branch on these indices. Setting SelectedIndex to 0
        /// fires the already wired SelectedIndexChanged handler, which disables the date picker and
        /// enables the receipt number at start-up.
        /// </summary>
        public ReportsUC()
        {
            InitializeComponent();
            coDupType.Items.Add("Račun");
            coDupType.Items.Add("Reklamirani Račun");
            coDupType.Items.Add("Dnevni Fiskalni Izvjestaj");
            coDupType.Items.Add("Presjek Stanja");
            coDupType.Items.Add("Periodično Izvješće");
            coDupType.SelectedIndex = 0;
            dtpDateStart.Value = DateTime.Now;
            dtpDateEnd.Value = DateTime.Now;
            dtpEJStartDate.Value = DateTime.Now;
            dtpEJEndDate.Value = DateTime.Now;
        }

        /// <summary>
        /// The "Nuliranje" box picks the report type: when checked, a Z report is printed through
        /// OPOS; otherwise an X report.
        /// </summary>
        private void butReportDaily_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                if (chZeroReport.Checked)
                    _e(opos_fp.PrintZReport(), "PrintZReport");
                else
                    _e(opos_fp.PrintXReport(), "PrintXReport");
            }
            catch (Exception ex) { Program.err(ex); }
        }

        private void butReportArticles_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                // This call receives the same choice as the letter "Z" or "X", whereas the
                // departments and operator calls take a bool.
                fp.ReportArticles(chZeroReport.Checked ? "Z" : "X");
            }
            catch (Exception ex) { Program.err(ex); }
        }

        private void butReportDepartments_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                fp.ReportDepartments(chZeroReport.Checked);
            }
            catch (Exception ex) { Program.err(ex); }
        }

        private void butReportOperator_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                // The operator number comes from nudOpNum, which is limited to 0 through 20.
                fp.ReportOperator(chZeroReport.Checked, (int)nudOpNum.Value);
            }
            catch (Exception ex) { Program.err(ex); }
        }

        private void butPrintFiscalReportByDate_Click(object sender, EventArgs e)
        {
            
            DateTime start = dtpDateStart.Value;
            DateTime end = dtpDateEnd.Value;
            // Only the date parts are compared, so the same day picked at different times passes,
            // and equal dates are allowed.
            if (start.Date > end.Date)
            {
                MainForm.Info("Početni datum ne može biti poslije završnog datuma");
                return;
            }
            try
            {
                fp.init();
                // Each bound is written as ddMMyyyy followed by a four-digit time, 0000 for the
                // start and 2359 for the end, which gives 12 characters and covers both whole
                // days.
                _e(opos_fp.PrintReport((int)POS.Devices.OPOSFiscalPrinterConstants.FPTR_RT_DATE, start.ToString("ddMMyyyy0000"), end.ToString("ddMMyyyy2359")), "PrintReport");
            }
            catch (Exception ex) { Program.err(ex); }
        }

        private void butPrintFiscalReportByBlock_Click(object sender, EventArgs e)
        {
            int start = (int)nudStartBlock.Value;
            int end = (int)nudEndBlock.Value;
            // A reversed block range is rejected with a message; start equal to end prints a
            // single block.
            if (start > end)
            {
                MainForm.Info("Broj početnog bloka je veći od broja završnog bloka");
                return;
            }
            try
            {
                fp.init();
                fp.ReportFiscalByBlock(cbBlockDetailed.Checked, start, end);
            }
            catch (Exception ex) { Program.err(ex); }
        }

        private void butDownloadEJbyDate_Click(object sender, EventArgs e)
        {

            DateTime start = dtpEJStartDate.Value;
            DateTime end = dtpEJEndDate.Value;
            if (start.Date > end.Date)
            {
                MainForm.Info("Početni datum ne može biti poslije završnog datuma");
                return;
            }
            // If the dialog is cancelled, nothing is sent to the device.
            if (saveFileDialogEJ.ShowDialog() == DialogResult.OK)
            {
                // Uses command 270 with "J0;D;start;end>file", where the dates are six-digit
                // ddMMyy.
                Program.direct_io_sys(270, 
                    String.Format("J0;D;{0};{1}>{2}", start.ToString("ddMMyy"), end.ToString("ddMMyy"), saveFileDialogEJ.FileName), 
                    "Učitavanje el.žurnal izvještaja");
                
            }

        }

        /// <summary>
        /// Creates a fresh dialog each time with the given title and a text-file filter; this
        /// method does not dispose the dialog it returns.
        /// </summary>
        private SaveFileDialog GetSaveDialog(string title)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = title;
            dlg.Filter = "Text files (*.txt)|*.txt|All files|*.*";
            return dlg;

        }

        private void butDownloadEJbyReceiptNum_Click(object sender, EventArgs e)
        {
            int start = (int)nudEJStartRecNum.Value;
            int end = (int)nudEJEndRecNum.Value;
            // Unlike the by-block handler, a reversed range is swapped rather than rejected. With
            // start 9 and end 4, end becomes 9 and start is reread from nudEJEndRecNum as 4.
            if (start > end)
            {
                end = start;
                start = (int)nudEJEndRecNum.Value;
            }
            if (saveFileDialogEJ.ShowDialog() == DialogResult.OK)
            {
                // Numbers are zero-padded to seven digits, matching the 9999999 maximum; for
                // example, 42 becomes "0000042".
                Program.direct_io_sys(270,
                    String.Format("J0;N;{0};{1}>{2}", start.ToString("0000000"), end.ToString("0000000"), saveFileDialogEJ.FileName),
                    "Učitavanje el.žurnal izvještaja");
            }
        }

        private void butDownloadFullEJ_Click(object sender, EventArgs e)
        {
            if (saveFileDialogEJ.ShowDialog() == DialogResult.OK)
            {
                // "J0;*" carries no range, unlike the D and N forms above.
                Program.direct_io_sys(270,
                    "J0;*>" + saveFileDialogEJ.FileName,
                    "Učitavanje el.žurnal izvještaja");
            }
        }

        private void butPrintDuplicate_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                int receiptNum = (int)nudRecNum.Value;
                int inv = coDupType.SelectedIndex;
                // Combo indices 0 to 2 pass through unchanged, while 3 becomes 4 and 4 becomes 5,
                // so the value 3 is never sent.
                if (inv > 2) inv++; 
                // Both the receipt number and the picker time are always passed, even when the
                // selected type has one of the two controls disabled.
                fp.Bosna_PrintDuplicateEx(receiptNum, inv, dateTimePicker1.Value);
            }
            catch (Exception ex) { Program.err(ex); }
        }

        private void btFullFMDowload_Click(object sender, EventArgs e)
        {
            if (saveFileDialogFM.ShowDialog() == DialogResult.OK)
            {
                // Command 12 takes only the target file name, with no query prefix.
                Program.direct_io_sys(12,
                    saveFileDialogFM.FileName,
                    "Učitavanje fiskalne memorije");
            }
        }

        private void coDupType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int invoiceType = coDupType.SelectedIndex;
            // Types 3 and 4 (Presjek Stanja, Periodično Izvješće) are chosen by date; types 0 to 2
            // are chosen by receipt number.
            dateTimePicker1.Enabled = invoiceType >= 3;
            nudRecNum.Enabled = invoiceType < 3;
        }

    }
}
