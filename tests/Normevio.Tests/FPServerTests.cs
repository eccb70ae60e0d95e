/*
 * Drives FP_Server command handling end to end against a device that works through files in a temp
 * folder. Each test writes a NormevioFpServer command file and runs it in one of three ways:
 * through FormMain.exec_cmd, through the FP_Server.exe process, or by dropping it into a watched
 * folder. It then reads the result XML and the device's journal text. A records file seeds what
 * the device answers back. Program's static fields are shared by every test, so the constructor
 * and Dispose reset them around each test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FP_Server;
using Xunit;

namespace Normevio.Tests
{
    public class FPServerTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance keeps journal, records, result and state files from
        /// different tests apart.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "fp_server_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The random device name gives each test its own journal and records file names inside the
        /// folder.
        /// </summary>
        readonly string device = "FP" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public FPServerTests()
        {
            Directory.CreateDirectory(dir);
            // POS_DEVICES_DIR tells the device where its journal and records files live. It is set
            // before any command runs, so the device opens against this test's folder.
            Environment.SetEnvironmentVariable("POS_DEVICES_DIR", dir);
            Program.err_test = null;
            Program.bak_success = Program.bak_error = "";
            // Pointing the saved state at the temp folder means the watched-folder test reads and
            // rewrites this file only.
            Program.save_state_file = Path.Combine(dir, "state.xml");
        }

        public void Dispose()
        {
            // Putting the language back to English undoes the language-switch test, whose
            // assertions and the error texts of later tests expect English.
            Program.lang = "en";
            // Closing and clearing the device object makes the next test open the device again
            // against its own folder and device name.
            if (Program.opos_fp != null)
                Program.opos_fp.Close();
            Program.opos_fp = null;
        }

        /// <summary>
        /// Reads the whole journal the device has written so far. Assertions look for single lines,
        /// or runs of lines joined by Environment.NewLine.
        /// </summary>
        string Journal { get { return File.ReadAllText(Path.Combine(dir, device + ".journal.txt")); } }

        void Records(params string[] lines)
        {
            // Overwrites the records file, so each call replaces every answer seeded earlier.
            File.WriteAllLines(Path.Combine(dir, device + ".records.txt"), lines);
        }

        string Command(string attributes, string body)
        {
            string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".xml");
            // The device name goes on the root element. Extra attributes are spliced in raw and
            // the body is written unescaped.
            File.WriteAllText(file, string.Format("<NormevioFpServer DeviceName=\"{0}\" {1}>{2}</NormevioFpServer>", device, attributes, body));
            return file;
        }

        // Runs a command file as the command line does and answers its result file.
        XElement Run(string attributes, string body = "")
        {
            string file = Command(attributes, body);
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                try
                {
                    FormMain.exec_cmd(fs, file, "");
                }
                catch (Exception ex)
                {
                    // An exception is let through only when is_test does not claim it and no
                    // non-zero exit code was set. Failing commands therefore still reach the load
                    // of their result file below.
                    if (!FormMain.is_test(ex, file, fs) && Program.exit_code == 0)
                        throw;
                }
            }
            // The result file sits next to the command file and differs from it only in extension.
            return XElement.Load(Path.ChangeExtension(file, Program.res_file_ext));
        }

        /// <summary>
        /// Worked totals: Bread is 2 × 1.20 = 2.40. Milk is 2.35 less 10 %, which is 0.235 rounded
        /// to 0.24. So the receipt total is 2.40 + 2.35 − 0.24 = 4.51.
        /// </summary>
        const string Items = "<Item Description=\"Bread\" Quantity=\"2\" Price=\"1.20\" VatInfo=\"1\" />" +
                             "<Item Description=\"Milk\" Price=\"2.35\" VatInfo=\"2\" Discount=\"10%\" />";

        [Fact]
        public void ReceiptPrintsItemsPaysAndAnswersTotalAndNumbers()
        {
            // The q line supplies the receipt number 0000012 and the refund number 0000003. The r
            // line supplies a space-padded 5.49, which the output answers trimmed as Change and
            // which matches 10 − 4.51.
            Records("q;0000012;0000003", "r;" + new string(' ', 56) + "       5.49 ");
            XElement res = Run("Command=\"Receipt\"", Items + "<Payment Type=\"0\" Amount=\"10\" />");

            Assert.Equal("0", (string)res.Attribute("ErrorCode"));
            XElement output = res.Element("Output");
            Assert.Equal("4.51", (string)output.Attribute("Total"));
            Assert.Equal("0000012", (string)output.Attribute("ReceiptNumber"));
            Assert.Equal("5.49", (string)output.Attribute("Change"));
            // The number after BeginFiscalReceipt is the document type. It is 4 for this sale, 7
            // for a refund, 6 for an invoice, and 1 and 2 for cash in and out.
            Assert.Contains("BeginFiscalReceipt;4", Journal);
            Assert.Contains("PrintRecItem;Bread;2;1.20;2.40;1;", Journal);
            Assert.Contains("PrintRecItemAdjustment;Milk;-0.24;2", Journal);
            Assert.Contains("PrintRecTotal;4.51;10;0", Journal);
            Assert.Contains("EndFiscalReceipt;4.51", Journal);
        }

        [Fact]
        public void RefundClosesWithoutPaymentAndAnswersTheRefundNumber()
        {
            Records("Country;BA", "q;0000012;0000003");
            // The negative quantity turns Bread into a void line. The total becomes 3 − 1.20 =
            // 1.80, and no payment is sent.
            XElement res = Run("Command=\"Refund\" RefundReceipt=\"0000011\"", "<Item Description=\"Bread\" Quantity=\"-1\" Price=\"1.20\" /><Item Description=\"Milk\" Price=\"3\" />");

            Assert.Equal("0", (string)res.Attribute("ErrorCode"));
            Assert.Equal("0000003", (string)res.Element("Output").Attribute("ReceiptNumber"));
            Assert.Contains("BeginFiscalReceipt;7", Journal);
            // The receipt being refunded goes to the printer through DirectIO 9/257 before any
            // item.
            Assert.Contains("DirectIO;9;257;0000011", Journal);
            Assert.Contains("PrintRecItemVoid;Bread;1;1.20;-1.20", Journal);
            Assert.Contains("EndFiscalReceipt;1.80", Journal);
        }

        [Fact]
        public void CashInAndOutPrintTheAmounts()
        {
            Assert.Equal("0", (string)Run("Command=\"CashIn\"", "<Cash Amount=\"50.5\" />").Attribute("ErrorCode"));
            Assert.Equal("0", (string)Run("Command=\"CashOut\"", "<Cash Amount=\"20\" />").Attribute("ErrorCode"));
            Assert.Contains("BeginFiscalReceipt;1" + Environment.NewLine + "PrintRecCash;50.5", Journal);
            Assert.Contains("BeginFiscalReceipt;2" + Environment.NewLine + "PrintRecCash;20", Journal);
        }

        [Fact]
        public void BulgarianInvoiceSetsTheCompanyAndAnswersTheInvoiceNumber()
        {
            // With this p line in the records, the answered InvoiceNumber is 0000000100.
            Records("Country;BG", "p;0000000101;0000000200");
            XElement res = Run("Command=\"Receipt\" CompanyID=\"123456789\" CompanyName=\"Firm\"", Items + "<Payment Type=\"0\" Amount=\"-1\" />");

            Assert.Equal("0000000100", (string)res.Element("Output").Attribute("InvoiceNumber"));
            // The company ID and name are sent through DirectIO 9/5 and 9/2, and the receipt then
            // opens as type 6.
            Assert.Contains("DirectIO;9;5;123456789", Journal);
            Assert.Contains("DirectIO;9;2;Firm", Journal);
            Assert.Contains("BeginFiscalReceipt;6", Journal);
        }

        [Fact]
        public void NonFiscalLineDisplayAndDirectIOReachThePrinter()
        {
            Run("Command=\"NonFiscal\"", "<Print Data=\"Hello\" /><Print Station=\"FPTR_S_JOURNAL\">World</Print>");
            Run("Command=\"LineDisplay\" Line1=\"Total\" Line2=\"4.51\"");
            Records("X1;answer");
            XElement res = Run("Command=\"DirectIO\"", "<DirectIO Command=\"1\" Data=\"0\" Object=\"X1\" />");

            // A Print element without Station goes to station 2. FPTR_S_JOURNAL maps to station 1,
            // and text may come from Data or from the element's content.
            Assert.Contains("BeginNonFiscal" + Environment.NewLine + "PrintNormal;2;Hello" + Environment.NewLine + "PrintNormal;1;World" + Environment.NewLine + "EndNonFiscal", Journal);
            // Display lines are padded to 20 characters and prefixed with % for Line1 and & for
            // Line2.
            Assert.Contains("DirectIO;1;%" + "Total".PadRight(20), Journal);
            Assert.Contains("DirectIO;1;&" + "4.51".PadRight(20), Journal);
            // The Object answer comes from the X1 line seeded in the records. Data is answered as
            // sent.
            Assert.Equal("answer", (string)res.Element("Output").Attribute("Object"));
            Assert.Equal("0", (string)res.Element("Output").Attribute("Data"));
        }

        [Fact]
        public void InvoiceRangeIsSetAndReadOnBulgarianPrinters()
        {
            Records("Country;BG", "p;0000000001;0000000500");
            Run("Command=\"InvoiceRange\" Start=\"1\" End=\"500\"");
            // 3000000001 is larger than a 32-bit int, yet it reaches the journal unchanged.
            Run("Command=\"InvoiceRange\" Start=\"3000000001\" End=\"3000000500\"");
            XElement res = Run("Command=\"InvoiceRange\"");

            Assert.Contains("DirectIO;1;P0000000001;0000000500", Journal);
            Assert.Contains("DirectIO;1;P3000000001;3000000500", Journal);
            // An InvoiceRange with no Start or End reads the range back from the p record, padded
            // to ten digits.
            Assert.Equal("0000000001", (string)res.Element("Output").Attribute("Start"));
            Assert.Equal("0000000500", (string)res.Element("Output").Attribute("End"));
        }

        [Theory]
        [InlineData("DailyX", "", "", "PrintXReport")]
        [InlineData("DailyZ", "", "", "PrintZReport")]
        [InlineData("Date", "010120260000", "010120261200", "PrintReport;2;010120260000;010120261200")]
        [InlineData("Block", "1", "5", "PrintReport;1;1;5")]
        [InlineData("BlockDetailed", "1", "5", "DirectIO;1;x0001;0005")]
        [InlineData("DepartmentX", "", "", "DirectIO;1;vX")]
        [InlineData("DepartmentZ", "", "", "DirectIO;1;vZ")]
        [InlineData("ItemX", "", "", "DirectIO;1;~X")]
        [InlineData("ItemZ", "", "", "DirectIO;1;~Z")]
        [InlineData("Operator1X", "", "", "DirectIO;1;}1X")]
        public void ReportsArePrinted(string type, string start, string end, string line)
        {
            XElement res = Run(string.Format("Command=\"Report\" Type=\"{0}\" Start=\"{1}\" End=\"{2}\"", type, start, end));

            Assert.Equal("0", (string)res.Attribute("ErrorCode"));
            Assert.Contains(line, Journal);
        }

        [Fact]
        public void DuplicateVatTableAndSyncGoToThePrinter()
        {
            Run("Command=\"PrintDuplicate\"");
            // A Type and Document go out as DirectIO with the document number padded to seven
            // digits. Without them the plain PrintDuplicateReceipt is used.
            Run("Command=\"PrintDuplicate\" Type=\"1\" Document=\"12\"");
            Run("Command=\"SetVatTable\"", "<VatEntry ID=\"1\" Value=\"20.00\" /><VatEntry ID=\"2\" Value=\"9.00\" />");
            string items = Path.Combine(dir, "items.txt");
            File.WriteAllLines(items, new[] { "ART;1;Bread;1.20" });
            Run("Command=\"SyncItems\" Type=\"2\" File=\"" + items + "\"");
            Run("Command=\"SyncClients\" Type=\"1\"");

            Assert.Contains("PrintDuplicateReceipt", Journal);
            Assert.Contains("DirectIO;1;:0000012;1", Journal);
            Assert.Contains("SetVatTable;1=20.00;2=9.00", Journal);
            // SyncItems with Type 2 adds the lines of the given file to the device's records file.
            Assert.Contains("ART;1;Bread;1.20", File.ReadAllText(Path.Combine(dir, device + ".records.txt")));
            Assert.Contains("DirectIO;9;265;", Journal);
        }

        [Fact]
        public void ReadEJWritesTheJournalToTheFile()
        {
            string ej = Path.Combine(dir, "ej.txt");
            Run("Command=\"Report\" Type=\"DailyX\"");
            XElement res = Run("Command=\"ReadEJ\" Type=\"2\" Start=\"1\" End=\"9\" File=\"" + ej + "\"");
            XElement no_file = Run("Command=\"ReadEJ\" Type=\"0\"");

            Assert.Equal("0", (string)res.Attribute("ErrorCode"));
            // Asking for type 0 with no File attribute gives error 111.
            Assert.Equal("111", (string)no_file.Attribute("ErrorCode"));
            Assert.Contains("PrintXReport", File.ReadAllText(ej));
            // The read request carries both numbers padded to seven digits, then > and the target
            // path. The journal text so far, including the X report, ends up in that file.
            Assert.Contains("DirectIO;9;270;J0;N;0000001;0000009>" + ej, Journal);
        }

        [Fact]
        public void BadCommandsGetAnErrorResult()
        {
            XElement unknown = Run("Command=\"Dance\"");
            XElement empty = Run("Command=\"Receipt\"");

            Assert.Equal("111", (string)unknown.Attribute("ErrorCode"));
            Assert.Equal("Invalid command file.", (string)unknown.Attribute("ErrorDescription"));
            // A Receipt with no Item elements fails with a text of its own, not with the generic
            // invalid-file message.
            Assert.Equal("No items in receipt.", (string)empty.Attribute("ErrorDescription"));
        }

        [Fact]
        public void PaperOutAsksToRetryAndGivesTheErrorWhenCancelled()
        {
            Records("Paper;0");
            // The dialog handler is armed before Run, because Run blocks inside the modal
            // FormPaperOut until the timer sets its result.
            Dialogs.Close<FormPaperOut>(DialogResult.Cancel);
            XElement cancelled = Run("Command=\"Report\" Type=\"DailyX\"");
            // Before Retry takes effect, the records are rewritten to Paper;1, so the repeated
            // paper check passes and the Z report prints.
            Dialogs.Close<FormPaperOut>(DialogResult.Retry, () => Records("Paper;1"));
            XElement retried = Run("Command=\"Report\" Type=\"DailyZ\"");
            Records("Paper;0");
            Dialogs.Close<FormPaperOut>(DialogResult.Retry, () => Records("Paper;1"));
            // Paper runs out again just before SetVatTable, and a retry lets the table still reach
            // the printer.
            Run("Command=\"SetVatTable\"", "<VatEntry ID=\"1\" Value=\"20.00\" />");

            Assert.Equal("203", (string)cancelled.Attribute("ErrorCode"));
            Assert.Equal("OPOS_EFPTR_REC_EMPTY", (string)cancelled.Attribute("ErrorOPOS"));
            Assert.Equal("0", (string)retried.Attribute("ErrorCode"));
            // The cancelled X report never reached the journal.
            Assert.DoesNotContain("PrintXReport", Journal);
            Assert.Contains("PrintZReport", Journal);
            Assert.Contains("SetVatTable;1=20.00", Journal);
        }

        [Fact]
        public void TestModeGivesTheChosenResultWithoutAPrinter()
        {
            // err_test chooses the OPOS error and code that a test-mode run answers with.
            Program.err_test = new cb_list("OPOS_E_TIMEOUT", 112);
            string file = Command("Command=\"Report\" Type=\"DailyX\"", "");
            // Replacing the device name with *** marks the file as a test run, so no device is
            // opened.
            File.WriteAllText(file, File.ReadAllText(file).Replace(device, "***"));
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                Exception ex = Record.Exception(() => FormMain.exec_cmd(fs, file, ""));
                // is_test writes the chosen result and then throws, which the command line turns
                // into an exit code.
                Assert.Throws<Exception>(() => FormMain.is_test(ex, file, fs));
            }
            XElement res = XElement.Load(Path.ChangeExtension(file, Program.res_file_ext));

            Assert.Equal("112", (string)res.Attribute("ErrorCode"));
            Assert.Equal("OPOS_E_TIMEOUT", (string)res.Attribute("ErrorOPOS"));
            Assert.Null(Program.opos_fp);
        }

        [Fact]
        public void WatchedFolderProcessesDroppedFilesAndBacksThemUp()
        {
            string incoming = Path.Combine(dir, "in"), ok = Path.Combine(dir, "ok"), bad = Path.Combine(dir, "bad");
            foreach (string d in new[] { incoming, ok, bad })
                Directory.CreateDirectory(d);
            // The saved state names the backup folders, the watched folder with this device and
            // started=1. A new FormMain therefore begins scanning as soon as it is shown.
            File.WriteAllText(Program.save_state_file, string.Format(
                "<root><bak_success>{0}</bak_success><bak_error>{1}</bak_error>" +
                "<data directory=\"{2}\" device_name=\"{3}\" enabled=\"1\" /><started>1</started></root>", ok, bad, incoming, device));
            using (FormMain form = new FormMain())
            {
                Program.main_form = form;
                form.Show();
                // Dropped files carry no DeviceName. The device comes from the watched folder's
                // entry in the state.
                File.WriteAllText(Path.Combine(incoming, "sale.xml"), "<NormevioFpServer Command=\"Receipt\">" + Items + "</NormevioFpServer>");
                File.WriteAllText(Path.Combine(incoming, "bad.xml"), "<NormevioFpServer Command=\"Dance\" />");
                Stopwatch watch = Stopwatch.StartNew();
                // Messages are pumped until both dropped files have been moved away or 20 seconds
                // pass. Scanning runs on the form's message loop.
                while ((File.Exists(Path.Combine(incoming, "sale.xml")) || File.Exists(Path.Combine(incoming, "bad.xml"))) && watch.ElapsedMilliseconds < 20000)
                    Application.DoEvents();
                Assert.True(form.scanning);
                form.Close();
                Program.main_form = null;
            }

            // Successful command files are moved to bak_success and failing ones to bak_error,
            // while their .res files stay in the watched folder.
            Assert.True(File.Exists(Path.Combine(ok, "sale.xml")));
            Assert.True(File.Exists(Path.Combine(bad, "bad.xml")));
            Assert.Equal("4.51", (string)XElement.Load(Path.Combine(incoming, "sale.res")).Element("Output").Attribute("Total"));
            Assert.Equal("111", (string)XElement.Load(Path.Combine(incoming, "bad.res")).Attribute("ErrorCode"));
            Assert.Contains("EndFiscalReceipt;4.51", Journal);
            // The state file is written back with the same folders, device and started flag.
            XElement state = XElement.Load(Program.save_state_file);
            Assert.Equal("1", (string)state.Element("started"));
            Assert.Equal(device, (string)state.Element("data").Attribute("device_name"));
            Assert.Equal(bad, (string)state.Element("bak_error"));
        }

        [Fact]
        public void LanguageSwitchTranslatesTheWindowAndIsSaved()
        {
            using (FormMain form = new FormMain())
            {
                ToolStripDropDownItem help = (ToolStripDropDownItem)((StatusStrip)form.Controls["statusStrip1"]).Items["helpToolStripDropDownButton"];
                TabControl tabs = (TabControl)form.Controls["tabMain"];
                Assert.Equal("Log", tabs.TabPages[0].Text);

                // Choosing bg retranslates the open window at once and saves the choice under the
                // Language value in the registry.
                help.DropDownItems["bg"].PerformClick();
                Assert.Equal("Журнал", tabs.TabPages[0].Text);
                Assert.Equal("bg", Program.ReadRegistry("CSOFTWARE\\Normevio\\FP_Server", "Language"));
                help.DropDownItems["en"].PerformClick();
                Assert.Equal("Log", tabs.TabPages[0].Text);
                Assert.True(((ToolStripMenuItem)help.DropDownItems["en"]).Checked);
            }
        }

        [Fact]
        public void CommandLineRunExitsWithTheResultCode()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FP_Server.exe");
            Func<string, int> run = delegate (string file)
            {
                ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\"", exe, file));
                start.UseShellExecute = false;
                start.EnvironmentVariables["POS_DEVICES_DIR"] = dir;
                // With a comma as the decimal separator, the 1.20 and 0.50 in the command file
                // still have to be parsed as dot decimals.
                start.EnvironmentVariables["LANG"] = "bs_BA.UTF-8"; // a decimal comma
                Process p = Process.Start(start);
                p.WaitForExit();
                return p.ExitCode;
            };

            Records("Country;BG", "p;0000000101;0000000500");
            // The InvoiceRange file is written now but run after the receipt, so it reads the
            // range while the records still say BG.
            string range = Command("Command=\"InvoiceRange\"", "");
            Assert.Equal(0, run(Command("Command=\"Report\" Type=\"DailyX\"", "")));
            // A discount without % is taken as an amount, giving an adjustment of −0.50.
            Assert.Equal(0, run(Command("Command=\"Receipt\"", "<Item Description=\"Bread\" Quantity=\"1\" Price=\"1.20\" VatInfo=\"1\" Discount=\"0.50\" /><Payment Type=\"0\" Amount=\"1\" />")));
            Assert.Equal(0, run(range));
            Records("Country;BA");
            // On a BA printer InvoiceRange fails, and the process exit code equals the result's
            // ErrorCode 111.
            Assert.Equal(111, run(Command("Command=\"InvoiceRange\"", "")));
            Assert.Contains("PrintXReport", Journal);
            Assert.Contains("PrintRecItemAdjustment;Bread;-0.50;1", Journal);
            XElement output = XElement.Load(Path.ChangeExtension(range, Program.res_file_ext)).Element("Output");
            Assert.Equal("0000000101", (string)output.Attribute("Start"));
            Assert.Equal("0000000500", (string)output.Attribute("End"));
        }
    }
}
