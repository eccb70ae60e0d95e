using System;
using System.Globalization;
using System.IO;
using System.Text;

using CommTool;
using POS.Devices;

namespace Normevio
{
    /// <summary>
    /// The printer's own commands, sent as text through the OPOS driver's DirectIO(1, ...).
    /// Items are read with NG;key and written with NS;key;fields; each answer is the item's record.
    /// </summary>
    public class FP
    {
        /// <summary>
        /// Holds the fields of the "Parameters" record in order 0 to 5. A flag is true only when
        /// its field is "1".
        /// </summary>
        public class Parameters
        {
            public bool PrintLogo;
            public bool OpenCashDrawer;
            public bool AutoCut;
            public bool TransparentDisplay;
            public bool DetailedArticleReport;
            public int POSNumber;
        }

        /// <summary>
        /// Holds the defaults of an article the printer has no record for. GetArticleInfo returns
        /// these values with only Number filled in.
        /// </summary>
        public class ArticleInfo
        {
            public int Number;
            public string Name = "";
            public decimal Price;
            public char TaxGroup = 'A';
            public int Department;
            public int Unit = 1;
            public decimal AvQty;
            public decimal Turnover;
            public decimal Sells;
            public int Counter;
            public DateTime LastZeroing = DateTime.Today;
            public decimal RefundTurnover;
            public decimal RefundQty;
            public string Barcode = "";
        }

        public class OperatorInfo
        {
            public int Number;
            public string Name;
            public string Password;

            public OperatorInfo(int number, string name, string password)
            {
                Number = number;
                Name = name;
                Password = password;
            }
        }

        public class DepartmentInfo
        {
            public int Number;
            public string Name = "";
            public decimal Turnover;
        }

        private NormevioProtocol protocol = new NormevioProtocol();
        /// <summary>
        /// Invariant culture makes decimals use '.' and parses dates in the given pattern whatever
        /// the Windows locale is.
        /// </summary>
        private static CultureInfo inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// Opens, claims and enables the device chosen in the main window, when it is not already
        /// </summary>
        public void init()
        {
            // The device name is read from the main window, so Program.main_form must exist before
            // any command is sent.
            string name = Program.main_form.device_nameComboBox.Text;
            // A device opened under another name is closed and dropped, so a new object is created
            // and opened below.
            if (Program.opos_fp != null && Program.opos_fp.DeviceName != name)
            {
                Program.opos_fp.Close();
                Program.opos_fp = null;
            }
            if (Program.opos_fp == null)
                Program.opos_fp = new OPOSFiscalPrinterClass();
            // Each of these steps runs only when needed. Repeated calls leave an open, claimed
            // device as it is and only set DeviceEnabled again. ClaimDevice waits up to 2000 ms,
            // and a failing open or claim throws through _e.
            if (Program.opos_fp.State == (int)OPOS_Constants.OPOS_S_CLOSED)
                Program._e(Program.opos_fp.Open(name), "Open");
            if (!Program.opos_fp.Claimed)
                Program._e(Program.opos_fp.ClaimDevice(2000), "ClaimDevice");
            Program.opos_fp.DeviceEnabled = true;
        }

        #region commands
        public string SendCommand(bool get_answer, string format, params object[] args)
        {
            int p = 0;
            string data = string.Format(format, args);
            string sent = data;
            // DirectIO replaces data with the printer's answer, which is why the sent text is kept
            // aside first.
            int ret_code = Program.opos_fp.DirectIO(1, ref p, ref data);
            // The log line is written before the result code is checked, so failed commands are
            // logged too. Each entry holds a timestamp, the sent text, "->" and whatever data
            // holds afterwards.
            File.AppendAllText(Program.log_file, string.Format("{0:dd-MM-yyyy HH:mm:ss} {1} -> {2}{3}", DateTime.Now, sent, data, Environment.NewLine));
            Program._e(ret_code, "DirectIO");
            // Callers that pass get_answer false always receive an empty string.
            return get_answer ? data : "";
        }

        private string command(byte code, string data)
        {
            // The prefix comes from the protocol's CreateCommand with empty data, decoded as
            // ASCII. The record text is appended after it. Callers pass this through the "{0}"
            // format, so braces in a record are not read as format items.
            return Encoding.ASCII.GetString(protocol.CreateCommand(code, "")) + data;
        }

        /// <summary>
        /// The record of an item: NG;key answers key;fields
        /// </summary>
        public string SendCommandGetString(string key)
        {
            return SendCommand(true, "{0}", command(NormevioProtocol.CMD_GET, key));
        }

        private void set(string record)
        {
            SendCommand(false, "{0}", command(NormevioProtocol.CMD_SET, record));
        }

        // The fields of an item's record after its key; none when the printer has no such item.
        private string[] get(string key)
        {
            string answer = SendCommandGetString(key);
            // The key and the ';' after it are cut off and the rest is split on ';'. For example,
            // key "OP;2" with answer "OP;2;Name;1234" gives {"Name","1234"}. An answer no longer
            // than the key gives an empty array.
            return answer.Length > key.Length ? answer.Substring(key.Length + 1).Split(';') : new string[0];
        }

        private static string field(string[] fields, int n)
        {
            // A missing field reads as an empty string.
            return fields.Length > n ? fields[n] : "";
        }

        private static decimal number(string[] fields, int n)
        {
            decimal d = 0;
            // TryParse sets d to 0 when it fails, so a missing or unparsable field reads as 0.
            decimal.TryParse(field(fields, n), NumberStyles.Any, inv, out d);
            return d;
        }
        #endregion

        #region device information
        public string GetFactoryNumber()
        {
            return field(get("FactoryNumber"), 0);
        }

        public string GetFiscalNumber()
        {
            return field(get("FiscalNumber"), 0);
        }

        /// <summary>
        /// JIB;PIB in Bosnia
        /// </summary>
        public string GetTaxNumber()
        {
            // Both fields are joined back with ';', so the whole number comes back as one string.
            return string.Join(";", get("TaxNumber"));
        }

        public int GetFreeFiscMemBlocks()
        {
            int blocks;
            // Returns -1 when the field is missing or not an integer.
            return int.TryParse(field(get("FreeFiscMemBlocks"), 0), out blocks) ? blocks : -1;
        }

        public string GetVersion()
        {
            return field(get("Version"), 0);
        }

        public DateTime? GetDateTime()
        {
            DateTime dt;
            // Returns null when the answer does not match this exact pattern.
            if (DateTime.TryParseExact(field(get("DateTime"), 0), "dd-MM-yyyy HH:mm:ss", inv, DateTimeStyles.None, out dt))
                return dt;
            return null;
        }

        public void Diagnostic()
        {
            // Diagnostic, like the display and report commands, is raw text sent without the
            // command prefix.
            SendCommand(false, "?");
        }

        public Parameters GetParameters()
        {
            string[] f = get("Parameters");
            Parameters p = new Parameters();
            p.PrintLogo = field(f, 0) == "1";
            p.OpenCashDrawer = field(f, 1) == "1";
            p.AutoCut = field(f, 2) == "1";
            p.TransparentDisplay = field(f, 3) == "1";
            p.DetailedArticleReport = field(f, 4) == "1";
            // The cast drops any fraction of the POS number.
            p.POSNumber = (int)number(f, 5);
            return p;
        }

        public void Bosna_SetParameters(Parameters p)
        {
            set(string.Format("Parameters;{0:D};{1:D};{2:D};{3:D};{4:D};{5}", Convert.ToInt32(p.PrintLogo), Convert.ToInt32(p.OpenCashDrawer),
                Convert.ToInt32(p.AutoCut), Convert.ToInt32(p.TransparentDisplay), Convert.ToInt32(p.DetailedArticleReport), p.POSNumber));
        }

        /// <summary>
        /// Header line n of the receipt ('0' is the greeting)
        /// </summary>
        public void SetHeaderLine(char n, string text)
        {
            set(string.Format("i{0};{1}", n, text));
        }
        #endregion

        #region line display
        public void DisplayLine1(string text)
        {
            SendCommand(false, "%{0,-20}", text.Length > 20 ? text.Substring(0, 20) : text);
        }

        public void DisplayLine2(string text)
        {
            SendCommand(false, "&{0,-20}", text.Length > 20 ? text.Substring(0, 20) : text);
        }

        public void ClearDisplay()
        {
            // Clearing writes 20 spaces to each line.
            DisplayLine1("");
            DisplayLine2("");
        }
        #endregion

        #region articles, operators, departments
        /// <summary>
        /// EAN-13 check digit of the first 12 digits
        /// </summary>
        public static int ean13_check(string code)
        {
            int sum = 0;
            // The first 12 characters must be digits, or the code indexes past its end. Weights
            // alternate 1, 3, starting at the first digit. For example, "000000000001" gives sum 3
            // and check digit (10-3)%10 = 7.
            for (int i = 0; i < 12; i++)
                sum += (code[i] - '0') * (i % 2 == 0 ? 1 : 3);
            // The outer %10 turns a sum ending in 0 into check digit 0 instead of 10.
            return (10 - sum % 10) % 10;
        }

        public ArticleInfo GetArticleInfo(int number)
        {
            string[] f = get("ART;" + number);
            ArticleInfo a = new ArticleInfo();
            a.Number = number;
            // An unknown article comes back with the class defaults.
            if (f.Length == 0)
                return a;
            a.Name = field(f, 0);
            a.Price = FP.number(f, 1);
            // An empty tax group field keeps 'A'.
            a.TaxGroup = field(f, 2).Length > 0 ? field(f, 2)[0] : 'A';
            a.Department = (int)FP.number(f, 3);
            a.Unit = (int)FP.number(f, 4);
            a.AvQty = FP.number(f, 5);
            a.Turnover = FP.number(f, 6);
            a.Sells = FP.number(f, 7);
            a.Counter = (int)FP.number(f, 8);
            // If the date field does not match dd-MM-yyyy, TryParseExact sets LastZeroing to
            // DateTime.MinValue. It does not keep today's date.
            DateTime.TryParseExact(field(f, 9), "dd-MM-yyyy", inv, DateTimeStyles.None, out a.LastZeroing);
            a.RefundTurnover = FP.number(f, 10);
            a.RefundQty = FP.number(f, 11);
            a.Barcode = field(f, 12);
            // A 12-digit barcode gets its check digit appended, so callers see all 13 digits.
            if (a.Barcode.Length == 12)
                a.Barcode += ean13_check(a.Barcode).ToString();
            return a;
        }

        /// <summary>
        /// Programs the article; its quantity and counters stay those the printer holds
        /// </summary>
        public void SetArticleInfo(ArticleInfo a)
        {
            // The current record is read first, so available quantity, turnover, sales, counter,
            // zeroing date and refunds are written back exactly as the printer holds them. Only
            // the six descriptive fields come from a.
            ArticleInfo d = GetArticleInfo(a.Number);
            d.Name = a.Name;
            d.Price = a.Price;
            d.TaxGroup = a.TaxGroup;
            d.Department = a.Department;
            d.Unit = a.Unit;
            d.Barcode = a.Barcode;
            save(d);
        }

        /// <summary>
        /// The printer keeps the barcode's first 12 digits and adds the check digit itself
        /// </summary>
        private void save(ArticleInfo a)
        {
            set(string.Format(inv, "ART;{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10:dd-MM-yyyy};{11};{12};{13}",
                a.Number, a.Name, a.Price, a.TaxGroup, a.Department, a.Unit, a.AvQty, a.Turnover, a.Sells, a.Counter,
                a.LastZeroing, a.RefundTurnover, a.RefundQty, a.Barcode.Length > 12 ? a.Barcode.Substring(0, 12) : a.Barcode));
        }

        public void Bosna_SetArticlePrice(int number, decimal price)
        {
            ArticleInfo a = GetArticleInfo(number);
            a.Price = price;
            // SetArticleInfo reads the record again. One price change therefore costs two reads
            // and one write.
            SetArticleInfo(a);
        }

        public void Bosna_SetArticleQuantity(int number, decimal quantity)
        {
            ArticleInfo a = GetArticleInfo(number);
            a.AvQty = quantity;
            // Writes straight through save, so only AvQty changes and every other field stays as
            // it was read.
            save(a);
        }

        public OperatorInfo GetOperatorInfo(int number)
        {
            string[] f = get("OP;" + number);
            // An unknown operator comes back with an empty name and password.
            return new OperatorInfo(number, field(f, 0), field(f, 1));
        }

        public void SetOperatorInfo(OperatorInfo o)
        {
            set(string.Format("OP;{0};{1};{2}", o.Number, o.Name, o.Password));
        }

        public DepartmentInfo GetDepartmentInfo(int number)
        {
            string[] f = get("DEP;" + number);
            DepartmentInfo d = new DepartmentInfo();
            d.Number = number;
            // An unknown department comes back with an empty name and a turnover of 0.
            d.Name = field(f, 0);
            d.Turnover = FP.number(f, 1);
            return d;
        }

        public void SetDepartmentInfo(DepartmentInfo d)
        {
            set(string.Format(inv, "DEP;{0};{1};{2}", d.Number, d.Name, d.Turnover));
        }
        #endregion

        #region reports
        /// <summary>
        /// X, Z or L (article list)
        /// </summary>
        public void ReportArticles(string type)
        {
            // The type is sent after '~' unchanged, for example "~Z".
            SendCommand(false, "~{0}", type);
        }

        public void ReportDepartments(bool zero)
        {
            SendCommand(false, "v{0}", zero ? "Z" : "X");
        }

        public void ReportOperator(bool zero, int number)
        {
            // "}}" is an escaped single '}'. Operator 3 with zeroing therefore sends "}3Z".
            SendCommand(false, "}}{0}{1}", number, zero ? "Z" : "X");
        }

        public void ReportFiscalByBlock(bool detailed, int start, int end)
        {
            // A detailed report uses the printer's own command with 4-digit block numbers, so
            // blocks 1 to 25 send "x0001;0025". Otherwise the OPOS PrintReport ordinal report gets
            // the numbers as plain strings.
            if (detailed)
                SendCommand(false, "x{0:0000};{1:0000}", start, end);
            else
                Program._e(Program.opos_fp.PrintReport((int)OPOSFiscalPrinterConstants.FPTR_RT_ORDINAL, start.ToString(), end.ToString()), "PrintReport");
        }

        /// <summary>
        /// Duplicate of a document: 0 receipt, 1 refund, 2 daily report by number; 4, 5 reports by date
        /// </summary>
        public void Bosna_PrintDuplicateEx(int number, int type, DateTime date)
        {
            // The number is padded to 7 digits, so document 15 of type 0 sends ":0000015;0".
            string cmd = string.Format(":{0:0000000};{1}", number, type);
            // A date is appended only when the type is 3 or more, in dd-MM-yy HH:mm form. Lower
            // types ignore the date.
            if (type >= 3)
                cmd += ";" + date.ToString("dd-MM-yy HH:mm", inv);
            SendCommand(false, "{0}", cmd);
        }
        #endregion
    }
}
