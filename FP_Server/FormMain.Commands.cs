/*
 * Runs fiscal-printer commands from XML request files on an OPOS fiscal printer and writes an XML
 * result file next to each request. process_cmd_file opens and locks a request, calls exec_cmd,
 * and then moves the request to a backup folder or deletes it. exec_cmd parses the request, gets
 * an open, claimed device from prepare_device and branches on the Command attribute. Each OPOS
 * call goes through _err or direct_io, which report failures through create_res_file; a
 * non-success result makes create_res_file throw, so any error ends the command. The static flag
 * error_in_file decides whether that exception is logged and filed away or shown to the user with
 * a Retry choice, while hashOut, resData and resObj collect a command's outputs for its result
 * file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using POS.Devices;

namespace FP_Server
{
    partial class FormMain
    {
        /// <summary>
        /// Device name used in log entries. process_cmd_file clears it for each file,
        /// prepare_device sets it to the resolved name, and is_test replaces the raw test-mode name
        /// with its Program.msg text.
        /// </summary>
        public static string err_device;

        /// <summary>
        /// Recognises the exception prepare_device throws for the test device name: its message
        /// equals Program.test_mode and its inner exception holds the command description. It
        /// answers with a chosen result instead of printing. For any other exception it returns
        /// false, so the caller rethrows it. A non-success choice makes create_res_file throw out
        /// of this method into the caller's outer handler. Only a success choice logs the
        /// description, writes a success result and returns true.
        /// </summary>
        public static bool is_test(Exception ex, string file, System.IO.Stream fs)
        {
            if (ex.Message == Program.test_mode && ex.InnerException != null)
            {
                // A raw test name in err_device is swapped for its message text before it is
                // logged.
                if (err_device == Program.test_mode)
                    err_device = Program.msg(err_device);
                // Marks the outcome as a file result. An error thrown below by create_res_file is
                // then logged and filed under the error backup instead of being offered for retry.
                // An OPOS_E_DISABLED choice clears the flag again inside create_res_file.
                error_in_file = true;
                cb_list sel;
                // A choice saved through repeat_always is reused for every later test file, and
                // the dialog is not shown.
                if (Program.err_test != null)
                    sel = Program.err_test;
                else
                {
                    using (FormTest ftest = new FormTest())
                    {
                        // exec_cmd has already read the stream, so it is rewound before the
                        // request is loaded again for display.
                        fs.Seek(0, System.IO.SeekOrigin.Begin);
                        System.Xml.XmlDocument xsource = new System.Xml.XmlDocument();
                        // With no resolver, external DTDs and entities referenced by the request
                        // are not fetched.
                        xsource.XmlResolver = null;
                        xsource.Load(fs);
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        System.Xml.XmlWriterSettings xs = new System.Xml.XmlWriterSettings();
                        xs.Indent = true;
                        xs.Encoding = System.Text.Encoding.UTF8;
                        // Re-serialises the request with indentation into the string builder shown
                        // in the dialog's text box.
                        using (System.Xml.XmlWriter xw = System.Xml.XmlWriter.Create(sb, xs))
                            xsource.WriteTo(xw);
                        ftest.textBoxXML.Text = sb.ToString();
                        ftest.fileToolStripStatusLabel.Text = file;
                        ftest.fileToolStripStatusLabel.ToolTipText = file;
                        ftest.ShowDialog();
                        // Cancelling takes the first entry of the error list.
                        if (ftest.DialogResult == DialogResult.Cancel)
                            sel = (cb_list)ftest.comboBoxErr.Items[0];
                        else
                        {
                            // Only a confirmed choice can be remembered through repeat_always.
                            sel = (cb_list)ftest.comboBoxErr.SelectedItem;
                            if (ftest.repeat_always)
                                Program.err_test = sel;
                        }
                    }
                }
                // sel.Value = OPOS_SUCCESS(return code) or ERR
                if ((int)sel.Value != (int)OPOS_Constants.OPOS_SUCCESS)
                    create_res_file(file, (int)sel.Value, sel.Display, FormMain.opos_err_text(sel.Display, "TEST"));
                else
                {
                    // The inner message is the Description attribute, or Command plus Type, built
                    // in prepare_device.
                    add_log(ex.InnerException.Message, file, err_device, false);
                    create_res_file(file);
                }
                // True tells process_cmd_file the exception is handled, so the request then
                // follows the success path and goes to the success backup.
                return true;
            }
            return false;
        }


        /// <summary>
        /// Named outputs written as attributes of one Output element in the result file, such as
        /// Total, ReceiptNumber or ClientID. Hashtable.Add throws on a repeated key, so each key
        /// may be added only once per command.
        /// </summary>
        private static System.Collections.Hashtable hashOut = new System.Collections.Hashtable();
        /// <summary>
        /// Data values returned by DirectIO commands. create_res_file writes each one with the
        /// resObj entry at the same index as its own Output element.
        /// </summary>
        private static System.Collections.ArrayList resData = new System.Collections.ArrayList();
        /// <summary>
        /// Parallel to resData. Both lists must grow together because create_res_file reads them
        /// with one shared index.
        /// </summary>
        private static System.Collections.ArrayList resObj = new System.Collections.ArrayList();

        /// <summary>
        /// Handles one request file from start to finish. It runs exec_cmd until the command
        /// succeeds, fails into the result file, or the user gives up, and then files the request
        /// away. busy_processing makes a call that arrives during another file return at once.
        /// Exceptions that escape the inner handling, such as a file that cannot be opened or
        /// moved, are swallowed by the outer catch, and the flags are reset in finally.
        /// </summary>
        private void process_cmd_file(string file, string def_device)
        {
            if (busy_processing)
                return;
            busy_processing = true;
            err_device = "";

            try
            {
                // A request that has disappeared is skipped without a result file.
                if (!File.Exists(file))
                    return;

                // ReadWrite access with FileShare.Read stops other processes from writing or
                // deleting the request while it runs, but still lets them read it.
                using (System.IO.FileStream text = new System.IO.FileStream(file,
                                                                             FileMode.Open,
                                                                             FileAccess.ReadWrite,
                                                                             FileShare.Read))
                {
                    // Repeats the whole command when the user picks Retry after a device error.
                    // Every other path leaves through break or return.
                    while (true)
                    {
                        try
                        {
                            // Errors before prepare_device count as errors in the file, for
                            // example malformed XML or an unknown Type name. prepare_device clears
                            // the flag while it opens and claims the device and sets it again once
                            // the device is ready.
                            error_in_file = true;
                            // Each attempt reloads the request from the beginning because the
                            // previous attempt consumed the stream.
                            text.Seek(0, System.IO.SeekOrigin.Begin);
                            try
                            {
                                // exec_cmd signals every failure by throwing, usually from
                                // create_res_file after the result has been written. The test-mode
                                // exception from prepare_device is handed to is_test, and any
                                // other exception is rethrown with only its message.
                                exec_cmd(text, file, def_device);
                            }
                            catch (Exception exx)
                            {
                                //We don't want to see tipical PRINT.XML locked problem in Test Mode
                                if (!is_test(exx, file, text))
                                    throw new Exception(exx.Message);
                            }
                            // Reached after success or after a handled test request, and leads to
                            // the success backup below.
                            break;
                        }
                        catch (Exception excs)
                        {
                            // An error in the file has already been written to the result file,
                            // unless the XML itself could not be loaded. It is logged and the
                            // request is moved to the error backup.
                            if (error_in_file)
                            {
                                add_log(Program.ErrorText("err_file", excs.Message), file, err_device, true);
                                //при обработка на файла/data не се очаква допълнителна реакция от потребителя, още повече при сервизен режим!
                                text.Close();
                                bak_cmd_file(file, false);
                            }
                            else
                            {
                                // Device errors arrive here with error_in_file false. The window
                                // is restored and activated so the message box is seen.
                                restore_window();
                                BringToFront();
                                Activate();
                                Application.DoEvents();
                                // A device left in the closed state gets an OK-only message
                                // followed by stop_scan, with no Retry offered.
                                if (Program.opos_fp != null && Program.opos_fp.State == (int)OPOS_Constants.OPOS_S_CLOSED) /*произволно разкачване на OPOS*/
                                {
                                    Program.opos_fp = null; //Staying opos_fp set cause the error message to repeat every 2s
                                    Program.err(excs, this, MessageBoxButtons.OK);
                                    stop_scan();
                                }
                                else
                                    if (Program.err(excs, this, MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                                    {
                                        // Retry goes back to the top of the loop, which rewinds
                                        // the stream and runs exec_cmd again on the same request.
                                        Application.DoEvents();
                                        continue;
                                    }
                                    else
                                        stop_scan();
                            }
                            // After a device error the request file stays where it is; it is
                            // neither moved nor deleted.
                            return;
                        }
                    }
                    try
                    {
                        // On success the stream is closed so the request can be moved to the
                        // success backup or deleted.
                        text.Close();
                        bak_cmd_file(file, true);
                    }
                    catch (Exception excs)
                    {
                        // A failure to move or delete is only logged, with an empty device name.
                        add_log(Program.ErrorText("err_file", excs.Message), file, "", true);
                    }
                    return;
                }
            }
            catch (Exception) { } //дискова грешка
            finally
            {
                // Both flags are reset on every exit, including the early return for a missing
                // file.
                error_in_file = false;
                busy_processing = false;
            }
        }

        /// <summary>
        /// Moves a finished request into Program.bak_success or Program.bak_error. If the chosen
        /// folder setting is blank or only spaces, the request is deleted instead. If a file with
        /// the same name already exists there, the new name gets the current local time as
        /// yyyyMMdd_HHmmss and an underscore in front, so PRINT.XML becomes
        /// yyyyMMdd_HHmmss_PRINT.XML. A second clash within the same second makes File.Move throw
        /// to the caller.
        /// </summary>
        private void bak_cmd_file(string file, bool success)
        {
            string lpath = success ? Program.bak_success : Program.bak_error;
            if (lpath.Trim().Length > 0)
            {
                string nfile = Path.Combine(lpath, Path.GetFileName(file));
                if (File.Exists(nfile))
                    nfile = Path.Combine(lpath, string.Format("{1:yyyyMMdd_HHmmss}_{0}", Path.GetFileName(file), DateTime.Now));
                File.Move(file, nfile);
            }
            else
                File.Delete(file);
        }

        /// <summary>
        /// Builds readable text for the OPOS error name err_opos raised by the call fn_opos. It
        /// first uses the Program.msg text, then a lookup with "en". OPOS_EFPTR_WRONG_STATE from
        /// ClaimDevice is reported with the err_bad_license text instead.
        /// </summary>
        private static string opos_err_text(string err_opos, string fn_opos)
        {
            string retVal = Program.msg(err_opos);

            //интерпретация на грешки от различни версии на OPOS
            if (err_opos == "OPOS_EFPTR_WRONG_STATE" && fn_opos == "ClaimDevice")
            {   //Bug in OPOSFPTR_1-13-000
                retVal = Program.msg("err_bad_license");
                if (retVal.Length == 0)
                    retVal = Program.msg(err_opos, "en", "err_bad_license");
            }

            if (retVal.Length == 0)
                retVal = Program.msg(err_opos, "en", err_opos);

            //създаване на пълния текст на грешката
            if (err_opos == "OPOS_SUCCESS")
                return retVal.Length == 0 ? err_opos : retVal;
            // The call name is shown in parentheses only when one was given.
            string fnn = fn_opos.Length > 0 ? string.Format(" ({0})", fn_opos) : "";
            // Placeholder {3} puts ": " before the text only when there is text. For example,
            // "OPOS_E_TIMEOUT", "PrintRecItem" and text T give "OPOS_E_TIMEOUT (PrintRecItem): T",
            // while an empty call and empty text give just "OPOS_E_TIMEOUT".
            return string.Format("{0}{1}{3}{2}",
                                  err_opos, fnn,
                                  retVal, retVal.Length > 0 ? ": " : "");
        }

        /// <summary>
        /// Shorthand for a generic failure result. The code is OPOS_E_FAILURE, so this call always
        /// ends by throwing err_text.
        /// </summary>
        private static void create_res_file(string file, string err_text)
        {
            create_res_file(file, (int)OPOS_Constants.OPOS_E_FAILURE, "OPOS_E_FAILURE", err_text);
        }
        /// <summary>
        /// Writes a success result with the OPOS_SUCCESS text. It returns normally unless the
        /// result file cannot be written.
        /// </summary>
        private static void create_res_file(string file)
        {
            string err_opos = "OPOS_SUCCESS";
            create_res_file(file, (int)OPOS_Constants.OPOS_SUCCESS, err_opos, opos_err_text(err_opos, ""));
        }
        /// <summary>
        /// Writes the XML result for a request and turns a non-success code into an exception. The
        /// document is first written to a .tmp file and then renamed, so the final name only ever
        /// holds a complete document. Program.exit_code always receives the final code, including
        /// one raised by a write failure.
        /// </summary>
        private static void create_res_file(string file, int err_code, string err_opos, string err_text)
        {
            // The result file sits beside the request with the same base name and
            // Program.res_file_ext as its extension. For example, request PRINT.XML with extension
            // value E gives PRINT.E in the same folder.
            string fn = Path.Combine(Path.GetDirectoryName(file), string.Format("{0}.{1}", Path.GetFileNameWithoutExtension(file), Program.res_file_ext));
            try
            {
                //подготовка
                string tfn = fn + ".tmp";
                // The old result and any leftover temporary file are removed first so the final
                // File.Move does not hit an existing target. File.Delete does nothing for a
                // missing file.
                File.Delete(fn);
                File.Delete(tfn);
                using (System.Xml.XmlTextWriter wr = new System.Xml.XmlTextWriter(tfn, Encoding.UTF8))
                {
                    wr.Formatting = System.Xml.Formatting.Indented;
                    wr.WriteStartDocument(true);
                    wr.WriteStartElement("NormevioFpServerOutput");

                    wr.WriteAttributeString("ErrorCode", err_code.ToString());
                    wr.WriteAttributeString("ErrorOPOS", err_opos);
                    wr.WriteAttributeString("ErrorDescription", err_text);

                    // All named outputs share one Output element as attributes. That element is
                    // left out when there are none.
                    if (hashOut.Count > 0)
                    {
                        wr.WriteStartElement("Output");
                        foreach (string key in hashOut.Keys)
                            wr.WriteAttributeString(key, hashOut[key].ToString());
                        wr.WriteEndElement();
                    }

                    // Each DirectIO result pair gets its own Output element with Data and Object
                    // attributes.
                    for (int n = 0; n < resData.Count; n++)
                    {
                        wr.WriteStartElement("Output");
                        wr.WriteAttributeString("Data", resData[n].ToString());
                        wr.WriteAttributeString("Object", resObj[n].ToString());
                        wr.WriteEndElement();
                    }

                    wr.WriteEndElement();
                    wr.WriteEndDocument();
                }

                //финализиране
                File.Move(tfn, fn);
            }
            catch (Exception excs)
            {
                // If the file cannot be written, this message replaces the original text. A
                // success code is turned into OPOS_E_FAILURE so the write failure still reaches
                // the caller.
                err_text = string.Format("Cannot create result file: {0}", excs.Message);
                if (err_code == (int)OPOS_Constants.OPOS_SUCCESS)
                    err_code = (int)OPOS_Constants.OPOS_E_FAILURE;
            }
            Program.exit_code = err_code;
            if (err_code != (int)OPOS_Constants.OPOS_SUCCESS)
            {
                // OPOS_E_DISABLED counts as a device problem. Clearing error_in_file makes
                // process_cmd_file offer Retry and keep the request instead of filing it as an
                // error.
                if (err_code == (int)OPOS_Constants.OPOS_E_DISABLED)
                    error_in_file = false;
                // Throwing here is how every failed command ends. Callers such as _err and the
                // invalid-command branches of exec_cmd rely on it, so statements after a
                // non-success call do not run.
                throw new Exception(err_text);
            }
        }

        /// <summary>
        /// Returns the attribute text, or an empty string when the attribute is missing. Callers
        /// can therefore test Length without checking for null.
        /// </summary>
        private static string _atr(System.Xml.XmlNode node, string attrib)
        {
            string retVal = "";
            if (node.Attributes[attrib] != null)
                retVal = node.Attributes[attrib].InnerText;
            return retVal;
        }

        /// <summary>
        /// Resolves the device for a request and returns the shared OPOS object opened, claimed and
        /// enabled. The name is taken from the DeviceName attribute, then def_device, then
        /// Program.default_device_name. While this runs, error_in_file is false, so open and claim
        /// failures are offered for retry. The flag is set back to true only at the end, after
        /// which errors go to the result file.
        /// </summary>
        private static OPOSFiscalPrinterClass prepare_device(System.Xml.XmlNode root, string file, string def_device)
        {
            error_in_file = false;

            //селектиране на устройство
            string dev_name = _atr(root, "DeviceName");
            string oper = _atr(root, "Operator");
            if (dev_name.Length == 0)
                dev_name = def_device;
            if (dev_name.Length == 0)
                dev_name = Program.default_device_name;
            err_device = dev_name;
            // The test name is accepted both raw and as its Program.msg text. The device is never
            // touched; instead an exception with Program.test_mode as its message and the
            // description inside is thrown for is_test.
            if (dev_name == Program.test_mode || dev_name == Program.msg(Program.test_mode))
            {
                //Поведение в тестов режим
                string description = _atr(root, "Description");
                if (description.Length == 0)
                {
                    string type = _atr(root, "Type");
                    description = _atr(root, "Command");
                    if (type.Length > 0)
                        description += " " + type;
                }
                throw new Exception(Program.test_mode, new Exception(description));
            }

            //Работа с OPOS
            Program.auto_close_opos = Program.auto_close_init;
            if (Program.opos_fp != null)
            {
                // The existing object is kept only if it is still claimed and was opened for the
                // same device name. Otherwise it is closed and replaced, so changing devices
                // between requests reopens the driver.
                if (!Program.opos_fp.Claimed || Program.open_device_name != dev_name)
                {
                    Program.opos_fp.Close();
                    Program.opos_fp = null;
                }
            }
            if (Program.opos_fp == null)
                Program.opos_fp = new OPOSFiscalPrinterClass();
            OPOSFiscalPrinterClass fp = Program.opos_fp;
            if (fp.State == (int)OPOS_Constants.OPOS_S_CLOSED)
            {
                // Open runs only on a closed object. If it fails, _err throws through
                // create_res_file, so the name and country below are recorded only after a
                // successful open.
                _err(fp.Open(dev_name), "Open", fp, file);
                Program.open_device_name = dev_name;
                // Clearing the remembered operator makes the next Operator attribute be sent again
                // to the newly opened device.
                Program.current_operator = "";
                // Reads the Country registry string through DirectIO and keeps it upper-cased in
                // Program.country, which later selects BA or BG behaviour. If the call fails, the
                // previous Program.country remains.
                int i = DIO_CMD_READ_REG_STRING;
                string country = "Country";
                if (fp.DirectIO(9, ref i, ref country) ==
                                                               (int)OPOS_Constants.OPOS_SUCCESS)
                    Program.country = country.ToUpper();
            }
            // A claim still held from an earlier request is reused. Otherwise ClaimDevice waits up
            // to 2000 ms.
            if (!fp.Claimed)
                _err(fp.ClaimDevice(2000), "ClaimDevice", fp, file);
            // The device is enabled on every request, including a reused, already claimed one.
            fp.DeviceEnabled = true;
            // The operator is sent only when direct IO is allowed and it differs from the last one
            // sent to this open device.
            if (oper.Length > 0 && oper != Program.current_operator && Program.allow_direct_io)
            {
                direct_io_service(DIO_CMD_SET_OPERATOR, oper, file);
                Program.current_operator = oper;
            }
            // With deferred printing, the flags string "1;1" is sent through the DIO service
            // before every command.
            if (Program.deferred_print && Program.allow_direct_io)
                direct_io_service(DIO_CMD_SET_FLAGS, "1;1", file);

            //грешките след този момент се записват във файла за резултат
            error_in_file = true;

            return fp;
        }

        /// <summary>
        /// Функция за обработване и изпълняване на команда описана в подаден входящ файл XML формат
        /// </summary>
        /// <param name="_text">Отворен файлов поток, от който се извлича и задава XmlDocument обект. Позицията в потока при входящ параметър е упълномощена да бъде BEGIN</param>
        /// <param name="file">Пълно име на входящия файл, от който са извлечени данни в XmlDocument обекта. Използва се за начало в имената на изходящите файлове</param>
        /// <param name="def_device">Предварително зададено наименование на OPOS устройство. Приоритетно се използва ако е различно от null</param>
        public static void exec_cmd(System.IO.Stream _text, string file, string def_device)
        {
            // value and cur_value receive the GetData output for the receipt total.
            string value = null;
            int cur_value = 0;
            System.Xml.XmlDocument req = new System.Xml.XmlDocument();
            // Disables fetching of external DTDs and entities while the request is loaded.
            req.XmlResolver = null;
            req.Load(_text);
            System.Xml.XmlNode root;
            root = req.SelectSingleNode("/NormevioFpServer");
            // A missing NormevioFpServer root or an empty Command gives the invalid-file result,
            // which throws.
            if (root == null || _atr(root, "Command").Length == 0)
                create_res_file(file, Program.msg("err_bad_xml", Program.lang, "Invalid command file."));
            else
            {
                //общото за всички команди
                hashOut.Clear();
                // Outputs are cleared for each command so that values from the previous request do
                // not appear in this result.
                resData.Clear();
                resObj.Clear();
                string type = _atr(root, "Type");
                // Continue 0 starts a new document after ResetPrinter; this is the default, and
                // also applies to any unparsable value because TryParse then yields 0. Continue 1
                // adds to a document that is already open and skips the reset and begin calls.
                // Continue 2 only resets the printer and ends the command.
                int nCont = 0;
                string snCont = _atr(root, "Continue");
                if (snCont.Length > 0)
                    int.TryParse(snCont, out nCont);
                // Command names match case-insensitively. The report types in Type further down
                // are matched case-sensitively.
                string cmd = _atr(root, "Command").ToLower();
                switch (cmd)
                {
                    case "receipt":
                    case "refund":
                    case "cashin":
                    case "cashout":
                        //общи за Receipt/Refund/CashIn/CashOut
                        string refundRcpt = _atr(root, "RefundReceipt");
                        // Starts as a sales receipt. refund, cashin and cashout pick their own
                        // types, and receipt becomes a refund when RefundReceipt is given.
                        int receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_SALES;
                        switch (cmd)
                        {
                            case "refund": receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_REFUND; break;
                            case "receipt": if (refundRcpt.Length > 0) receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_REFUND; break;
                            case "cashin": receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_CASH_IN; break;
                            case "cashout": receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_CASH_OUT; break;
                        }
                        // A Type attribute overrides the choice above, either as a number or as an
                        // OPOSFiscalPrinterConstants member name matched ignoring case. An unknown
                        // name makes Enum.Parse throw before the device is prepared, so it is
                        // handled as an error in the file.
                        if (type.Length > 0 && !int.TryParse(type, out receiptType))
                            receiptType = (int)Enum.Parse(typeof(OPOSFiscalPrinterConstants), type, true);
                        bool cashInOut = receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_CASH_IN || receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_CASH_OUT;
                        //items/cash
                        System.Xml.XmlNodeList item_nodes = root.SelectNodes(cashInOut ? "Cash" : "Item");
                        // An empty receipt is rejected only when Continue is 0. With Continue 1 or
                        // 2 a request may have no items.
                        if (item_nodes.Count == 0 && nCont == 0)
                        {
                            create_res_file(file, Program.msg("err_no_items", Program.lang, "No items in receipt."));
                            break;
                        }
                        // Items are parsed completely before the device is touched. A malformed
                        // number becomes 0 through TryParse, while a missing attribute leaves the
                        // field at its rcpt_line initial value.
                        rcpt_line[] items = new rcpt_line[item_nodes.Count];
                        for (int n = 0; n < items.Length; n++)
                        {
                            System.Xml.XmlNode item = item_nodes[n];
                            rcpt_line el = new rcpt_line();
                            if (!cashInOut)
                            {
                                el.code = _atr(item, "Code");
                                el.description = _atr(item, "Description");
                                // An item with a code but no description prints as ## followed by
                                // the code, so code 123 gives "##123".
                                if (el.description.Length == 0 && el.code.Length > 0)
                                    el.description = string.Format("##{0}", el.code);
                                string s_quantity = _atr(item, "Quantity");
                                string s_price = _atr(item, "Price");
                                string s_vatinfobitmask = _atr(item, "VatInfo");
                                string s_department = _atr(item, "Department");
                                el.unit_name = _atr(item, "UnitName");
                                el.display_line_1 = _atr(item, "DisplayLine1");
                                el.display_line_2 = _atr(item, "DisplayLine2");
                                // Numbers use the invariant culture, so a dot is always the
                                // decimal separator. NumberStyles.Any also accepts signs,
                                // thousands separators and currency symbols.
                                if (s_quantity.Length > 0)
                                    decimal.TryParse(s_quantity, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out el.quantity);
                                if (s_price.Length > 0)
                                    decimal.TryParse(s_price, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out el.price);
                                if (s_vatinfobitmask.Length > 0)
                                    int.TryParse(s_vatinfobitmask, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out el.vat_info);
                                if (s_department.Length > 0)
                                    int.TryParse(s_department, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out el.department);
                                string s_discount = _atr(item, "Discount");
                                string s_surcharge = _atr(item, "Surcharge");
                                // A % anywhere marks a percentage and trailing % signs are
                                // trimmed. "10%" gives a 10 percent discount; "2.50" gives an
                                // amount discount of 2.50.
                                if (s_discount.Length > 0)
                                {
                                    if (s_discount.IndexOf('%') != -1)
                                    {
                                        el.discount_type = (int)OPOSFiscalPrinterConstants.FPTR_AT_PERCENTAGE_DISCOUNT;
                                        s_discount = s_discount.TrimEnd('%');
                                    }
                                    else
                                        el.discount_type = (int)OPOSFiscalPrinterConstants.FPTR_AT_AMOUNT_DISCOUNT;
                                    decimal.TryParse(s_discount, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out el.discount);
                                }
                                // Surcharge writes the same discount and discount_type fields as
                                // Discount, so when both are given the surcharge replaces the
                                // discount.
                                if (s_surcharge.Length > 0)
                                {
                                    if (s_surcharge.IndexOf('%') != -1)
                                    {
                                        el.discount_type = (int)OPOSFiscalPrinterConstants.FPTR_AT_PERCENTAGE_SURCHARGE;
                                        s_surcharge = s_surcharge.TrimEnd('%');
                                    }
                                    else
                                        el.discount_type = (int)OPOSFiscalPrinterConstants.FPTR_AT_AMOUNT_SURCHARGE;
                                    decimal.TryParse(s_surcharge, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out el.discount);
                                }
                            }
                            else //cash node
                            {
                                string s_amount = _atr(item, "Amount");
                                if (s_amount.Length > 0)
                                    decimal.TryParse(s_amount, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out el.cash_amount);
                            }
                            items[n] = el;
                        }
                        //payments
                        System.Xml.XmlNodeList payment_nodes = root.SelectNodes("Payment");
                        // Payments keep document order. Type is passed to PrintRecTotal unchanged,
                        // and an Amount of -1 later stands for the full total.
                        rcpt_payment[] payments = new rcpt_payment[payment_nodes.Count];
                        for (int n = 0; n < payments.Length; n++)
                        {
                            System.Xml.XmlNode item = payment_nodes[n];
                            rcpt_payment el = new rcpt_payment();
                            string s_amount = _atr(item, "Amount");
                            if (s_amount.Length > 0)
                                decimal.TryParse(s_amount, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out el.amount);
                            el.type = _atr(item, "Type");
                            payments[n] = el;
                        }
                        //run
                        OPOSFiscalPrinterClass fp = prepare_device(root, file, def_device);
                        if (nCont != 1)
                        {
                            // Each do-while repeats its OPOS call while _err returns true. That
                            // happens only when the user picks Retry in the paper, cover or state
                            // dialog; any other failure throws from _err.
                            do { } while (_err(fp.ResetPrinter(), "ResetPrinter", fp, file));
                            if (nCont == 2)
                                break; //само нулиране без започване на нов бон

                            //presetting
                            if (Program.allow_direct_io)
                            {
                                // For BA, the client is taken from ClientID. Without one, it is
                                // registered from the Company attributes joined with tabs, and the
                                // identifier returned in the DIO data is reported as the ClientID
                                // output.
                                if (Program.country == "BA")
                                {
                                    string id = _atr(root, "ClientID");
                                    //регистриране на нов клиент по данните на фирмата
                                    if (id.Length == 0)
                                    {
                                        string cid = _atr(root, "CompanyID");
                                        if (cid.Length > 0)
                                        {
                                            id = direct_io_service(DIO_CMD_SET_CLIENT, string.Format("{0}\t{1}\t{2}\t{3}\t{4}",
                                                                                             cid,
                                                                                             _atr(root, "CompanyName"),
                                                                                             _atr(root, "CompanyHQ"),
                                                                                             _atr(root, "CompanyAddress"),
                                                                                             _atr(root, "CompanyCity")),
                                                                    file);
                                            hashOut.Add("ClientID", id);
                                        }
                                    }
                                    // With a client, its identifier is sent with a leading # and a
                                    // sales receipt becomes a simple invoice.
                                    if (id.Length > 0)
                                    {
                                        direct_io_service(DIO_CMD_SETINV_VATNUM, "#" + id, file);
                                        if (receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_SALES) //при кредитни известия не се изисква указване на клиент
                                            receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_SIMPLE_INVOICE;
                                    }
                                    // A BA refund sends the RefundReceipt reference through DIO
                                    // before the receipt opens, even when the reference is empty.
                                    if (receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_REFUND)
                                        direct_io_service(DIO_CMD_REFUND_RCPT, refundRcpt, file);
                                }
                                // For BG, a CompanyID turns the document into a simple invoice.
                                // All five invoice fields are sent every time, including empty
                                // ones.
                                if (Program.country == "BG")
                                {
                                    string s = _atr(root, "CompanyID");
                                    if (s.Length > 0)
                                        receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_SIMPLE_INVOICE;
                                    direct_io_service(DIO_CMD_SETINV_ID, s, file);
                                    direct_io_service(DIO_CMD_SETINV_COMPANY, _atr(root, "CompanyName"), file);
                                    direct_io_service(DIO_CMD_SETINV_ADDRESS, _atr(root, "CompanyAddress"), file);
                                    direct_io_service(DIO_CMD_SETINV_PERSON, _atr(root, "CompanyPerson"), file);
                                    direct_io_service(DIO_CMD_SETINV_VATNUM, _atr(root, "CompanyVAT"), file);
                                }
                            }
                            // The final type, possibly changed by the country presets, must be set
                            // before BeginFiscalReceipt.
                            fp.FiscalReceiptType = receiptType;
                            do { } while (_err(fp.BeginFiscalReceipt(true), "BeginFiscalReceipt", fp, file));
                        }
                        for (int n = 0; n < items.Length; n++)
                        {
                            if (cashInOut)
                            {
                                // Each Cash element prints one PrintRecCash line with its Amount.
                                do { } while (_err(fp.PrintRecCash(items[n].cash_amount), "PrintRecCash", fp, file));
                            }
                            else
                            {
                                // A department is sent per item only for BA and only for values of
                                // 0 or more.
                                if (Program.allow_direct_io && items[n].department >= 0)
                                    if (Program.country == "BA")
                                        direct_io_service(DIO_CMD_SET_DEPARTMENT, items[n].department.ToString(), file);
                                // CapOrderAdjustmentFirst decides whether an item's discount or
                                // surcharge prints before or after the item. Exactly one of the
                                // two adjustment blocks runs, and only when both an adjustment
                                // value and a type are set.
                                if (fp.CapOrderAdjustmentFirst &&
                                     items[n].discount != 0 && items[n].discount_type != -1)
                                    if (items[n].quantity < 0)
                                    {
                                        do { } while (_err(fp.PrintRecItemAdjustmentVoid(items[n].discount_type, items[n].description, items[n].discount, items[n].vat_info), "PrintRecItemAdjustmentVoid", fp, file));
                                    }
                                    else
                                    {
                                        do { } while (_err(fp.PrintRecItemAdjustment(items[n].discount_type, items[n].description, items[n].discount, items[n].vat_info), "PrintRecItemAdjustment", fp, file));
                                    }
                                // Negative quantities print as item voids. Quantity is sent as
                                // whole thousandths after rounding to 3 places away from zero:
                                // -1.2345 voids 1235, 2 sells 2000, and 0.0005 sells 1.
                                if (items[n].quantity < 0)
                                {
                                    do { } while (_err(fp.PrintRecItemVoid(items[n].description, 0, (int)(decimal.Round(-items[n].quantity, 3, MidpointRounding.AwayFromZero) * 1000), items[n].vat_info, items[n].price, items[n].unit_name), "PrintRecItemVoid", fp, file));
                                }
                                else
                                {
                                    do { } while (_err(fp.PrintRecItem(items[n].description, 0, (int)(decimal.Round(items[n].quantity, 3, MidpointRounding.AwayFromZero) * 1000), items[n].vat_info, items[n].price, items[n].unit_name), "PrintRecItem", fp, file));
                                }
                                if (!fp.CapOrderAdjustmentFirst &&
                                     items[n].discount != 0 && items[n].discount_type != -1)
                                    if (items[n].quantity < 0)
                                    {
                                        do { } while (_err(fp.PrintRecItemAdjustmentVoid(items[n].discount_type, items[n].description, items[n].discount, items[n].vat_info), "PrintRecItemAdjustmentVoid", fp, file));
                                    }
                                    else
                                    {
                                        do { } while (_err(fp.PrintRecItemAdjustment(items[n].discount_type, items[n].description, items[n].discount, items[n].vat_info), "PrintRecItemAdjustment", fp, file));
                                    }
                                // Item display lines go to the customer display through DIO, with
                                // % before the first line and & before the second. Each line is
                                // passed through Program.fix_len with length 20 and a space as
                                // filler.
                                if (Program.allow_direct_io)
                                {
                                    if (items[n].display_line_1.Length > 0)
                                        direct_io_str("%" + Program.fix_len(items[n].display_line_1, 20, ' '), file);
                                    if (items[n].display_line_2.Length > 0)
                                        direct_io_str("&" + Program.fix_len(items[n].display_line_2, 20, ' '), file);
                                }
                                Application.DoEvents(); // статус check
                            }
                        }
                        //total
                        if (!cashInOut)
                        {
                            decimal t = 0;
                            // The printer's current total comes back as a string in value and is
                            // parsed with the invariant culture. An unparsable string leaves t at
                            // 0.
                            do { } while (_err(fp.GetData((int)OPOSFiscalPrinterConstants.FPTR_GD_CURRENT_TOTAL, ref cur_value, ref value), "GetData(FPTR_GD_CURRENT_TOTAL)", fp, file));
                            decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out t);
                            decimal sum = 0;
                            // Predefined payment lines are split on commas and semicolons into a
                            // list; only the first entry is used below.
                            string[] tendFiscal = fp.PredefinedPaymentLines.Replace(", ", ",").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                            // Payments are capped so their sum never passes the total, except for
                            // type "0" and the first predefined line. Example: total 30, list
                            // starting "0", payments 20 of type "1" then 20 of type "2". The first
                            // prints 20 (sum 20), the second is cut to the remaining 10 (sum 30),
                            // and any later payment is skipped.
                            for (int n = 0; n < payments.Length; n++)
                            {
                                decimal p = payments[n].amount;
                                if (p == -1)
                                    p = t; // -1 for full amount
                                if (p > t - sum && payments[n].type != "0")
                                {
                                    //надплащане се допуска само при първия вид плащане
                                    if (tendFiscal.Length == 0 || payments[n].type != tendFiscal[0])
                                        p = t - sum;
                                }
                                // Zero and negative amounts are skipped, as is every payment once
                                // the total is covered.
                                if (p > 0 && t > sum)
                                {
                                    do { } while (_err(fp.PrintRecTotal(0, p, payments[n].type), "PrintRecTotal", fp, file));
                                    sum += p;
                                }
                            }
                            //доплащане на остатъка, ако бонът не е приключил
                            if (fp.PrinterState != (int)OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT_ENDING)
                            {
                                // If the receipt is still open after the payments, the remainder
                                // is paid with type "0". For a refund, 0 is passed instead of the
                                // remainder.
                                decimal plt = t - sum;
                                if (receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_REFUND)
                                    plt = 0;
                                do { } while (_err(fp.PrintRecTotal(0, plt, "0"), "PrintRecTotal", fp, file));
                            }

                            // decimal.Round to two places uses banker's rounding, so 10.125
                            // becomes 10.12. The Total output is written with the invariant
                            // culture.
                            t = decimal.Round(t, 2);
                            hashOut.Add("Total", t.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        }
                        //additionals
                        object oData;
                        // Additional lines print as free text after the total. The Message
                        // attribute takes precedence over the element text.
                        System.Xml.XmlNodeList add_nodes = root.SelectNodes("AdditionalLine");
                        foreach (System.Xml.XmlNode node in add_nodes)
                        {
                            if (node.Attributes["Message"] != null)
                                oData = _atr(node, "Message");
                            else
                                oData = node.InnerText;
                            if (oData != null)
                            {
                                fp.MessageType = (int)OPOSFiscalPrinterConstants.FPTR_MT_FREE_TEXT;
                                do { } while (_err(fp.PrintRecMessage(oData.ToString()), "PrintRecMessage", fp, file));
                            }
                        }
                        //finalize
                        do { } while (_err(fp.EndFiscalReceipt(true), "EndFiscalReceipt", fp, file));
                        Application.DoEvents(); // статус check
                        //parse DIO print data
                        if (Program.allow_direct_io)
                        {
                            // The wait timeout is 500 per item with a floor of 20000, sent as six
                            // digits for deferred printing: 10 items give 020000, 100 items give
                            // 050000. Without deferred printing, 5000 is sent.
                            int total_timeout = items.Length * 500;
                            if (total_timeout < 20000)
                                total_timeout = 20000; //never affects the speed
                            direct_io_service(DIO_CMD_WAIT_BUSY, Program.deferred_print ? total_timeout.ToString("000000") : "5000", file);
                        }
                        // Cash documents and setups without DIO stop here, and the DIO queries
                        // below are skipped.
                        if (cashInOut || !Program.allow_direct_io)
                            break;
                        // The q reply holds receipt numbers separated by ;. Refunds use the second
                        // field and other receipts the first; an empty field adds no output.
                        string[] rcptnum = direct_io_str("q", file).Split(';');
                        if (receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_REFUND)
                        {
                            if (rcptnum.Length > 1 && rcptnum[1].Length > 0)
                                hashOut.Add("ReceiptNumber", rcptnum[1]);
                        }
                        else
                            if (rcptnum.Length > 0 && rcptnum[0].Length > 0)
                                hashOut.Add("ReceiptNumber", rcptnum[0]);
                        // Change is cut from characters 56 to 66 of the r reply and trimmed, but
                        // only when the reply is longer than 67 characters.
                        string chg = direct_io_str("r", file);
                        if (chg.Length > 67)
                            hashOut.Add("Change", chg.Substring(56, 11).Trim());
                        //номерът на фактурата се изчислява от началото на оставащия диапазон
                        if (Program.country == "BG" && receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_SIMPLE_INVOICE)
                        {
                            // The p reply holds start;end, so "0000000101;0000000200" reports
                            // InvoiceNumber "0000000100", written as ten digits.
                            string inv_no = direct_io_str("p", file);
                            if (inv_no.Length > 0)
                            {
                                string[] tdata = inv_no.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                if (tdata.Length >= 2)
                                {
                                    long _inv_start;
                                    if (long.TryParse(tdata[0], out _inv_start))
                                        hashOut.Add("InvoiceNumber", string.Format("{0:0000000000}", _inv_start - 1));
                                }
                            }
                        }
                        break; // case "receipt"
                    // Non-fiscal printing follows the same Continue rules as receipts. 2 only
                    // resets the printer; 1 prints into a non-fiscal document that is already
                    // open.
                    case "nonfiscal":
                        System.Xml.XmlNodeList nf_nodes = root.SelectNodes("Print");
                        OPOSFiscalPrinterClass fp4 = prepare_device(root, file, def_device);
                        if (nCont != 1)
                        {
                            do { } while (_err(fp4.ResetPrinter(), "ResetPrinter", fp4, file));
                            if (nCont == 2)
                                break; //само нулиране без започване на нов бон
                            do { } while (_err(fp4.BeginNonFiscal(), "BeginNonFiscal", fp4, file));
                        }
                        //printing
                        foreach (System.Xml.XmlNode item in nf_nodes)
                        {
                            //printing station
                            int station = (int)OPOSFiscalPrinterConstants.FPTR_S_RECEIPT;
                            // Text comes from the Data attribute or, if it is absent, the element
                            // text. Station, when given, names an OPOSFiscalPrinterConstants
                            // member matched ignoring case; otherwise the receipt station is used.
                            if (item.Attributes["Data"] != null)
                                oData = _atr(item, "Data");
                            else
                                oData = item.InnerText;
                            string s_station = _atr(item, "Station");
                            if (s_station.Length > 0)
                                station = (int)Enum.Parse(typeof(OPOSFiscalPrinterConstants), s_station, true);
                            if (oData != null)
                                do { } while (_err(fp4.PrintNormal(station, oData.ToString()), "PrintNormal", fp4, file));
                        }
                        //finalize
                        do { } while (_err(fp4.EndNonFiscal(), "EndNonFiscal", fp4, file));
                        //parse DIO print data
                        if (Program.allow_direct_io)
                            direct_io_service(DIO_CMD_WAIT_BUSY, Program.deferred_print ? "30000" : "5000", file);
                        break; // "nonfiscal"
                    // Without DIO, linedisplay falls through to the invalid-command result. With
                    // DIO, each non-empty line is sent with % or & like the item display lines.
                    case "linedisplay":
                        string l = _atr(root, "Line1");
                        string r = _atr(root, "Line2");
                        if (Program.allow_direct_io)
                        {
                            OPOSFiscalPrinterClass fp5 = prepare_device(root, file, def_device);
                            if (l.Length > 0)
                                direct_io_str("%" + Program.fix_len(l, 20, ' '), file);
                            if (r.Length > 0)
                                direct_io_str("&" + Program.fix_len(r, 20, ' '), file);
                            break; // "linedisplay"
                        }
                        goto default;
                    // The device is prepared before the country check, so countries other than BG
                    // still open and claim it before getting the invalid-command result.
                    case "invoicerange":
                        OPOSFiscalPrinterClass fp6 = prepare_device(root, file, def_device);
                        if (Program.country == "BG")
                        {
                            string info1 = _atr(root, "Start");
                            string info2 = _atr(root, "End");
                            // Start and End together set the range. Each is parsed as a number and
                            // sent as ten digits after P: Start 1 and End 500 give
                            // "P0000000001;0000000500". A non-numeric value makes long.Parse
                            // throw, which is handled as an error in the file.
                            if (info1.Length > 0 && info2.Length > 0)
                            {
                                //задаване на диапазон
                                direct_io_str(string.Format("P{0:0000000000};{1:0000000000}",
                                                                                    long.Parse(info1, System.Globalization.CultureInfo.InvariantCulture),
                                                                                    long.Parse(info2, System.Globalization.CultureInfo.InvariantCulture)), file);
                            }
                            else
                            {
                                //четене на текущия диапазон
                                string srng = direct_io_str("p", file);
                                // Without both bounds, the current range is read with p and
                                // reported as the Start and End outputs.
                                string[] tdata = srng.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                if (tdata.Length > 0)
                                    hashOut.Add("Start", tdata[0]);
                                if (tdata.Length > 1)
                                    hashOut.Add("End", tdata[1]);
                            }
                            break; //"invoicerange"
                        }
                        goto default;
                    case "directio":
                        // Each DirectIO element supplies Command, Data and Object. Command goes in
                        // as the first argument of the driver's DirectIO, and the updated data and
                        // object are reported as an Output pair. Elements whose Command or Data is
                        // not an integer are skipped silently. With no elements, the device is not
                        // touched.
                        System.Xml.XmlNodeList tmp_nodes = root.SelectNodes("DirectIO");
                        if (tmp_nodes.Count > 0)
                        {
                            OPOSFiscalPrinterClass fp8 = prepare_device(root, file, def_device);
                            do { } while (_err(fp8.ResetPrinter(), "ResetPrinter", fp8, file));
                            foreach (System.Xml.XmlNode item in tmp_nodes)
                            {
                                string s_command = _atr(item, "Command");
                                string s_data = _atr(item, "Data");
                                string s_object = _atr(item, "Object");
                                int command;
                                int data;
                                // if cannot convert command and data we cannot execute directio
                                if (int.TryParse(s_command, out command) && int.TryParse(s_data, out data))
                                {
                                    direct_io(command, ref data, ref s_object, file);
                                    resData.Add(data.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                    resObj.Add(s_object);
                                }
                            }
                        }
                        break;
                    case "report":
                        // Start and End are read for the ranged report types, and the printer is
                        // reset before any report.
                        string s_start = _atr(root, "Start");
                        string s_end = _atr(root, "End");
                        OPOSFiscalPrinterClass fp7 = prepare_device(root, file, def_device);
                        do { } while (_err(fp7.ResetPrinter(), "ResetPrinter", fp7, file));
                        switch (type)
                        {
                            case "DailyX":
                                do { } while (_err(fp7.PrintXReport(), "PrintXReport", fp7, file));
                                break;
                            case "DailyZ":
                                do { } while (_err(fp7.PrintZReport(), "PrintZReport", fp7, file));
                                break;
                            case "Date":
                                string s_filter_start;
                                string s_filter_end;
                                do
                                {
                                    // Bounds of exactly 12 characters pass through unchanged. Any
                                    // other value is parsed by DateTime.Parse in the current
                                    // culture and reformatted as ddMMyyyyHHmm, inside the loop so
                                    // each retry formats them again.
                                    s_filter_start = s_start.Length == 12 ? s_start : DateTime.Parse(s_start).ToString("ddMMyyyyHHmm");
                                    s_filter_end = s_end.Length == 12 ? s_end : DateTime.Parse(s_end).ToString("ddMMyyyyHHmm");
                                } while (_err(fp7.PrintReport((int)OPOSFiscalPrinterConstants.FPTR_RT_DATE, s_filter_start, s_filter_end), "PrintReport(FPTR_RT_DATE)", fp7, file));
                                break;
                            case "Block":
                                // The ordinal range passes Start and End exactly as given.
                                do { } while (_err(fp7.PrintReport((int)OPOSFiscalPrinterConstants.FPTR_RT_ORDINAL, s_start, s_end), "PrintReport(FPTR_RT_ORDINAL)", fp7, file));
                                break;
                            case "BlockDetailed":
                                // may be supported by some drivers
                                if (Program.allow_direct_io)
                                {
                                    // Block numbers are left-padded to four digits: Start 5 and
                                    // End 12 give "x0005;0012".
                                    direct_io_str(string.Format("x{0};{1}", s_start.PadLeft(4, '0'), s_end.PadLeft(4, '0')), file);
                                    break;
                                }
                                goto default;
                            // Department and item reports exist only through DIO. Otherwise they
                            // fall to the invalid-command branch.
                            case "DepartmentX":
                                if (Program.allow_direct_io)
                                {
                                    direct_io_str("vX", file);
                                    break;
                                }
                                goto default;
                            case "DepartmentZ":
                                if (Program.allow_direct_io)
                                {
                                    direct_io_str("vZ", file);
                                    break;
                                }
                                goto default;
                            case "ItemX":
                                if (Program.allow_direct_io)
                                {
                                    direct_io_str("~X", file);
                                    break;
                                }
                                goto default;
                            case "ItemZ":
                                if (Program.allow_direct_io)
                                {
                                    direct_io_str("~Z", file);
                                    break;
                                }
                                goto default;
                            // A Type longer than 8 characters that starts with Operator becomes a
                            // DIO command with Operator replaced by }, so Operator3 sends "}3".
                            // Any other unknown Type gives the invalid-command result.
                            default:
                                //отчет по оператор
                                if (type.Length > 8 && type.Substring(0, 8) == "Operator" && Program.allow_direct_io)
                                    direct_io_str(type.Replace("Operator", "}"), file);
                                else
                                    create_res_file(file, Program.msg("err_bad_xml", Program.lang, "Invalid command file."));
                                break;
                        }
                        break;
                    case "printduplicate":
                        string s_num = _atr(root, "Document");
                        string s_date = _atr(root, "DateTime");
                        OPOSFiscalPrinterClass fp9 = prepare_device(root, file, def_device);
                        // With a Type and DIO, the duplicate is requested by document number
                        // padded to seven digits: Document 42 and Type 1 give ":0000042;1". A
                        // DateTime attribute adds ";dd-MM-yy HH:mm" after parsing in the current
                        // culture. Otherwise the standard PrintDuplicateReceipt is used.
                        if (type.Length > 0 && Program.allow_direct_io)
                        {
                            string dio_param = string.Format(":{0};{1}", s_num.PadLeft(7, '0'), type);
                            if (s_date.Length > 0)
                                dio_param += ";" + DateTime.Parse(s_date).ToString("dd-MM-yy HH:mm");
                            direct_io_str(dio_param, file);
                        }
                        else
                            do { } while (_err(fp9.PrintDuplicateReceipt(), "PrintDuplicateReceipt", fp9, file));
                        break;
                    case "setvattable":
                        // Only VatEntry elements with a positive integer ID are set. SetVatTable
                        // commits them only if at least one value was set; without entries the
                        // device is not touched.
                        System.Xml.XmlNodeList tax_nodes = root.SelectNodes("VatEntry");
                        if (tax_nodes.Count > 0)
                        {
                            OPOSFiscalPrinterClass fp10 = prepare_device(root, file, def_device);
                            bool proceed = false;
                            foreach (System.Xml.XmlNode item in tax_nodes)
                            {
                                int tax;
                                if (int.TryParse(_atr(item, "ID"), out tax) && tax > 0)
                                {
                                    do { } while (_err(fp10.SetVatValue(tax, _atr(item, "Value")), "SetVatValue", fp10, file));
                                    proceed = true;
                                }
                            }
                            if (!proceed)
                                break;
                            do { } while (_err(fp10.SetVatTable(), "SetVatTable", fp10, file));
                        }
                        break;
                    case "readej":
                        //=0 Entire EJ
                        //=1 Date range
                        //=2 Doc# range
                        if (Program.allow_direct_io)
                        {
                            // Reading the journal needs DIO and a numeric Type, otherwise the
                            // request falls to the invalid-command result. When only Type is
                            // wrong, the device has already been prepared by then.
                            string obj_start = _atr(root, "Start");
                            string obj_end = _atr(root, "End");
                            OPOSFiscalPrinterClass fp11 = prepare_device(root, file, def_device);
                            int ej_type = 1; //Date range
                            string obj_file = _atr(root, "File");
                            if (int.TryParse(type, out ej_type))
                            {
                                // Type 1 dates of exactly 6 characters are used as they are;
                                // others are parsed and written as ddMMyy. Type 2 pads numbers to
                                // seven digits. Any other number keeps "*". File follows after >,
                                // so Type 2, Start 5, End 12, File f gives
                                // "J0;N;0000005;0000012>f".
                                string obj_cmd = "*";
                                switch (ej_type)
                                {
                                    case 0: //Entire EJ
                                        obj_cmd = "J0;*";
                                        break;
                                    case 1: //Date range
                                        obj_cmd = string.Format("J0;D;{0};{1}",
                                                                 obj_start.Length == 6 ? obj_start : DateTime.Parse(obj_start).ToString("ddMMyy"),
                                                                 obj_end.Length == 6 ? obj_end : DateTime.Parse(obj_end).ToString("ddMMyy"));
                                        break;
                                    case 2: //Doc# range
                                        obj_cmd = string.Format("J0;N;{0};{1}", obj_start.PadLeft(7, '0'), obj_end.PadLeft(7, '0'));
                                        break;
                                }
                                obj_cmd += ">" + obj_file;
                                Program.direct_io_sys(270, obj_cmd, Program.msg("read_ej"), file);
                                break;
                            }
                        }
                        goto default;
                    case "syncitems":
                    case "syncclients":
                        if (Program.allow_direct_io)
                        {
                            OPOSFiscalPrinterClass fp12 = prepare_device(root, file, def_device);
                            // The code adds the low two bits of Type to 260 for items or 264 for
                            // clients. The upload message is chosen when Type is above 1:
                            // syncitems with Type 2 uses 262 and uploads, Type 5 uses 261 and also
                            // uploads. A File attribute is sent with a leading +.
                            int sync_type = 1;
                            string file_sync_its = _atr(root, "File");
                            if (int.TryParse(type, out sync_type))
                            {
                                if (cmd == "syncitems")
                                {
                                    Program.direct_io_sys(260 + (sync_type & 3),
                                                          file_sync_its.Length > 0 ? "+" + file_sync_its : "",
                                                          Program.msg(sync_type > 1 ? "upload_items" : "download_items"), file);
                                }
                                else
                                {
                                    Program.direct_io_sys(264 + (sync_type & 3),
                                                          file_sync_its.Length > 0 ? "+" + file_sync_its : "",
                                                          Program.msg(sync_type > 1 ? "upload_clients" : "download_clients"), file);
                                }
                                break;
                            }
                        }
                        goto default;
                    // Unknown commands and the fall-through cases above end here. create_res_file
                    // with a message throws, so the logging below is skipped.
                    default:
                        create_res_file(file, Program.msg("err_bad_xml", Program.lang, "Invalid command file."));
                        break;
                }
                //common
                string s_desc;
                // Reached only when the command did not throw. The log line uses Description, or
                // Command plus Type, and then a success result is written with the collected
                // outputs.
                s_desc = _atr(root, "Description");
                if (s_desc.Length == 0)
                {
                    s_desc = _atr(root, "Command");
                    if (type.Length > 0)
                        s_desc += " " + type;
                }
                FormMain.add_log(s_desc, file, err_device, false);
                create_res_file(file);
            }
        }
        /// <summary>
        /// Sends a service command through DirectIO with 9 as the first argument and cmd as the
        /// number. It returns the data string the driver wrote back.
        /// </summary>
        private static string direct_io_service(int cmd, string data, string file)
        {
            direct_io(9, ref cmd, ref data, file);
            return data;
        }
        /// <summary>
        /// Sends a raw string command through DirectIO with 1 as the first argument and 0 as the
        /// number, and returns the reply string, such as the receipt numbers read for q.
        /// </summary>
        private static string direct_io_str(string data, string file)
        {
            string s = data;
            int i = 0;
            direct_io(1, ref i, ref s, file);
            return s;
        }
        /// <summary>
        /// Calls DirectIO on the shared device and repeats the call when _err reports Retry.
        /// OPOS_E_FAILURE with non-empty data uses that data as the error description, with the
        /// User break phrases translated for Bosnian, and create_res_file throws. An empty reply
        /// goes through _err instead.
        /// </summary>
        public static void direct_io(int flags, ref int cmd, ref string data, string file)
        {
            // Copies of the inputs, restored before each retry because the driver overwrites cmd
            // and data through ref.
            int c_cmd = cmd;
            string c_data = data;
            do
            {
                int rc = Program.opos_fp.DirectIO(flags, ref cmd, ref data);
                if (rc == (int)OPOS_Constants.OPOS_E_FAILURE && data.Length > 0)
                    create_res_file(file, rc, "OPOS_E_FAILURE", Program.is_lang_bosnian ? data.Replace("User break at line ", "Korisnički prekid na liniji ").Replace("User break", "Korisnički prekid") : data);
                else if (_err(rc, "DirectIO", Program.opos_fp, file))
                {
                    cmd = c_cmd;
                    data = c_data;
                    continue;
                }
                break;
            } while (true);
        }
        /// <summary>
        /// Checks an OPOS return code. Success releases the claim when the main form is not
        /// scanning, resets auto_close_opos and returns false. Failure writes a result through
        /// create_res_file, which throws. The exceptions are cover, paper, missing device and wrong
        /// state: a dialog offers Retry, and true is returned so the caller repeats its call.
        /// </summary>
        private static bool _err(int err_code, string fn, OPOSFiscalPrinterClass fp, string file)
        {
            if (err_code != (int)OPOS_Constants.OPOS_SUCCESS)
            {
                // Open failures are named from OpenResult rather than from the return code.
                if (fn == "Open" && fp.OpenResult != (int)OPOS_Constants.OPOS_SUCCESS)
                {
                    //грешка при инициализация на устройството
                    string err_open_fn = ((OPOS_Constants)fp.OpenResult).ToString();
                    create_res_file(file, err_code, err_open_fn, FormMain.opos_err_text(err_open_fn, fn));
                    return false;
                }
                else if (err_code == (int)OPOS_Constants.OPOS_E_EXTENDED ||
                         err_code == (int)_opos_err.OPOS_EFPTR_WRONG_STATE)
                {
                    // Extended errors are named from ResultCodeExtended. A wrong-state return
                    // keeps its own code and name instead.
                    string err_extd = ((OPOSFiscalPrinterConstants)fp.ResultCodeExtended).ToString();
                    int error_code = fp.ResultCodeExtended;
                    if (err_code == (int)_opos_err.OPOS_EFPTR_WRONG_STATE)
                    {
                        error_code = (int)_opos_err.OPOS_EFPTR_WRONG_STATE;
                        err_extd = ((_opos_err)err_code).ToString();
                    }
                    switch (error_code)
                    {
                        case (int)OPOSFiscalPrinterConstants.OPOS_EFPTR_COVER_OPEN:
                        case (int)OPOSFiscalPrinterConstants.OPOS_EFPTR_JRN_EMPTY:
                        case (int)OPOSFiscalPrinterConstants.OPOS_EFPTR_REC_EMPTY:
                        case (int)OPOSFiscalPrinterConstants.OPOS_EFPTR_SLP_EMPTY:
                        case (int)OPOSFiscalPrinterConstants.OPOS_EFPTR_MISSING_DEVICES:
                        case (int)_opos_err.OPOS_EFPTR_WRONG_STATE:
                            // Bug in OPOSFPTR_1-13-000: при ClaimDevice се докладва като грешка
                            if (error_code == (int)_opos_err.OPOS_EFPTR_WRONG_STATE && fn == "ClaimDevice")
                                break;
                            // The dialog is owned by the main form when there is one, and it is
                            // disposed whatever the user picks.
                            FormPaperOut formOErr = new FormPaperOut();
                            try
                            {
                                if (Program.main_form != null)
                                    Program.main_form.AddOwnedForm(formOErr);
                                formOErr.textBoxError.Text = string.Format("{0} --- {1}", fp.DeviceName, Program.msg(err_extd, Program.lang, err_extd));
                                if (formOErr.ShowDialog() == DialogResult.Retry)
                                {
                                    Application.DoEvents();
                                    return true;
                                }
                            }
                            finally
                            {
                                formOErr.Dispose();
                            }
                            // Closing the dialog without Retry falls through to a failure result,
                            // which throws.
                            break;
                    }
                    create_res_file(file, error_code, err_extd, FormMain.opos_err_text(err_extd, fn));
                    return false;
                }
                // Any other code is named by its _opos_err member.
                string err_opos = ((_opos_err)err_code).ToString();
                create_res_file(file, err_code, err_opos, FormMain.opos_err_text(err_opos, fn));
                return false;
            }
            // Outside scanning mode, the claim is released after every successful call.
            if (Program.main_form != null && !Program.main_form.scanning)
                fp.ReleaseDevice();
            Program.auto_close_opos = Program.auto_close_init;
            return false;
        }

        /// <summary>
        /// Decides how process_cmd_file handles an exception. True means the error belongs to the
        /// request and its result file; false means a device problem to offer for retry. It is set
        /// true before each attempt, false then true again around prepare_device, cleared by
        /// create_res_file for OPOS_E_DISABLED, and reset in process_cmd_file's finally.
        /// </summary>
        public static bool error_in_file = false;
    }
}
