namespace CommTool
{
    partial class ProgrammingUC
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butGetArticle = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.nudNumber = new System.Windows.Forms.NumericUpDown();
            this.tbName = new System.Windows.Forms.TextBox();
            this.nudPrice = new System.Windows.Forms.NumericUpDown();
            this.tbTaxGroup = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.butSaveArticle = new System.Windows.Forms.Button();
            this.butChangePrice = new System.Windows.Forms.Button();
            this.butChangeQuantity = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbRefQty = new System.Windows.Forms.TextBox();
            this.tbRefTurnover = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.butPrintArticles = new System.Windows.Forms.Button();
            this.tbAvQty = new System.Windows.Forms.TextBox();
            this.nudUnit = new System.Windows.Forms.NumericUpDown();
            this.nudDep = new System.Windows.Forms.NumericUpDown();
            this.tbTurnover = new System.Windows.Forms.TextBox();
            this.tbLastZeroing = new System.Windows.Forms.TextBox();
            this.tbCounter = new System.Windows.Forms.TextBox();
            this.tbSells = new System.Windows.Forms.TextBox();
            this.groupBoxClients = new System.Windows.Forms.GroupBox();
            this.clientNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label31 = new System.Windows.Forms.Label();
            this.butSaveClient = new System.Windows.Forms.Button();
            this.butGetClient = new System.Windows.Forms.Button();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.textBoxAdr = new System.Windows.Forms.TextBox();
            this.textBoxHQ = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxIBK = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.nudOpOpNum = new System.Windows.Forms.NumericUpDown();
            this.tbOpopName = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tbOpoppwd = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.butGetOperator = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.butSaveOperator = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.butDeptSave = new System.Windows.Forms.Button();
            this.tbDeptTurnover = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.tbDeptName = new System.Windows.Forms.TextBox();
            this.nudDepNumber = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.buttonDeptGet = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonViewSyncFile = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.comboBoxDBType = new System.Windows.Forms.ComboBox();
            this.butDownload = new System.Windows.Forms.Button();
            this.butUploadAll = new System.Windows.Forms.Button();
            this.butUpload = new System.Windows.Forms.Button();
            this.butHeaders = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.openFileDialogUpdate = new System.Windows.Forms.OpenFileDialog();
            this.label26 = new System.Windows.Forms.Label();
            this.tbBarcode = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrice)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUnit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDep)).BeginInit();
            this.groupBoxClients.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clientNumericUpDown)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpOpNum)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDepNumber)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // butGetArticle
            // 
            this.butGetArticle.Location = new System.Drawing.Point(193, 21);
            this.butGetArticle.Name = "butGetArticle";
            this.butGetArticle.Size = new System.Drawing.Size(54, 23);
            this.butGetArticle.TabIndex = 3;
            this.butGetArticle.Text = "Preuzmi";
            this.butGetArticle.UseVisualStyleBackColor = true;
            this.butGetArticle.Click += new System.EventHandler(this.butGetArticle_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Broj";
            // 
            // nudNumber
            // 
            this.nudNumber.Location = new System.Drawing.Point(101, 24);
            this.nudNumber.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.nudNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudNumber.Name = "nudNumber";
            this.nudNumber.Size = new System.Drawing.Size(86, 20);
            this.nudNumber.TabIndex = 11;
            this.nudNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(101, 51);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(86, 20);
            this.tbName.TabIndex = 12;
            // 
            // nudPrice
            // 
            this.nudPrice.DecimalPlaces = 2;
            this.nudPrice.Location = new System.Drawing.Point(101, 77);
            this.nudPrice.Maximum = new decimal(new int[] { 9999999, 0, 0, 0 });
            this.nudPrice.Name = "nudPrice";
            this.nudPrice.Size = new System.Drawing.Size(86, 20);
            this.nudPrice.TabIndex = 13;
            this.nudPrice.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // tbTaxGroup
            // 
            this.tbTaxGroup.Location = new System.Drawing.Point(101, 103);
            this.tbTaxGroup.Name = "tbTaxGroup";
            this.tbTaxGroup.Size = new System.Drawing.Size(86, 20);
            this.tbTaxGroup.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Naziv";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 84);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "Cijena";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 110);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(76, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "Porezna grupa";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 159);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(74, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Jedinica mjere";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 186);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(92, 13);
            this.label9.TabIndex = 26;
            this.label9.Text = "Dostupna količina";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 211);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 13);
            this.label10.TabIndex = 27;
            this.label10.Text = "Prodajni promet";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 237);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(86, 13);
            this.label11.TabIndex = 28;
            this.label11.Text = "Prodana količina";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 311);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(37, 13);
            this.label12.TabIndex = 29;
            this.label12.Text = "Brojač";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 337);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(82, 13);
            this.label13.TabIndex = 30;
            this.label13.Text = "Zadnje nuliranje";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 136);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(31, 13);
            this.label14.TabIndex = 31;
            this.label14.Text = "Odjel";
            // 
            // butSaveArticle
            // 
            this.butSaveArticle.Location = new System.Drawing.Point(248, 21);
            this.butSaveArticle.Name = "butSaveArticle";
            this.butSaveArticle.Size = new System.Drawing.Size(54, 23);
            this.butSaveArticle.TabIndex = 32;
            this.butSaveArticle.Text = "Snimi";
            this.butSaveArticle.UseVisualStyleBackColor = true;
            this.butSaveArticle.Click += new System.EventHandler(this.butSaveArticle_Click);
            // 
            // butChangePrice
            // 
            this.butChangePrice.Location = new System.Drawing.Point(193, 74);
            this.butChangePrice.Name = "butChangePrice";
            this.butChangePrice.Size = new System.Drawing.Size(104, 23);
            this.butChangePrice.TabIndex = 34;
            this.butChangePrice.Text = "Promjena cijene";
            this.butChangePrice.UseVisualStyleBackColor = true;
            this.butChangePrice.Click += new System.EventHandler(this.butChangePrice_Click);
            // 
            // butChangeQuantity
            // 
            this.butChangeQuantity.Location = new System.Drawing.Point(193, 176);
            this.butChangeQuantity.Name = "butChangeQuantity";
            this.butChangeQuantity.Size = new System.Drawing.Size(104, 23);
            this.butChangeQuantity.TabIndex = 35;
            this.butChangeQuantity.Text = "Promjena količine";
            this.butChangeQuantity.UseVisualStyleBackColor = true;
            this.butChangeQuantity.Click += new System.EventHandler(this.butChangeQuantity_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbBarcode);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.tbRefQty);
            this.groupBox2.Controls.Add(this.butPrintArticles);
            this.groupBox2.Controls.Add(this.tbRefTurnover);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbAvQty);
            this.groupBox2.Controls.Add(this.nudUnit);
            this.groupBox2.Controls.Add(this.nudDep);
            this.groupBox2.Controls.Add(this.tbTurnover);
            this.groupBox2.Controls.Add(this.tbLastZeroing);
            this.groupBox2.Controls.Add(this.tbCounter);
            this.groupBox2.Controls.Add(this.tbSells);
            this.groupBox2.Controls.Add(this.nudNumber);
            this.groupBox2.Controls.Add(this.butGetArticle);
            this.groupBox2.Controls.Add(this.butChangeQuantity);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.butChangePrice);
            this.groupBox2.Controls.Add(this.tbName);
            this.groupBox2.Controls.Add(this.butSaveArticle);
            this.groupBox2.Controls.Add(this.nudPrice);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.tbTaxGroup);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(13, 17);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(302, 417);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Artikal";
            // 
            // tbRefQty
            // 
            this.tbRefQty.Location = new System.Drawing.Point(101, 282);
            this.tbRefQty.Name = "tbRefQty";
            this.tbRefQty.ReadOnly = true;
            this.tbRefQty.Size = new System.Drawing.Size(86, 20);
            this.tbRefQty.TabIndex = 75;
            // 
            // tbRefTurnover
            // 
            this.tbRefTurnover.Location = new System.Drawing.Point(101, 256);
            this.tbRefTurnover.Name = "tbRefTurnover";
            this.tbRefTurnover.ReadOnly = true;
            this.tbRefTurnover.Size = new System.Drawing.Size(86, 20);
            this.tbRefTurnover.TabIndex = 74;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 285);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 73;
            this.label2.Text = "Rekl. količina";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 259);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 72;
            this.label1.Text = "Reklamirani promet";
            // 
            // butPrintArticles
            // 
            this.butPrintArticles.Location = new System.Drawing.Point(196, 385);
            this.butPrintArticles.Name = "butPrintArticles";
            this.butPrintArticles.Size = new System.Drawing.Size(97, 23);
            this.butPrintArticles.TabIndex = 0;
            this.butPrintArticles.Text = "Ispis svih artikala";
            this.butPrintArticles.UseVisualStyleBackColor = true;
            this.butPrintArticles.Click += new System.EventHandler(this.butPrintArticles_Click);
            // 
            // tbAvQty
            // 
            this.tbAvQty.Location = new System.Drawing.Point(101, 178);
            this.tbAvQty.Name = "tbAvQty";
            this.tbAvQty.ReadOnly = true;
            this.tbAvQty.Size = new System.Drawing.Size(86, 20);
            this.tbAvQty.TabIndex = 48;
            // 
            // nudUnit
            // 
            this.nudUnit.Location = new System.Drawing.Point(101, 152);
            this.nudUnit.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.nudUnit.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudUnit.Name = "nudUnit";
            this.nudUnit.Size = new System.Drawing.Size(86, 20);
            this.nudUnit.TabIndex = 47;
            this.nudUnit.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // nudDep
            // 
            this.nudDep.Location = new System.Drawing.Point(101, 129);
            this.nudDep.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.nudDep.Name = "nudDep";
            this.nudDep.Size = new System.Drawing.Size(86, 20);
            this.nudDep.TabIndex = 46;
            this.nudDep.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // tbTurnover
            // 
            this.tbTurnover.Location = new System.Drawing.Point(101, 204);
            this.tbTurnover.Name = "tbTurnover";
            this.tbTurnover.ReadOnly = true;
            this.tbTurnover.Size = new System.Drawing.Size(86, 20);
            this.tbTurnover.TabIndex = 45;
            // 
            // tbLastZeroing
            // 
            this.tbLastZeroing.Location = new System.Drawing.Point(101, 334);
            this.tbLastZeroing.Name = "tbLastZeroing";
            this.tbLastZeroing.ReadOnly = true;
            this.tbLastZeroing.Size = new System.Drawing.Size(86, 20);
            this.tbLastZeroing.TabIndex = 42;
            // 
            // tbCounter
            // 
            this.tbCounter.Location = new System.Drawing.Point(101, 308);
            this.tbCounter.Name = "tbCounter";
            this.tbCounter.ReadOnly = true;
            this.tbCounter.Size = new System.Drawing.Size(86, 20);
            this.tbCounter.TabIndex = 41;
            // 
            // tbSells
            // 
            this.tbSells.Location = new System.Drawing.Point(101, 230);
            this.tbSells.Name = "tbSells";
            this.tbSells.ReadOnly = true;
            this.tbSells.Size = new System.Drawing.Size(86, 20);
            this.tbSells.TabIndex = 40;
            // 
            // groupBoxClients
            // 
            this.groupBoxClients.Controls.Add(this.clientNumericUpDown);
            this.groupBoxClients.Controls.Add(this.label31);
            this.groupBoxClients.Controls.Add(this.butSaveClient);
            this.groupBoxClients.Controls.Add(this.butGetClient);
            this.groupBoxClients.Controls.Add(this.textBoxCity);
            this.groupBoxClients.Controls.Add(this.textBoxAdr);
            this.groupBoxClients.Controls.Add(this.textBoxHQ);
            this.groupBoxClients.Controls.Add(this.textBoxName);
            this.groupBoxClients.Controls.Add(this.textBoxIBK);
            this.groupBoxClients.Controls.Add(this.label18);
            this.groupBoxClients.Controls.Add(this.label17);
            this.groupBoxClients.Controls.Add(this.label16);
            this.groupBoxClients.Controls.Add(this.label15);
            this.groupBoxClients.Controls.Add(this.label5);
            this.groupBoxClients.Location = new System.Drawing.Point(321, 17);
            this.groupBoxClients.Name = "groupBoxClients";
            this.groupBoxClients.Size = new System.Drawing.Size(231, 193);
            this.groupBoxClients.TabIndex = 38;
            this.groupBoxClients.TabStop = false;
            this.groupBoxClients.Text = "Partner";
            // 
            // clientNumericUpDown
            // 
            this.clientNumericUpDown.Location = new System.Drawing.Point(80, 27);
            this.clientNumericUpDown.Maximum = new decimal(new int[] { 5000, 0, 0, 0 });
            this.clientNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.clientNumericUpDown.Name = "clientNumericUpDown";
            this.clientNumericUpDown.Size = new System.Drawing.Size(44, 20);
            this.clientNumericUpDown.TabIndex = 39;
            this.clientNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(20, 29);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(41, 13);
            this.label31.TabIndex = 12;
            this.label31.Text = "Partner";
            // 
            // butSaveClient
            // 
            this.butSaveClient.Location = new System.Drawing.Point(185, 24);
            this.butSaveClient.Name = "butSaveClient";
            this.butSaveClient.Size = new System.Drawing.Size(46, 23);
            this.butSaveClient.TabIndex = 11;
            this.butSaveClient.Text = "Snimi";
            this.butSaveClient.UseVisualStyleBackColor = true;
            this.butSaveClient.Click += new System.EventHandler(this.butSaveClient_Click);
            // 
            // butGetClient
            // 
            this.butGetClient.Location = new System.Drawing.Point(130, 24);
            this.butGetClient.Name = "butGetClient";
            this.butGetClient.Size = new System.Drawing.Size(52, 23);
            this.butGetClient.TabIndex = 10;
            this.butGetClient.Text = "Preuzmi";
            this.butGetClient.UseVisualStyleBackColor = true;
            this.butGetClient.Click += new System.EventHandler(this.butGetClient_Click);
            // 
            // textBoxCity
            // 
            this.textBoxCity.Location = new System.Drawing.Point(87, 155);
            this.textBoxCity.MaxLength = 18;
            this.textBoxCity.Name = "textBoxCity";
            this.textBoxCity.Size = new System.Drawing.Size(126, 20);
            this.textBoxCity.TabIndex = 9;
            // 
            // textBoxAdr
            // 
            this.textBoxAdr.Location = new System.Drawing.Point(87, 129);
            this.textBoxAdr.MaxLength = 18;
            this.textBoxAdr.Name = "textBoxAdr";
            this.textBoxAdr.Size = new System.Drawing.Size(126, 20);
            this.textBoxAdr.TabIndex = 8;
            // 
            // textBoxHQ
            // 
            this.textBoxHQ.Location = new System.Drawing.Point(87, 103);
            this.textBoxHQ.MaxLength = 18;
            this.textBoxHQ.Name = "textBoxHQ";
            this.textBoxHQ.Size = new System.Drawing.Size(126, 20);
            this.textBoxHQ.TabIndex = 7;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(87, 77);
            this.textBoxName.MaxLength = 18;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(126, 20);
            this.textBoxName.TabIndex = 6;
            // 
            // textBoxIBK
            // 
            this.textBoxIBK.Location = new System.Drawing.Point(87, 51);
            this.textBoxIBK.MaxLength = 13;
            this.textBoxIBK.Name = "textBoxIBK";
            this.textBoxIBK.Size = new System.Drawing.Size(126, 20);
            this.textBoxIBK.TabIndex = 5;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(20, 158);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(30, 13);
            this.label18.TabIndex = 4;
            this.label18.Text = "Grad";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(18, 132);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(40, 13);
            this.label17.TabIndex = 3;
            this.label17.Text = "Adresa";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(17, 106);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(69, 13);
            this.label16.TabIndex = 2;
            this.label16.Text = "Sjedište firme";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(18, 79);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(34, 13);
            this.label15.TabIndex = 1;
            this.label15.Text = "Naziv";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "IBK";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.nudOpOpNum);
            this.groupBox3.Controls.Add(this.tbOpopName);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.tbOpoppwd);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.butGetOperator);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.butSaveOperator);
            this.groupBox3.Location = new System.Drawing.Point(321, 216);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(231, 129);
            this.groupBox3.TabIndex = 39;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Operateri";
            // 
            // nudOpOpNum
            // 
            this.nudOpOpNum.Location = new System.Drawing.Point(88, 19);
            this.nudOpOpNum.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudOpOpNum.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudOpOpNum.Name = "nudOpOpNum";
            this.nudOpOpNum.Size = new System.Drawing.Size(54, 20);
            this.nudOpOpNum.TabIndex = 38;
            this.nudOpOpNum.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // tbOpopName
            // 
            this.tbOpopName.Location = new System.Drawing.Point(88, 47);
            this.tbOpopName.Name = "tbOpopName";
            this.tbOpopName.Size = new System.Drawing.Size(113, 20);
            this.tbOpopName.TabIndex = 22;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(20, 26);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(48, 13);
            this.label19.TabIndex = 27;
            this.label19.Text = "Operater";
            // 
            // tbOpoppwd
            // 
            this.tbOpoppwd.Location = new System.Drawing.Point(88, 73);
            this.tbOpoppwd.Name = "tbOpoppwd";
            this.tbOpoppwd.Size = new System.Drawing.Size(113, 20);
            this.tbOpoppwd.TabIndex = 23;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(20, 73);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(28, 13);
            this.label20.TabIndex = 26;
            this.label20.Text = "Šifra";
            // 
            // butGetOperator
            // 
            this.butGetOperator.Location = new System.Drawing.Point(148, 19);
            this.butGetOperator.Name = "butGetOperator";
            this.butGetOperator.Size = new System.Drawing.Size(53, 20);
            this.butGetOperator.TabIndex = 21;
            this.butGetOperator.Text = "Preuzmi";
            this.butGetOperator.UseVisualStyleBackColor = true;
            this.butGetOperator.Click += new System.EventHandler(this.butGetOperator_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(20, 50);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(34, 13);
            this.label21.TabIndex = 25;
            this.label21.Text = "Naziv";
            // 
            // butSaveOperator
            // 
            this.butSaveOperator.Location = new System.Drawing.Point(87, 99);
            this.butSaveOperator.Name = "butSaveOperator";
            this.butSaveOperator.Size = new System.Drawing.Size(114, 23);
            this.butSaveOperator.TabIndex = 24;
            this.butSaveOperator.Text = "Snimi";
            this.butSaveOperator.UseVisualStyleBackColor = true;
            this.butSaveOperator.Click += new System.EventHandler(this.butSaveOperator_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.butDeptSave);
            this.groupBox4.Controls.Add(this.tbDeptTurnover);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.tbDeptName);
            this.groupBox4.Controls.Add(this.nudDepNumber);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.buttonDeptGet);
            this.groupBox4.Location = new System.Drawing.Point(321, 351);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(231, 160);
            this.groupBox4.TabIndex = 70;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Odjel";
            // 
            // butDeptSave
            // 
            this.butDeptSave.Location = new System.Drawing.Point(87, 113);
            this.butDeptSave.Name = "butDeptSave";
            this.butDeptSave.Size = new System.Drawing.Size(114, 23);
            this.butDeptSave.TabIndex = 61;
            this.butDeptSave.Text = "Snimi";
            this.butDeptSave.UseVisualStyleBackColor = true;
            this.butDeptSave.Click += new System.EventHandler(this.butDeptSave_Click);
            // 
            // tbDeptTurnover
            // 
            this.tbDeptTurnover.Location = new System.Drawing.Point(88, 74);
            this.tbDeptTurnover.Name = "tbDeptTurnover";
            this.tbDeptTurnover.ReadOnly = true;
            this.tbDeptTurnover.Size = new System.Drawing.Size(113, 20);
            this.tbDeptTurnover.TabIndex = 68;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(20, 51);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(34, 13);
            this.label22.TabIndex = 55;
            this.label22.Text = "Naziv";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(20, 77);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(40, 13);
            this.label24.TabIndex = 65;
            this.label24.Text = "Promet";
            // 
            // tbDeptName
            // 
            this.tbDeptName.Location = new System.Drawing.Point(88, 48);
            this.tbDeptName.Name = "tbDeptName";
            this.tbDeptName.Size = new System.Drawing.Size(113, 20);
            this.tbDeptName.TabIndex = 50;
            // 
            // nudDepNumber
            // 
            this.nudDepNumber.Location = new System.Drawing.Point(88, 22);
            this.nudDepNumber.Maximum = new decimal(new int[] { 99999, 0, 0, 0 });
            this.nudDepNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDepNumber.Name = "nudDepNumber";
            this.nudDepNumber.Size = new System.Drawing.Size(54, 20);
            this.nudDepNumber.TabIndex = 49;
            this.nudDepNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(20, 22);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(25, 13);
            this.label25.TabIndex = 48;
            this.label25.Text = "Broj";
            // 
            // buttonDeptGet
            // 
            this.buttonDeptGet.Location = new System.Drawing.Point(148, 22);
            this.buttonDeptGet.Name = "buttonDeptGet";
            this.buttonDeptGet.Size = new System.Drawing.Size(53, 20);
            this.buttonDeptGet.TabIndex = 47;
            this.buttonDeptGet.Text = "Preuzmi";
            this.buttonDeptGet.UseVisualStyleBackColor = true;
            this.buttonDeptGet.Click += new System.EventHandler(this.buttonDeptGet_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.buttonViewSyncFile);
            this.groupBox5.Controls.Add(this.label30);
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Controls.Add(this.label28);
            this.groupBox5.Controls.Add(this.label27);
            this.groupBox5.Controls.Add(this.comboBoxDBType);
            this.groupBox5.Controls.Add(this.butDownload);
            this.groupBox5.Controls.Add(this.butUploadAll);
            this.groupBox5.Controls.Add(this.butUpload);
            this.groupBox5.Location = new System.Drawing.Point(13, 440);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(302, 144);
            this.groupBox5.TabIndex = 71;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Sinhronizacija baze";
            // 
            // buttonViewSyncFile
            // 
            this.buttonViewSyncFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonViewSyncFile.Location = new System.Drawing.Point(193, 24);
            this.buttonViewSyncFile.Name = "buttonViewSyncFile";
            this.buttonViewSyncFile.Size = new System.Drawing.Size(102, 23);
            this.buttonViewSyncFile.TabIndex = 31;
            this.buttonViewSyncFile.Text = "Pregled datoteke";
            this.buttonViewSyncFile.UseVisualStyleBackColor = true;
            this.buttonViewSyncFile.Click += new System.EventHandler(this.buttonViewSyncFile_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 120);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(99, 13);
            this.label30.TabIndex = 30;
            this.label30.Text = "Učitavanje na kasu";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 91);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(99, 13);
            this.label29.TabIndex = 29;
            this.label29.Text = "Učitavanje na kasu";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(6, 62);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(82, 13);
            this.label28.TabIndex = 28;
            this.label28.Text = "Snimanje na PC";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(6, 29);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(72, 13);
            this.label27.TabIndex = 27;
            this.label27.Text = "Sinhronizacija";
            // 
            // comboBoxDBType
            // 
            this.comboBoxDBType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDBType.FormattingEnabled = true;
            this.comboBoxDBType.Items.AddRange(new object[] {
            "artikala",
            "partnera"});
            this.comboBoxDBType.Location = new System.Drawing.Point(101, 26);
            this.comboBoxDBType.Name = "comboBoxDBType";
            this.comboBoxDBType.Size = new System.Drawing.Size(86, 21);
            this.comboBoxDBType.TabIndex = 26;
            // 
            // butDownload
            // 
            this.butDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butDownload.Location = new System.Drawing.Point(193, 57);
            this.butDownload.Name = "butDownload";
            this.butDownload.Size = new System.Drawing.Size(102, 23);
            this.butDownload.TabIndex = 25;
            this.butDownload.Text = "Učitavanje";
            this.butDownload.UseVisualStyleBackColor = true;
            this.butDownload.Click += new System.EventHandler(this.butDownload_Click);
            // 
            // butUploadAll
            // 
            this.butUploadAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butUploadAll.Location = new System.Drawing.Point(185, 115);
            this.butUploadAll.Name = "butUploadAll";
            this.butUploadAll.Size = new System.Drawing.Size(110, 23);
            this.butUploadAll.TabIndex = 24;
            this.butUploadAll.Text = "Programiranje SVE";
            this.butUploadAll.UseVisualStyleBackColor = true;
            this.butUploadAll.Click += new System.EventHandler(this.butUploadAll_Click);
            // 
            // butUpload
            // 
            this.butUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butUpload.Location = new System.Drawing.Point(193, 86);
            this.butUpload.Name = "butUpload";
            this.butUpload.Size = new System.Drawing.Size(102, 23);
            this.butUpload.TabIndex = 23;
            this.butUpload.Text = "Ažuriranje..";
            this.butUpload.UseVisualStyleBackColor = true;
            this.butUpload.Click += new System.EventHandler(this.butUpload_Click);
            // 
            // butHeaders
            // 
            this.butHeaders.Location = new System.Drawing.Point(88, 38);
            this.butHeaders.Name = "butHeaders";
            this.butHeaders.Size = new System.Drawing.Size(114, 23);
            this.butHeaders.TabIndex = 72;
            this.butHeaders.Text = "Uređivanje";
            this.butHeaders.UseVisualStyleBackColor = true;
            this.butHeaders.Click += new System.EventHandler(this.butHeaders_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.butHeaders);
            this.groupBox6.Location = new System.Drawing.Point(321, 517);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(231, 67);
            this.groupBox6.TabIndex = 73;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Zaglavlja";
            // 
            // openFileDialogUpdate
            // 
            this.openFileDialogUpdate.DefaultExt = "txt";
            this.openFileDialogUpdate.Filter = "Text Files|*.txt|All Files|*.*";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(6, 363);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(47, 13);
            this.label26.TabIndex = 1;
            this.label26.Text = "Barcode";
            // 
            // tbBarcode
            // 
            this.tbBarcode.Location = new System.Drawing.Point(101, 360);
            this.tbBarcode.MaxLength = 13;
            this.tbBarcode.Name = "tbBarcode";
            this.tbBarcode.Size = new System.Drawing.Size(86, 20);
            this.tbBarcode.TabIndex = 76;
            this.tbBarcode.TextChanged += new System.EventHandler(this.tbBarcode_TextChanged);
            this.tbBarcode.Leave += new System.EventHandler(this.tbBarcode_Leave);
            this.tbBarcode.Enter += new System.EventHandler(this.tbBarcode_Enter);
            // 
            // ProgrammingUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBoxClients);
            this.Controls.Add(this.groupBox2);
            this.Name = "ProgrammingUC";
            this.Size = new System.Drawing.Size(558, 608);
            ((System.ComponentModel.ISupportInitialize)(this.nudNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPrice)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudUnit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDep)).EndInit();
            this.groupBoxClients.ResumeLayout(false);
            this.groupBoxClients.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clientNumericUpDown)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudOpOpNum)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDepNumber)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button butGetArticle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown nudNumber;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.NumericUpDown nudPrice;
        private System.Windows.Forms.TextBox tbTaxGroup;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button butSaveArticle;
        private System.Windows.Forms.Button butChangePrice;
        private System.Windows.Forms.Button butChangeQuantity;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox tbLastZeroing;
        private System.Windows.Forms.TextBox tbCounter;
        private System.Windows.Forms.TextBox tbSells;
        private System.Windows.Forms.TextBox tbTurnover;
        private System.Windows.Forms.NumericUpDown nudDep;
        private System.Windows.Forms.NumericUpDown nudUnit;
        private System.Windows.Forms.TextBox tbAvQty;
        private System.Windows.Forms.GroupBox groupBoxClients;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxCity;
        private System.Windows.Forms.TextBox textBoxAdr;
        private System.Windows.Forms.TextBox textBoxHQ;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxIBK;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown nudOpOpNum;
        private System.Windows.Forms.TextBox tbOpopName;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox tbOpoppwd;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button butGetOperator;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button butSaveOperator;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button butDeptSave;
        private System.Windows.Forms.TextBox tbDeptTurnover;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox tbDeptName;
        private System.Windows.Forms.NumericUpDown nudDepNumber;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button buttonDeptGet;
        private System.Windows.Forms.Button butGetClient;
        private System.Windows.Forms.Button butSaveClient;
        private System.Windows.Forms.Button butPrintArticles;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox comboBoxDBType;
        private System.Windows.Forms.Button butDownload;
        private System.Windows.Forms.Button butUploadAll;
        private System.Windows.Forms.Button butUpload;
        private System.Windows.Forms.Button butHeaders;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tbRefQty;
        private System.Windows.Forms.TextBox tbRefTurnover;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialogUpdate;
        private System.Windows.Forms.Button buttonViewSyncFile;
        private System.Windows.Forms.NumericUpDown clientNumericUpDown;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tbBarcode;
        private System.Windows.Forms.Label label26;
    }
}
