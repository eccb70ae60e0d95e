/*
 * Drives CommTool's MainForm through its buttons and dialogs, then checks what the printer
 * returns, what reached its journal and what was logged. Each test gets its own temporary folder,
 * named in POS_DEVICES_DIR, and a random device name. Lines appended to <device>.records.txt hold
 * the printer's stored data, and <device>.journal.txt lists the calls it received. The country
 * must be seeded before MainForm is made. Dispose clears the static Program fields so the next
 * test starts with no form and no open printer. Dialogs.When answers the modal windows that a
 * click opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommTool;
using Microsoft.Win32;
using Xunit;
using FP = Normevio.FP;

namespace Normevio.Tests
{
    public class CommToolTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a fresh folder and device
        /// name and no files are shared.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "commtool_" + Guid.NewGuid().ToString("N"));
        readonly string device = "CT" + Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly MainForm form;

        public CommToolTests()
        {
            Directory.CreateDirectory(dir);
            // Set before the form is created, so the device files below are found in this test's
            // folder.
            Environment.SetEnvironmentVariable("POS_DEVICES_DIR", dir);
            Program.log_file = Path.Combine(dir, "CommTool.log");
            // Appended before MainForm is made, so the form starts for a BA device.
            Records("Country;BA");
            // Program here is CommTool's, not FP_Server's.
            Program.main_form = form = new MainForm();
            form.device_nameComboBox.Text = device;
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            Program.main_form = null;
            // A test can end with the printer still open, and the static field would otherwise
            // carry it into the next test.
            if (Program.opos_fp != null)
                Program.opos_fp.Close();
            Program.opos_fp = null;
        }

        /// <summary>
        /// Read afresh at each use, so it sees everything written up to that moment.
        /// </summary>
        string Journal { get { return File.ReadAllText(Path.Combine(dir, device + ".journal.txt")); } }

        void Records(params string[] lines)
        {
            File.AppendAllLines(Path.Combine(dir, device + ".records.txt"), lines);
        }

        T Find<T>(string name) where T : Control
        {
            // Searches all descendants and takes the first match; a missing name throws.
            return (T)form.Controls.Find(name, true)[0];
        }

        // Clicks a button of a page as the user does, its tab selected first.
        void Click(string name)
        {
            Button button = Find<Button>(name);
            TabPage page = button.Parent as TabPage;
            // Walks up from the button until a parent is a TabPage, which handles buttons nested
            // in group boxes or user controls.
            for (Control c = button; page == null; c = c.Parent)
                page = c.Parent as TabPage;
            ((TabControl)page.Parent).SelectedTab = page;
            button.PerformClick();
        }

        [Fact]
        public void StartsWithTheDeviceSavedForFPServerAndBulgarianTextsForBG()
        {
            // FP_Server reads this same value as its default device name at start.
            Assert.Equal(device, Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Normevio\CommTool").GetValue("LastDeviceName"));
            Assert.Equal(3, form.Controls.Find("tabControl", false).Cast<TabControl>().Single().TabPages.Count);
            // With BA, the systemUC group has no button with the Bulgarian label. BG is appended
            // after BA, and the second form shows that button, so the later Country record is the
            // one read.
            Assert.Empty(form.Controls.Find("systemUC", true)[0].Controls.Find("groupBox3", true)[0].Controls.Cast<Control>().Where(c => c.Text == "Изчисти"));

            Records("Country;BG");
            using (MainForm bg = new MainForm())
            {
                bg.Show();
                Application.DoEvents();
                Assert.Equal("Фискален номер", bg.Controls.Find("button1", true)[0].Text);
                Assert.Single(bg.Controls.Find("groupBox3", true)[0].Controls.Cast<Control>().Where(c => c.Text == "Изчисти"));
            }
        }

        [Fact]
        public void DeviceInformationIsReadFromThePrinter()
        {
            // DateTime is day-month-year, so 10-12-2026 reads back as 10 December 2026; the
            // two-part tax number comes back whole, semicolon included.
            Records("FactoryNumber;NE123456", "FiscalNumber;44001234", "TaxNumber;4200000000001;200000000001",
                    "FreeFiscMemBlocks;1820", "Version;2.2.4", "DateTime;10-12-2026 14:30:00");
            FP fp = Program.fp;
            fp.init();

            Assert.Equal("NE123456", fp.GetFactoryNumber());
            Assert.Equal("44001234", fp.GetFiscalNumber());
            Assert.Equal("4200000000001;200000000001", fp.GetTaxNumber());
            Assert.Equal(1820, fp.GetFreeFiscMemBlocks());
            Assert.Equal("2.2.4", fp.GetVersion());
            Assert.Equal(new DateTime(2026, 12, 10, 14, 30, 0), fp.GetDateTime());
        }

        [Fact]
        public void MissingDeviceInformationIsEmpty()
        {
            // With no records but the country, strings come back empty, the block count as -1 and
            // the date as null.
            Program.fp.init();

            Assert.Equal("", Program.fp.GetFactoryNumber());
            Assert.Equal(-1, Program.fp.GetFreeFiscMemBlocks());
            Assert.Null(Program.fp.GetDateTime());
        }

        [Fact]
        public void ParametersGreetingAndHeaderLinesReadBackAsSavedAndTheCommandsAreLogged()
        {
            FP fp = Program.fp;
            Find<CheckBox>("cbCutterControl").Checked = true;
            Find<TextBox>("tbPosNum").Text = "7";
            Program.opos_fp.Close(); // as when it couldn't be opened at the start
            Click("butSetParam"); // not read first
            fp.init();
            Find<TextBox>("tbGreeting").Text = "none";
            // The using block limits the message-box handler to this click; with no greeting saved
            // yet, the box is emptied instead of keeping "none".
            using (Dialogs.When(f => f.GetType().Name == "MessageBoxForm", f => f.Close()))
                Click("butGetGreeting");
            Assert.Equal("", Find<TextBox>("tbGreeting").Text);
            Find<TextBox>("tbGreeting").Text = "Dobro došli";
            Click("butSetGreeting");
            Find<TextBox>("tbGreeting").Text = "";
            Click("butGetGreeting");
            // Fills the headers dialog's first text box and saves; the checks below find it as
            // header line i1, while i2 stays empty.
            Dialogs.When(f => f is HeadersForm, f =>
            {
                f.Controls.OfType<TextBox>().First().Text = "Firma d.o.o.";
                ((Button)f.Controls["butSave"]).PerformClick();
            });
            Click("butHeaders");

            FP.Parameters read = fp.GetParameters();
            Assert.True(read.AutoCut);
            Assert.False(read.PrintLogo);
            Assert.Equal(7, read.POSNumber);
            Assert.Equal("Dobro došli", Find<TextBox>("tbGreeting").Text);
            Assert.Equal("i1;Firma d.o.o.", fp.SendCommandGetString("i1"));
            Assert.Equal("i2;", fp.SendCommandGetString("i2"));
            // The log writes each command and its answer as "command -> answer"; the set command's
            // answer is empty.
            string log = File.ReadAllText(Program.log_file);
            Assert.Contains(" NG;i0 -> i0" + Environment.NewLine, log);
            Assert.Contains(" NS;i0;Dobro došli -> " + Environment.NewLine, log);
            Assert.Contains(" NG;i0 -> i0;Dobro došli" + Environment.NewLine, log);
        }

        [Fact]
        public void ArticleIsSavedWithItsBarcodeAndReadBack()
        {
            FP fp = Program.fp;
            fp.init();
            FP.ArticleInfo a = new FP.ArticleInfo();
            a.Number = 1;
            a.Name = "Hljeb";
            a.Price = 1.20m;
            a.TaxGroup = 'E';
            a.Barcode = "400638133393";
            a.AvQty = 5;
            // The same object is saved again as article 12 under a new name.
            fp.SetArticleInfo(a);
            a.Number = 12;
            a.Name = "Mlijeko";
            fp.SetArticleInfo(a);

            Find<NumericUpDown>("nudNumber").Value = 1;
            Click("butGetArticle");
            Assert.Equal("Hljeb", Find<TextBox>("tbName").Text);
            Assert.Equal(1.20m, Find<NumericUpDown>("nudPrice").Value);
            Assert.Equal("E", Find<TextBox>("tbTaxGroup").Text);
            // The 12 digits come back with the check digit 1 appended (see Ean13CheckDigit), while
            // the saved available quantity 5 reads back as 0.
            Assert.Equal("4006381333931", Find<TextBox>("tbBarcode").Text);
            Assert.Equal(0, fp.GetArticleInfo(1).AvQty);
            Assert.Equal("", fp.GetArticleInfo(2).Name);
        }

        [Fact]
        public void PriceQuantityAndSaveKeepTheArticleAndItsCounters()
        {
            FP fp = Program.fp;
            fp.init();
            // Seeds article 3 with turnover 100, counter 12 and refund quantity 1, which the save
            // must keep.
            Records("ART;3;Sok;2;A;0;1;5;100;40;12;01-12-2026;3;1;");
            fp.Bosna_SetArticlePrice(3, 2.5m);
            Find<NumericUpDown>("nudNumber").Value = 3;
            Form changer = null;
            Dialogs.When(f => f is ChangeQtyForm, f =>
            {
                changer = f;
                ((NumericUpDown)f.Controls["nudQuantity"]).Value = 17.5m;
                ((Button)f.Controls["butOK"]).PerformClick();
            });
            Click("butChangeQuantity");
            Find<TextBox>("tbName").Text = "Sok 1l";
            Dialogs.When(f => f.GetType().Name == "MessageBoxForm", f => f.Close());
            Click("butSaveArticle");

            FP.ArticleInfo read = fp.GetArticleInfo(3);
            Assert.Equal("Sok 1l", read.Name);
            Assert.Equal(2.5m, read.Price);
            Assert.Equal(17.5m, read.AvQty);
            Assert.Equal(100, read.Turnover);
            Assert.Equal(12, read.Counter);
            Assert.Equal(1, read.RefundQty);
            // Article 3 is written with service command 260.
            Assert.Contains("DirectIO;9;260;#3", Journal);
            // The quantity dialog was closed after OK.
            Assert.True(changer.IsDisposed);

            // an article that can't be read is not changed with the quantity shown before
            bool changing = false;
            Dialogs.When(f => f.GetType().Name == "MessageBoxForm", f => f.Close());
            using (Dialogs.When(f => f is ChangeQtyForm, f => { changing = true; form.device_nameComboBox.Text = device; f.Close(); }))
            {
                // An empty device name makes the article read fail, so the quantity dialog must
                // not open; the handler restores the name in case it does.
                form.device_nameComboBox.Text = "";
                Find<NumericUpDown>("nudNumber").Value = 4;
                Click("butChangeQuantity");
            }
            Assert.False(changing);
        }

        [Fact]
        public void OperatorsAndDepartmentsReadBackAsSavedButNeedAName()
        {
            FP fp = Program.fp;
            fp.init();
            fp.SetOperatorInfo(new FP.OperatorInfo(2, "Ana", "1234"));
            Find<NumericUpDown>("nudDepNumber").Value = 4;
            Find<TextBox>("tbDeptName").Text = "Pića";
            Click("butDeptSave");
            bool told = false;
            // An empty name is refused with a message box, and department 5 stays unnamed.
            Dialogs.When(f => f.GetType().Name == "MessageBoxForm", f => { told = true; f.Close(); });
            Find<TextBox>("tbDeptName").Text = "";
            Find<NumericUpDown>("nudDepNumber").Value = 5;
            Click("butDeptSave");

            FP.OperatorInfo o = fp.GetOperatorInfo(2);
            Assert.Equal("Ana", o.Name);
            Assert.Equal("1234", o.Password);
            Assert.Equal("Pića", fp.GetDepartmentInfo(4).Name);
            Assert.True(told);
            Assert.Equal("", fp.GetDepartmentInfo(5).Name);
        }

        [Fact]
        public void ClientIsSavedAndReadBack()
        {
            Find<NumericUpDown>("clientNumericUpDown").Value = 7;
            Find<TextBox>("textBoxIBK").Text = "4200000000001";
            Find<TextBox>("textBoxName").Text = "Firma";
            Find<TextBox>("textBoxCity").Text = "Sarajevo";
            Click("butSaveClient");
            foreach (string box in new[] { "textBoxIBK", "textBoxName", "textBoxCity" })
                Find<TextBox>(box).Text = "";
            Click("butGetClient");

            Assert.Equal("4200000000001", Find<TextBox>("textBoxIBK").Text);
            Assert.Equal("Firma", Find<TextBox>("textBoxName").Text);
            Assert.Equal("Sarajevo", Find<TextBox>("textBoxCity").Text);
            // Client 7 is saved through service command 264.
            Assert.Contains("DirectIO;9;264;#7", Journal);
        }

        [Fact]
        public void ReportsAndDisplayGoToThePrinter()
        {
            Click("butReportDaily");
            Find<CheckBox>("chZeroReport").Checked = true;
            Find<NumericUpDown>("nudOpNum").Value = 1;
            Click("butReportDepartments");
            Click("butReportOperator");
            Program.fp.ReportArticles("L");
            Program.fp.ReportFiscalByBlock(true, 1, 20);
            Program.fp.Bosna_PrintDuplicateEx(12, 0, DateTime.Now);
            Program.fp.Bosna_PrintDuplicateEx(0, 4, new DateTime(2026, 12, 1, 8, 0, 0));
            Program.fp.ClearDisplay();
            // the date-only pickers keep the clock time at which they were made
            Find<DateTimePicker>("dtpDateStart").Value = new DateTime(2026, 12, 1, 14, 30, 0);
            Find<DateTimePicker>("dtpDateEnd").Value = new DateTime(2026, 12, 10, 14, 30, 0);
            // The journal expects report type 2, which is FPTR_RT_DATE. The range runs from 00:00
            // of 1 December to 23:59 of 10 December, although both pickers hold 14:30.
            Click("butPrintFiscalReportByDate");

            Assert.Contains("PrintXReport", Journal);
            Assert.Contains("PrintReport;2;011220260000;101220262359", Journal);
            Assert.Contains("DirectIO;1;vZ", Journal);
            Assert.Contains("DirectIO;1;}1Z", Journal);
            Assert.Contains("DirectIO;1;~L", Journal);
            // Block numbers 1 and 20 are zero-padded to four digits; duplicate receipt 12 is
            // padded to seven.
            Assert.Contains("DirectIO;1;x0001;0020", Journal);
            Assert.Contains("DirectIO;1;:0000012;0" + Environment.NewLine, Journal);
            Assert.Contains("DirectIO;1;:0000000;4;01-12-26 08:00", Journal);
            // ClearDisplay sends twenty spaces.
            Assert.Contains("DirectIO;1;%" + new string(' ', 20), Journal);
        }

        [Fact]
        public void ElectronicJournalAndFiscalMemoryAreWrittenToAFile()
        {
            string ej = Path.Combine(dir, "ej.txt"), fm = Path.Combine(dir, "fm.txt");
            // The daily report runs first so both files have content; the electronic journal goes
            // to ej through service command 270, with the path at the end of the data.
            Click("butReportDaily");
            Program.direct_io_sys(270, "J0;*>" + ej, "Učitavanje el.žurnal izvještaja");
            // The fiscal memory dialog gets the fm path in its empty combo box and is confirmed
            // with Save.
            Dialogs.When(f => f.Text == "Save fiscal memory", f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = fm;
                f.Controls.OfType<Button>().First(c => c.Text == "Save").PerformClick();
            });
            Click("btFullFMDowload");

            Assert.Contains("PrintXReport", File.ReadAllText(ej));
            Assert.Contains("PrintXReport", File.ReadAllText(fm));
        }

        [Fact]
        public void OposErrorsThrowWithTheirName()
        {
            // Paper;0 makes PrintXReport return OPOS_EFPTR_REC_EMPTY (203), and _e throws that
            // name with the method in brackets.
            Records("Paper;0");
            Program.fp.init();
            Exception paper = Assert.Throws<Exception>(() => Program._e(Program.opos_fp.PrintXReport(), "PrintXReport"));
            // An empty device name makes Open fail with OPOS_E_NOEXIST (109).
            form.device_nameComboBox.Text = "";
            Exception open = Assert.Throws<Exception>(() => Program.fp.init());

            Assert.Equal("OPOS_EFPTR_REC_EMPTY (PrintXReport)", paper.Message);
            Assert.Equal("OPOS_E_NOEXIST (Open)", open.Message);
            // A zero result is returned, not thrown.
            Assert.Equal(0, Program._e(0, "Open"));
        }

        [Fact]
        public void Ean13CheckDigit()
        {
            // The expected digits follow the EAN-13 rule of weights 1, 3, 1, 3… over the 12
            // digits. For 400638133393 the sum is 89, and 10 − 9 gives 1. All zeros sum to 0 and
            // give 0, not 10.
            Assert.Equal(1, FP.ean13_check("400638133393"));
            Assert.Equal(0, FP.ean13_check("000000000000"));
            Assert.Equal(7, FP.ean13_check("590123412345"));
        }
    }
}
