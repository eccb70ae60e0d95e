// Stand-in for the OPOS fiscal printer (POS.Devices.OPOSFiscalPrinterClass, a COM device driver
// on Windows): a plain device with only the members FP_Server and CommTool call.
// Per device name it keeps, in the folder named by POS_DEVICES_DIR (default: POS.Devices in the
// user's local application data), a records file <name>.records.txt (one "key;fields" a line: the
// device's data and factory data, e.g. "Country;BG"; "Paper;0" means the receipt paper is out)
// and a journal <name>.journal.txt (the paper roll and electronic journal).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace POS.Devices
{
    public class OPOSFiscalPrinterClass
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);
        private string device_name = "";
        private int state = (int)OPOS_Constants.OPOS_S_CLOSED;
        private bool claimed = false;
        private bool enabled = false;
        private int open_result = 0;
        private int result_code_extended = 0;
        private int printer_state = (int)OPOSFiscalPrinterConstants.FPTR_PS_MONITOR;
        private decimal total = 0;
        private decimal paid = 0;
        private decimal last_amount = 0;
        private SortedDictionary<int, string> vat_values = new SortedDictionary<int, string>();

        public int FiscalReceiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_SALES;
        public int MessageType = (int)OPOSFiscalPrinterConstants.FPTR_MT_FREE_TEXT;
        /// <summary>
        /// Always false in this stub; the OPOS control reports whether the connected printer needs
        /// an adjustment before the item it changes.
        /// </summary>
        public bool CapOrderAdjustmentFirst { get { return false; } }
        public bool Claimed { get { return claimed; } }
        public int State { get { return state; } }
        public int OpenResult { get { return open_result; } }
        public int ResultCodeExtended { get { return result_code_extended; } }
        public string DeviceName { get { return device_name; } }
        public int PrinterState { get { return printer_state; } }

        public bool DeviceEnabled
        {
            get { return enabled; }
            // Enabling an unclaimed device silently leaves it disabled in this stub; the OPOS
            // control instead refuses the set and reports OPOS_E_NOTCLAIMED in its ResultCode.
            set { enabled = value && claimed; }
        }

        public string PredefinedPaymentLines
        {
            get
            {
                string line = Find("PredefinedPaymentLines");
                return line == null ? "0,1,2,3" : line.Substring(line.IndexOf(';') + 1);
            }
        }

        private static string Folder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("POS_DEVICES_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "POS.Devices");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        private string RecordsFile { get { return Path.Combine(Folder, device_name + ".records.txt"); } }
        private string JournalFile { get { return Path.Combine(Folder, device_name + ".journal.txt"); } }

        private void Journal(params object[] fields)
        {
            string[] text = Array.ConvertAll(fields, f => Convert.ToString(f, CultureInfo.InvariantCulture));
            File.AppendAllText(JournalFile, string.Join(";", text) + Environment.NewLine, Utf8);
        }

        // The latest record that is the key or starts with "key;"; null when there is none.
        private string Find(string key)
        {
            if (!File.Exists(RecordsFile))
                return null;
            string[] lines = File.ReadAllLines(RecordsFile, Utf8);
            for (int i = lines.Length - 1; i >= 0; i--)
                if (lines[i] == key || lines[i].StartsWith(key + ";"))
                    return lines[i];
            return null;
        }

        private string Answer(string key)
        {
            string line = Find(key);
            return line == null || line == key ? "" : line.Substring(key.Length + 1);
        }

        private void Store(string record)
        {
            File.AppendAllText(RecordsFile, record + Environment.NewLine, Utf8);
        }

        private int Extended(OPOSFiscalPrinterConstants code)
        {
            result_code_extended = (int)code;
            return (int)OPOS_Constants.OPOS_E_EXTENDED;
        }

        private int Enabled()
        {
            result_code_extended = 0;
            if (state == (int)OPOS_Constants.OPOS_S_CLOSED)
                return (int)OPOS_Constants.OPOS_E_CLOSED;
            if (!claimed)
                return (int)OPOS_Constants.OPOS_E_NOTCLAIMED;
            if (!enabled)
                return (int)OPOS_Constants.OPOS_E_DISABLED;
            return (int)OPOS_Constants.OPOS_SUCCESS;
        }

        // Checks that the device is ready to print in one of the given printer states.
        private int Ready(params OPOSFiscalPrinterConstants[] states)
        {
            int rc = Enabled();
            if (rc != (int)OPOS_Constants.OPOS_SUCCESS)
                return rc;
            if (Answer("Paper") == "0")
                return Extended(OPOSFiscalPrinterConstants.OPOS_EFPTR_REC_EMPTY);
            if (Array.IndexOf(states, (OPOSFiscalPrinterConstants)printer_state) < 0)
                return Extended(OPOSFiscalPrinterConstants.OPOS_EFPTR_WRONG_STATE);
            return (int)OPOS_Constants.OPOS_SUCCESS;
        }

        private int Print(OPOSFiscalPrinterConstants[] states, params object[] line)
        {
            int rc = Ready(states);
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
                Journal(line);
            return rc;
        }

        private static readonly OPOSFiscalPrinterConstants[] Monitor = { OPOSFiscalPrinterConstants.FPTR_PS_MONITOR };
        private static readonly OPOSFiscalPrinterConstants[] InReceipt = { OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT };
        private static readonly OPOSFiscalPrinterConstants[] Paying = { OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT, OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT_TOTAL };
        private static readonly OPOSFiscalPrinterConstants[] AnyReceipt = { OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT, OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT_TOTAL, OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT_ENDING };
        private static readonly OPOSFiscalPrinterConstants[] NonFiscal = { OPOSFiscalPrinterConstants.FPTR_PS_NONFISCAL };

        public int Open(string DeviceName)
        {
            if (state != (int)OPOS_Constants.OPOS_S_CLOSED)
            {
                open_result = (int)OPOS_Constants.OPOS_OR_ALREADYOPEN;
                return (int)OPOS_Constants.OPOS_E_ILLEGAL;
            }
            // Any non-empty name that is a valid file name opens in this stub; the OPOS control
            // opens only a device name that is configured in the registry.
            if (string.IsNullOrEmpty(DeviceName) || DeviceName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                open_result = (int)OPOS_Constants.OPOS_OR_REGBADNAME;
                return (int)OPOS_Constants.OPOS_E_NOEXIST;
            }
            open_result = 0;
            device_name = DeviceName;
            state = (int)OPOS_Constants.OPOS_S_IDLE;
            printer_state = (int)OPOSFiscalPrinterConstants.FPTR_PS_MONITOR;
            return (int)OPOS_Constants.OPOS_SUCCESS;
        }

        public int Close()
        {
            if (state == (int)OPOS_Constants.OPOS_S_CLOSED)
                return (int)OPOS_Constants.OPOS_E_CLOSED;
            claimed = enabled = false;
            state = (int)OPOS_Constants.OPOS_S_CLOSED;
            return (int)OPOS_Constants.OPOS_SUCCESS;
        }

        public int ClaimDevice(int Timeout)
        {
            if (state == (int)OPOS_Constants.OPOS_S_CLOSED)
                return (int)OPOS_Constants.OPOS_E_CLOSED;
            // Timeout is ignored and the claim always succeeds in this stub; the OPOS control
            // waits up to Timeout milliseconds for exclusive access and can fail with
            // OPOS_E_TIMEOUT.
            claimed = true;
            return (int)OPOS_Constants.OPOS_SUCCESS;
        }

        public int ReleaseDevice()
        {
            if (state == (int)OPOS_Constants.OPOS_S_CLOSED)
                return (int)OPOS_Constants.OPOS_E_CLOSED;
            if (!claimed)
                return (int)OPOS_Constants.OPOS_E_NOTCLAIMED;
            claimed = enabled = false;
            return (int)OPOS_Constants.OPOS_SUCCESS;
        }

        public int ResetPrinter()
        {
            int rc = Enabled();
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS && printer_state != (int)OPOSFiscalPrinterConstants.FPTR_PS_MONITOR)
            {
                Journal("ResetPrinter");
                printer_state = (int)OPOSFiscalPrinterConstants.FPTR_PS_MONITOR;
            }
            return rc;
        }

        public int BeginFiscalReceipt(bool PrintHeader)
        {
            // PrintHeader is ignored in this stub; in OPOS it tells the printer whether to print
            // the receipt header lines at this point.
            int rc = Print(Monitor, "BeginFiscalReceipt", FiscalReceiptType);
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
            {
                printer_state = (int)OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT;
                total = paid = last_amount = 0;
            }
            return rc;
        }

        private static decimal Amount(decimal Price, int Quantity, decimal UnitPrice)
        {
            if (Price != 0)
                return Price;
            return decimal.Round((Quantity == 0 ? 1000 : Quantity) * UnitPrice / 1000, 2, MidpointRounding.AwayFromZero);
        }

        public int PrintRecItem(string Description, decimal Price, int Quantity, int VatInfo, decimal UnitPrice, string UnitName)
        {
            decimal amount = Amount(Price, Quantity, UnitPrice);
            int rc = Print(InReceipt, "PrintRecItem", Description, Quantity / 1000m, UnitPrice, amount, VatInfo, UnitName);
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
                total += last_amount = amount;
            return rc;
        }

        public int PrintRecItemVoid(string Description, decimal Price, int Quantity, int VatInfo, decimal UnitPrice, string UnitName)
        {
            decimal amount = Amount(Price, Quantity, UnitPrice);
            int rc = Print(InReceipt, "PrintRecItemVoid", Description, Quantity / 1000m, UnitPrice, -amount, VatInfo, UnitName);
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
                total -= last_amount = amount;
            return rc;
        }

        // The change to the total that an adjustment of the last item makes.
        private decimal Adjustment(int AdjustmentType, decimal Amount)
        {
            switch ((OPOSFiscalPrinterConstants)AdjustmentType)
            {
                case OPOSFiscalPrinterConstants.FPTR_AT_AMOUNT_DISCOUNT: return -Amount;
                case OPOSFiscalPrinterConstants.FPTR_AT_AMOUNT_SURCHARGE: return Amount;
                case OPOSFiscalPrinterConstants.FPTR_AT_PERCENTAGE_DISCOUNT: return -decimal.Round(last_amount * Amount / 100, 2, MidpointRounding.AwayFromZero);
                case OPOSFiscalPrinterConstants.FPTR_AT_PERCENTAGE_SURCHARGE: return decimal.Round(last_amount * Amount / 100, 2, MidpointRounding.AwayFromZero);
            }
            return 0;
        }

        public int PrintRecItemAdjustment(int AdjustmentType, string Description, decimal Amount, int VatInfo)
        {
            decimal change = Adjustment(AdjustmentType, Amount);
            int rc = Print(InReceipt, "PrintRecItemAdjustment", Description, change, VatInfo);
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
                total += change;
            return rc;
        }

        public int PrintRecItemAdjustmentVoid(int AdjustmentType, string Description, decimal Amount, int VatInfo)
        {
            decimal change = -Adjustment(AdjustmentType, Amount);
            int rc = Print(InReceipt, "PrintRecItemAdjustmentVoid", Description, change, VatInfo);
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
                total += change;
            return rc;
        }

        public int PrintRecCash(decimal Amount)
        {
            return Print(InReceipt, "PrintRecCash", Amount);
        }

        public int GetData(int DataItem, ref int OptArgs, ref string Data)
        {
            if (state == (int)OPOS_Constants.OPOS_S_CLOSED)
                return (int)OPOS_Constants.OPOS_E_CLOSED;
            // Only the current total is answered in this stub, and other data items give
            // OPOS_E_ILLEGAL; the OPOS control supports many more items, such as counters and the
            // printer's identifier.
            if (DataItem != (int)OPOSFiscalPrinterConstants.FPTR_GD_CURRENT_TOTAL)
                return (int)OPOS_Constants.OPOS_E_ILLEGAL;
            Data = total.ToString(CultureInfo.InvariantCulture);
            return (int)OPOS_Constants.OPOS_SUCCESS;
        }

        // A payment of 0 pays what is left.
        public int PrintRecTotal(decimal Total, decimal Payment, string Description)
        {
            decimal payment = Payment == 0 ? Math.Max(total - paid, 0) : Payment;
            int rc = Print(Paying, "PrintRecTotal", total, payment, Description);
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
            {
                paid += payment;
                printer_state = (int)(paid >= total ? OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT_ENDING : OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT_TOTAL);
                if (paid > total)
                    Journal("Change", paid - total);
            }
            return rc;
        }

        public int PrintRecMessage(string Message)
        {
            return Print(AnyReceipt, "PrintRecMessage", Message);
        }

        public int EndFiscalReceipt(bool PrintHeader)
        {
            int rc = Ready(AnyReceipt);
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS && paid < total)
                rc = Extended(OPOSFiscalPrinterConstants.OPOS_EFPTR_WRONG_STATE);
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
            {
                Journal("EndFiscalReceipt", total);
                printer_state = (int)OPOSFiscalPrinterConstants.FPTR_PS_MONITOR;
            }
            return rc;
        }

        public int BeginNonFiscal()
        {
            int rc = Print(Monitor, "BeginNonFiscal");
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
                printer_state = (int)OPOSFiscalPrinterConstants.FPTR_PS_NONFISCAL;
            return rc;
        }

        public int PrintNormal(int Station, string Data)
        {
            return Print(NonFiscal, "PrintNormal", Station, Data);
        }

        public int EndNonFiscal()
        {
            int rc = Print(NonFiscal, "EndNonFiscal");
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
                printer_state = (int)OPOSFiscalPrinterConstants.FPTR_PS_MONITOR;
            return rc;
        }

        public int PrintXReport()
        {
            return Print(Monitor, "PrintXReport");
        }

        public int PrintZReport()
        {
            return Print(Monitor, "PrintZReport");
        }

        public int PrintReport(int ReportType, string StartNum, string EndNum)
        {
            return Print(Monitor, "PrintReport", ReportType, StartNum, EndNum);
        }

        public int PrintDuplicateReceipt()
        {
            return Print(Monitor, "PrintDuplicateReceipt");
        }

        public int SetVatValue(int VatID, string VatValue)
        {
            int rc = Ready(Monitor);
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
                vat_values[VatID] = VatValue;
            return rc;
        }

        public int SetVatTable()
        {
            List<string> table = new List<string>();
            foreach (KeyValuePair<int, string> vat in vat_values)
                table.Add(vat.Key + "=" + vat.Value);
            int rc = Print(Monitor, "SetVatTable", string.Join(";", table.ToArray()));
            if (rc == (int)OPOS_Constants.OPOS_SUCCESS)
                vat_values.Clear();
            return rc;
        }

        // 1: a raw printer command; 9: a service function (pData the function, pString its data).
        public int DirectIO(int Command, ref int pData, ref string pString)
        {
            if (state == (int)OPOS_Constants.OPOS_S_CLOSED)
                return (int)OPOS_Constants.OPOS_E_CLOSED;
            string data = pString ?? "";
            if (Command == 9)
            {
                Journal("DirectIO", 9, pData, data);
                int file = data.IndexOfAny(new char[] { '>', '+' });
                try
                {
                    if (pData == 9)
                        pString = Answer(data);
                    else if (pData == 12) //the fiscal memory to the file named by data
                        File.Copy(JournalFile, data, true);
                    else if (file >= 0 && data[file] == '>')
                        File.Copy(JournalFile, data.Substring(file + 1), true);
                    else if (file >= 0)
                        foreach (string line in File.ReadAllLines(data.Substring(file + 1), Utf8))
                            Store(line);
                }
                catch (Exception)
                {
                    return (int)OPOS_Constants.OPOS_E_FAILURE; //the function's file can't be written or read
                }
                return (int)OPOS_Constants.OPOS_SUCCESS;
            }
            if (Command != 1)
                return (int)OPOS_Constants.OPOS_E_ILLEGAL;
            if (data.StartsWith("NS;"))
            {
                Store(data.Substring(3));
                pString = "";
            }
            else if (data.StartsWith("NG;"))
                pString = Find(data.Substring(3)) ?? data.Substring(3);
            else if (data.StartsWith("RP;"))
            {
                Store("RR;" + data.Substring(3));
                pString = "";
            }
            else if (data.StartsWith("RR;"))
                pString = (Find(data) ?? "RR;").Substring(3);
            else
            {
                Journal("DirectIO", 1, data);
                pString = Answer(data);
            }
            return (int)OPOS_Constants.OPOS_SUCCESS;
        }
    }
}
