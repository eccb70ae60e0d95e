/*
 * The program's entry point and the state every form shares: one FP instance, the OPOS device
 * object that FP.init creates or replaces, the main window and the log path. Main creates the log
 * folder, runs the main window and closes the device when the window ends. _e turns a failing OPOS
 * result code into an exception, and err shows an exception's message. direct_io_sys runs a
 * DirectIO 9 service call, showing an optional wait window and reporting errors itself.
 */
using System;
using System.IO;
using System.Windows.Forms;

using POS.Devices;

namespace CommTool
{
    public static class Program
    {
        public static Normevio.FP fp = new Normevio.FP();
        /// <summary>
        /// Stays null until the first FP.init call, which creates it and replaces it whenever the
        /// device name changes.
        /// </summary>
        public static OPOSFiscalPrinterClass opos_fp = null;
        public static MainForm main_form = null;
        /// <summary>
        /// The log file is CommTool.log in a Normevio folder under the user's local application
        /// data.
        /// </summary>
        public static string log_file = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Normevio"), "CommTool.log");

        [STAThread]
        static void Main()
        {
            // The folder must exist before the first command is logged, because File.AppendAllText
            // does not create folders.
            Directory.CreateDirectory(Path.GetDirectoryName(log_file));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            main_form = new MainForm();
            Application.Run(main_form);
            // Application.Run returns only when the main window closes. The device, if one was
            // ever created, is closed then.
            if (opos_fp != null)
                opos_fp.Close();
        }

        /// <summary>
        /// Returns the OPOS result code on success, else throws with the error's name and the function
        /// </summary>
        public static int _e(int ret_code, string fn)
        {
            if (ret_code == (int)OPOS_Constants.OPOS_SUCCESS)
                return ret_code;
            // For an extended error, the name comes from ResultCodeExtended read as a
            // fiscal-printer constant. Otherwise the code itself is named. A value with no enum
            // member shows as its number.
            string name = ret_code == (int)OPOS_Constants.OPOS_E_EXTENDED && opos_fp != null
                ? ((OPOSFiscalPrinterConstants)opos_fp.ResultCodeExtended).ToString()
                : ((OPOS_Constants)ret_code).ToString();
            // The function name follows the error name in parentheses, unless it is empty.
            throw new Exception(fn.Length > 0 ? string.Format("{0} ({1})", name, fn) : name);
        }

        public static void err(Exception ex)
        {
            MessageBox.Show(main_form, ex.Message, "CommTool", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void direct_io_sys(int cmd, string data)
        {
            // With no message, no wait window is shown and errors are labelled "DirectIO".
            direct_io_sys(cmd, data, "");
        }

        /// <summary>
        /// Service function (DirectIO 9) of the printer, its message shown while it runs
        /// </summary>
        public static void direct_io_sys(int cmd, string data, string message)
        {
            Form wait = null;
            try
            {
                fp.init();
                // The wait window appears only for a non-empty message while the main window is
                // visible. DoEvents lets it paint before the blocking DirectIO call.
                if (message.Length > 0 && main_form != null && main_form.Visible)
                {
                    wait = new Form();
                    wait.Text = message;
                    wait.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                    wait.StartPosition = FormStartPosition.CenterParent;
                    wait.Size = new System.Drawing.Size(300, 60);
                    wait.Show(main_form);
                    Application.DoEvents();
                }
                _e(opos_fp.DirectIO(9, ref cmd, ref data), message.Length > 0 ? message : "DirectIO");
            }
            catch (Exception ex)
            {
                // Errors are shown here and not rethrown, so callers do not learn whether the call
                // failed.
                err(ex);
            }
            finally
            {
                // The finally block closes the wait window after both success and error.
                if (wait != null)
                    wait.Close();
            }
        }
    }
}
