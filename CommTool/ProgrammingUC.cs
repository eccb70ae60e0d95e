/*
 * Backs a control for reading and writing a fiscal printer's articles, operators, departments and
 * partners, and for starting bulk database transfers. Each handler calls fp.init() before talking
 * to the device, then either fills the fields from what the device returns or builds a record from
 * the fields and sends it. Every device failure is handed to Program.err or MainForm. The device
 * objects live in static Program fields, so this control shares them with the rest of the program.
 * The barcode handlers only check the barcode field and color it; butSaveArticle_Click is the one
 * that decides what gets sent.
 */
using System;
using System.Windows.Forms;

using POS.Devices;

namespace CommTool
{
    public partial class ProgrammingUC : UserControl
    {
        /// <summary>
        /// Forwards to Program.fp, so setting it here replaces the device object for the whole
        /// program.
        /// </summary>
        Normevio.FP fp
        {
            get
            {
                return Program.fp;
            }
            set
            {
                Program.fp = value;
            }
        }
        /// <summary>
        /// Forwards to Program.opos_fp in the same way. The partner handlers and the fallback
        /// device name use it.
        /// </summary>
        OPOSFiscalPrinterClass opos_fp
        {
            get
            {
                return Program.opos_fp;
            }
            set
            {
                Program.opos_fp = value;
            }
        }
        int _e(int ret_code, string fn)
        {
            return Program._e(ret_code, fn);
        }

        /// <summary>
        /// Selecting index 0 makes the database combo start on articles. The transfer handlers test
        /// for index 1, so every other index is treated as articles.
        /// </summary>
        public ProgrammingUC()
        {
            InitializeComponent();
            comboBoxDBType.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills every article field from the device record for num. If assigning a NumericUpDown
        /// value falls outside its Minimum or Maximum, the setter throws and Program.err reports
        /// it. Any fields already assigned before that point keep their new values.
        /// </summary>
        private void ArticleToGUI(int num)
        {
            try
            {
                fp.init();
                Normevio.FP.ArticleInfo a = fp.GetArticleInfo(num);
                nudNumber.Value = a.Number;
                tbName.Text = a.Name;
                nudPrice.Value = a.Price;
                tbTaxGroup.Text = "" + a.TaxGroup;
                nudDep.Value = a.Department;
                nudUnit.Value = a.Unit;
                tbAvQty.Text = a.AvQty.ToString();
                tbTurnover.Text = a.Turnover.ToString();
                tbSells.Text = a.Sells.ToString();
                tbCounter.Text = a.Counter.ToString();
                tbLastZeroing.Text = a.LastZeroing.ToShortDateString();
                tbRefTurnover.Text = a.RefundTurnover.ToString();
                tbRefQty.Text = a.RefundQty.ToString();
                tbBarcode.Text = a.Barcode;
            }
            catch (Exception e)
            {
                Program.err(e);
            }
        }
        private void butGetArticle_Click(object sender, EventArgs e)
        {
            ArticleToGUI((int)nudNumber.Value);
        }

        private void butSaveArticle_Click(object sender, EventArgs e)
        {
            // Runs in two stages: reading the fields first, then the device call, so that bad
            // input is reported as such without touching the device.
            Normevio.FP.ArticleInfo a = new Normevio.FP.ArticleInfo();
            try
            {
                a.Number = (int)nudNumber.Value;
                a.Name = tbName.Text;
                a.Price = nudPrice.Value;
                // An empty tax group field throws here and ends in the "bad input" message. Only
                // the first character is used.
                a.TaxGroup = tbTaxGroup.Text[0];
                a.Department = (int)nudDep.Value;
                a.Unit = (int)nudUnit.Value;
                // Only a full 13-character barcode is kept, and only its first 12 characters are
                // sent. Any other length sends an empty barcode.
                a.Barcode = tbBarcode.Text.Length == 13 ? tbBarcode.Text.Substring(0, 12) : "";
            }
            catch
            {
                MainForm.Err("Pogrešan ulazni podatak");
                return;
            }

            try
            {
                fp.init();
                fp.SetArticleInfo(a);
                // The same code 260 with "#" plus the article number follows every article change
                // in this control.
                Program.direct_io_sys(260, "#" + a.Number.ToString());
                MainForm.Info("Artikal snimljen");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void butChangePrice_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                int num = (int)nudNumber.Value;
                fp.Bosna_SetArticlePrice(num, nudPrice.Value);
                Program.direct_io_sys(260, "#" + num.ToString());
                MainForm.Info("Uspješna promjena cijene");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void butChangeQuantity_Click(object sender, EventArgs e)
        {
            int num = (int)nudNumber.Value;
            // Clearing the field first means TryParse fails if ArticleToGUI could not read the
            // article, so the dialog is skipped.
            tbAvQty.Text = ""; //stays empty when the article can't be read
            ArticleToGUI(num);
            decimal qty = 0;
            if (decimal.TryParse(tbAvQty.Text, out qty))
            {
                using (ChangeQtyForm f = new ChangeQtyForm(num, qty))
                    f.ShowDialog();
                // Rereads the article after the dialog closes so the form shows the quantity the
                // device now holds.
                ArticleToGUI(num);
                Program.direct_io_sys(260, "#" + num.ToString());
            }


        }

        private void butGetOperator_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                Normevio.FP.OperatorInfo o = fp.GetOperatorInfo((int)nudOpOpNum.Value);
                tbOpopName.Text = o.Name;
                tbOpoppwd.Text = o.Password;
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void butSaveOperator_Click(object sender, EventArgs e)
        {
            // An empty name is rejected before the device is contacted. The password may be empty.
            if (tbOpopName.Text.Length == 0)
            {
                MainForm.Info(" Ime operatera ne može biti prazno");
                return;
            }
            try
            {
                fp.init();
                fp.SetOperatorInfo(new Normevio.FP.OperatorInfo((int)nudOpOpNum.Value, tbOpopName.Text, tbOpoppwd.Text));
                MainForm.Info("Informacije o operateru uspješno postavljene");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void buttonDeptGet_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                Normevio.FP.DepartmentInfo d = fp.GetDepartmentInfo((int)nudDepNumber.Value);
                tbDeptName.Text = d.Name;
                tbDeptTurnover.Text = d.Turnover.ToString();
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void butDeptSave_Click(object sender, EventArgs e)
        {
            // An empty name is rejected before the device is contacted. Only the number and name
            // are sent; the turnover field is read-only and is ignored here.
            if (tbDeptName.Text.Length == 0)
            {
                MainForm.Info("Ime odjela ne može biti prazno");
                return;
            }
            try
            {
                fp.init();
                Normevio.FP.DepartmentInfo d = new Normevio.FP.DepartmentInfo();
                d.Number = (int)nudDepNumber.Value;
                d.Name = tbDeptName.Text;
                fp.SetDepartmentInfo(d);
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void butDownload_Click(object sender, EventArgs e)
        {
            // Index 1 reads partners with code 265. Every other index reads articles with code
            // 261.
            if (comboBoxDBType.SelectedIndex == 1)
            {// client
                Program.direct_io_sys(265, "", "Čitanje partnera iz uređaja");
            }
            else
            {// items
                Program.direct_io_sys(261, "", "Čitanje artikala iz uređaja");
            }
        }

        private void butUpload_Click(object sender, EventArgs e)
        {
            string title = comboBoxDBType.SelectedIndex == 1 ? "Upisivanje partnera u uređaj" : "Upisivanje artikala u uređaj";
            openFileDialogUpdate.Title = title;

            // Cancelling the dialog sends nothing. The chosen path is passed with a "+" prefix.
            if (openFileDialogUpdate.ShowDialog() != DialogResult.OK) return;

            if (comboBoxDBType.SelectedIndex == 1)
            {// client
                Program.direct_io_sys(266, "+" + openFileDialogUpdate.FileName, title);
            }
            else
            {// items
                Program.direct_io_sys(262, "+" + openFileDialogUpdate.FileName, title);
            }
        }

        /// <summary>
        /// Unlike butUpload_Click, no file is chosen. The code alone (267 for partners, 263 for
        /// articles) is sent with an empty argument.
        /// </summary>
        private void butUploadAll_Click(object sender, EventArgs e)
        {
            string title = comboBoxDBType.SelectedIndex == 1 ? "Upisivanje partnera u uređaj" : "Upisivanje artikala u uređaj";

            if (comboBoxDBType.SelectedIndex == 1)
            {// client
                Program.direct_io_sys(267, "", title);
            }
            else
            {// items
                Program.direct_io_sys(263, "", title);
            }
        }

        private void butPrintArticles_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                fp.ReportArticles("L");
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void butHeaders_Click(object sender, EventArgs e)
        {
            using (HeadersForm header = new HeadersForm())
            {
                header.ShowDialog();
            }
        }

        private void buttonViewSyncFile_Click(object sender, EventArgs e)
        {
            // Index 1 or higher picks the partner marker and index 0 picks the articles marker.
            // This is the same split the transfer handlers make.
            string FnRegMarker = comboBoxDBType.SelectedIndex > 0 ? "SyncClientDB" : "SyncItemDB";
            try
            {
                string logfile_name = Program.log_file;
                // Looks up the OPOS FiscalPrinter registry key named by the device combo on the
                // main form.
                Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"{0}\{1}", @"SOFTWARE\OLEforRetail\ServiceOPOS\FiscalPrinter", Program.main_form.device_nameComboBox.Text));
                // If there is no key under that name, it falls back to the name the OPOS device
                // object reports.
                if (reg == null)
                    reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(@"{0}\{1}", @"SOFTWARE\OLEforRetail\ServiceOPOS\FiscalPrinter", opos_fp.DeviceName));
                if (reg != null)
                {
                    object o = reg.GetValue(FnRegMarker);
                    reg.Close();
                    // A missing or empty value opens nothing and shows no message. Otherwise the
                    // stored path is started with the shell's default handler.
                    if ((o != null) && (o.ToString().Length > 0))
                    {
                        System.Diagnostics.Process.Start(o.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void butGetClient_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                int P = 0;
                // The request is "RR;" followed by the partner number padded to four digits; for
                // example, partner 7 gives "RR;0007".
                string tmp = "RR;" + clientNumericUpDown.Value.ToString("0000");
                _e(opos_fp.DirectIO(1, ref P, ref tmp), "");
                // Padding the reply to 95 characters keeps the Substring calls below from throwing
                // on a short reply. Missing fields then come out as empty text after TrimEnd.
                while (tmp.Length < 95)
                    tmp += " ";

                // The fields sit at fixed offsets with one separator character between them: 5
                // plus 13 ends at 18, so the next field starts at 19. Likewise 19 plus 18 ends at
                // 37, so the next starts at 38, and so on up to 76.
                textBoxIBK.Text = tmp.Substring(5, 13).TrimEnd(' ');
                textBoxName.Text = tmp.Substring(19, 18).TrimEnd(' ');
                textBoxHQ.Text = tmp.Substring(38, 18).TrimEnd(' ');
                textBoxAdr.Text = tmp.Substring(57, 18).TrimEnd(' ');
                textBoxCity.Text = tmp.Substring(76, 18).TrimEnd(' ');
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        private void butSaveClient_Click(object sender, EventArgs e)
        {
            try
            {
                fp.init();
                int P = 0;
                // Each field is left-aligned and padded with spaces to 13 or 18 characters. Longer
                // text is not cut, but the text boxes' MaxLength values of 13 and 18 keep the
                // input within those widths.
                string tmp = string.Format("RP;{0};{1,-13};{2,-18};{3,-18};{4,-18};{5,-18}", clientNumericUpDown.Value.ToString("0000")
                    , textBoxIBK.Text
                    , textBoxName.Text
                    , textBoxHQ.Text
                    , textBoxAdr.Text
                    , textBoxCity.Text
                    );
                _e(opos_fp.DirectIO(1, ref P, ref tmp), "");
                Program.direct_io_sys(264, "#" + ((int)clientNumericUpDown.Value).ToString());
            }
            catch (Exception ex)
            {
                Program.err(ex);
            }
        }

        /// <summary>
        /// An empty field counts as valid. A 13-character field is valid only if its last character
        /// equals the first character of ean13_check over the first 12. Any other length turns the
        /// field pink.
        /// </summary>
        private void set_barcode_status()
        {
            bool ok = true;
            if (tbBarcode.Text.Length > 0)
            {
                if (tbBarcode.Text.Length == 13)
                {
                    if (tbBarcode.Text[12] != Normevio.FP.ean13_check(tbBarcode.Text.Substring(0, 12)).ToString()[0])
                        ok = false;
                }
                else
                {
                    ok = false;
                }
            }
            tbBarcode.BackColor = ok ? System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window) : System.Drawing.Color.LightPink;
        }

        private void tbBarcode_TextChanged(object sender, EventArgs e)
        {
            // Checks only at 13 characters or when the field is empty, so the field does not turn
            // pink while digits are still being typed.
            if ((tbBarcode.Text.Length == 13) || (tbBarcode.Text.Length == 0))
                set_barcode_status();
        }

        private void tbBarcode_Leave(object sender, EventArgs e)
        {
            // An 8-character entry whose last character passes the check for "00000" plus its
            // first 7 characters is padded with five leading zeros to 13 characters. That padded
            // form is then what butSaveArticle_Click accepts.
            if (tbBarcode.Text.Length == 8)
            {
                if (tbBarcode.Text[7] == Normevio.FP.ean13_check("00000" + tbBarcode.Text.Substring(0, 7)).ToString()[0])
                {
                    tbBarcode.Text = "00000" + tbBarcode.Text;
                }
            }
            set_barcode_status();
        }

        private void tbBarcode_Enter(object sender, EventArgs e)
        {
            // Resets to the normal color when entering with any length other than 13, so an
            // earlier pink mark does not stay while the user edits.
            if (tbBarcode.Text.Length == 13)
                set_barcode_status();
            else
                tbBarcode.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
        }

    }
}
