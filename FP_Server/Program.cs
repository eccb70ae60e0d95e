/*
 * Starts the fiscal printer server either as a window or as a one-shot command runner, and holds
 * the settings and state its forms share as static fields. Main reads the language and the default
 * device name from the registry. It then either passes the first argument to run_file, which hands
 * the opened file to FormMain.exec_cmd and returns exit_code, or runs FormMain. Texts come from a
 * language file that is loaded on the first msg call. TranslateForm walks a control tree and
 * remembers each control's first text as its message key, so the language can be changed again.
 * Registry paths carry their hive as a leading letter, and direct_io_sys wraps FormMain.direct_io
 * in a wait window when the form exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Microsoft.Win32;

using POS.Devices;

namespace FP_Server
{
    public static class Program
    {
        /// <summary>
        /// Set only on the window path of Main; in command-file mode it stays null, so
        /// direct_io_sys shows no wait window there.
        /// </summary>
        public static FormMain main_form = null;
        /// <summary>
        /// Used as the key inside each message section; the value "_restore" makes translate give
        /// back the original texts.
        /// </summary>
        public static string lang = "en";

        //settings
        public static string test_mode = "***";
        public static int log_limit = 1000;
        public static string log_file = "";
        public static int systray_timeout = 5000;
        public static bool run_systray = false;
        /// <summary>
        /// Resolves to FP_Server.xml in a Normevio folder under the user's local application data
        /// folder.
        /// </summary>
        public static string save_state_file = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Normevio"), "FP_Server.xml");
        public static string bak_success = "";
        public static string bak_error = "";
        public static string res_file_ext = "res";
        /// <summary>
        /// The names, as strings, of the settings fields above that hold paths.
        /// </summary>
        public static string[] paths = new string[] { "log_file", "bak_success", "bak_error" };
        public static int auto_close_init = 30;
        public static bool allow_direct_io = true;
        public static bool deferred_print = false;
        public static string default_device_name = "NormevioFP";
        /// <summary>
        /// 0x8000 + 1 = 32769.
        /// </summary>
        public static int _UM_RESTORE_WINDOW = 0x8000 + 1; //WM_APP + 1

        //state
        public static OPOSFiscalPrinterClass opos_fp = null;
        public static string open_device_name = "";
        public static string current_operator = "";
        public static string country = "";
        public static int auto_close_opos = 0;
        /// <summary>
        /// Result of a command-file run; run_file returns it as the process exit code and replaces
        /// only a still-successful 0 with OPOS_E_FAILURE when an exception escapes.
        /// </summary>
        public static int exit_code = 0;
        public static cb_list err_test = null;

        /// <summary>
        /// The leading C selects the current-user hive (see hive), so this is
        /// SOFTWARE\Normevio\FP_Server under HKEY_CURRENT_USER.
        /// </summary>
        private const string reg_path = "CSOFTWARE\\Normevio\\FP_Server";

        public static bool is_lang_bosnian
        {
            get { return lang == "bs"; }
        }

        /// <summary>
        /// FP_Server.exe [-systray]: the window; FP_Server.exe file.xml [device]: runs one command file and exits with its result code
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // A missing key or value gives null and keeps "en".
            object value = ReadRegistry(reg_path, "Language");
            if (value != null)
                lang = value.ToString();
            // The device CommTool used last becomes the default, unless that value is missing or
            // empty.
            value = ReadRegistry("CSOFTWARE\\Normevio\\CommTool", "LastDeviceName");
            if (value != null && value.ToString().Length > 0)
                default_device_name = value.ToString();
            // -systray may sit anywhere among the arguments; when it is present, the window starts
            // even if a file name is given too.
            run_systray = Array.IndexOf(args, "-systray") != -1;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Any other first argument is taken as a command file, and the optional second one
            // names the device, which is empty when absent; no window is created in this mode.
            if (args.Length > 0 && !run_systray)
                return run_file(Path.GetFullPath(args[0]), args.Length > 1 ? args[1] : "");

            main_form = new FormMain();
            Application.Run(main_form);
            return 0;
        }

        /// <summary>
        /// Opens the file read-only while letting others read it. An exception from exec_cmd is
        /// first offered to FormMain.is_test together with the still-open stream, and it is
        /// rethrown only when is_test declines it. The outer handler writes the message to standard
        /// error; a file that cannot be opened also lands there. Any printer that a command left
        /// open is closed before returning.
        /// </summary>
        private static int run_file(string file, string device)
        {
            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    try
                    {
                        FormMain.exec_cmd(fs, file, device);
                    }
                    catch (Exception ex)
                    {
                        if (!FormMain.is_test(ex, file, fs))
                            throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                // Keeps a specific OPOS code that was set before the failure; only a 0 becomes
                // 111.
                if (exit_code == (int)OPOS_Constants.OPOS_SUCCESS)
                    exit_code = (int)OPOS_Constants.OPOS_E_FAILURE;
            }
            if (opos_fp != null)
                opos_fp.Close();
            return exit_code;
        }

        #region messages
        /// <summary>
        /// The outer key is the message key from a [section] line and the inner key is the
        /// language; the table is null until the first msg call loads it.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> messages = null;

        /// <summary>
        /// The language file FP_Server.lng beside the program: [message key] with one line per language, en=... bg=... bs=...
        /// </summary>
        private static void load_messages()
        {
            // A missing file leaves the table empty, so every lookup falls back to its default.
            messages = new Dictionary<string, Dictionary<string, string>>();
            string file = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "FP_Server.lng");
            Dictionary<string, string> section = null;
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    string s = line.Trim();
                    int eq = s.IndexOf('=');
                    // Lines before the first [section], lines with no '=' and lines starting with
                    // '=' are skipped, and a repeated key overwrites the earlier one. The two
                    // characters \n in a value become a line break, so en=One\nTwo gives two
                    // lines.
                    if (s.StartsWith("[") && s.EndsWith("]"))
                        messages[s.Substring(1, s.Length - 2)] = section = new Dictionary<string, string>();
                    else if (section != null && eq > 0)
                        section[s.Substring(0, eq).Trim()] = s.Substring(eq + 1).Trim().Replace("\\n", "\n");
                }
        }

        /// <summary>
        /// Loads the file on first use; a null section, a missing section or a missing language
        /// gives def.
        /// </summary>
        public static string msg(string section, string key, string def)
        {
            if (messages == null)
                load_messages();
            Dictionary<string, string> values;
            string value;
            if (section != null && messages.TryGetValue(section, out values) && values.TryGetValue(key, out value))
                return value;
            return def;
        }

        /// <summary>
        /// Looks up the text in the current language and gives an empty string when it is missing.
        /// </summary>
        public static string msg(string key)
        {
            return msg(key, lang, "");
        }

        public static string ErrorText(string key, string arg)
        {
            // The translated text serves as the format string, with arg at {0}; without a
            // translation the key itself is used, so ErrorText("NoPaper", "COM3") gives "NoPaper:
            // COM3".
            return string.Format(msg(key, lang, key + ": {0}"), arg);
        }

        public static void err(Exception ex)
        {
            err(ex, main_form, MessageBoxButtons.OK);
        }

        public static DialogResult err(Exception ex, IWin32Window owner, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, ex.Message, "Normevio FP Server", buttons, MessageBoxIcon.Error);
        }

        public static string fix_len(string s, int len, char c)
        {
            // Cuts or right-pads to exactly len characters: fix_len("abc", 5, ' ') gives "abc  "
            // and fix_len("abcdef", 3, ' ') gives "abc".
            return s.Length > len ? s.Substring(0, len) : s.PadRight(len, c);
        }
        #endregion

        #region translation
        //the message key of every translated text, kept so that the language can be switched again
        private static System.Runtime.CompilerServices.ConditionalWeakTable<object, string> keys = new System.Runtime.CompilerServices.ConditionalWeakTable<object, string>();

        /// <summary>
        /// The first call for an object stores its current text as its key, and later calls reuse
        /// that key. Switching from bs to en therefore looks up the original text, not the already
        /// translated one. A text with no entry for the language stays as the key. The weak table
        /// does not keep disposed controls reachable.
        /// </summary>
        private static string translate(object item, string text)
        {
            string key;
            if (!keys.TryGetValue(item, out key))
                keys.Add(item, key = text);
            return lang == "_restore" ? key : msg(key, lang, key);
        }

        /// <summary>
        /// Recurses through the whole control tree; grid columns and tool strip items are not in
        /// Controls, so they are reached separately.
        /// </summary>
        public static void TranslateForm(Control control)
        {
            control.Text = translate(control, control.Text);
            if (control is DataGridView)
                foreach (DataGridViewColumn column in ((DataGridView)control).Columns)
                    column.HeaderText = translate(column, column.HeaderText);
            if (control is ToolStrip)
                TranslateDropDownButton(((ToolStrip)control).Items);
            foreach (Control child in control.Controls)
                TranslateForm(child);
        }

        /// <summary>
        /// For a strip that TranslateForm does not reach through a control tree.
        /// </summary>
        public static void TranslateToolStrip(ToolStrip strip)
        {
            TranslateDropDownButton(strip.Items);
        }

        /// <summary>
        /// Recurses into each drop-down item's sub-items, so menus of any depth are translated.
        /// </summary>
        public static void TranslateDropDownButton(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = translate(item, item.Text);
                if (item is ToolStripDropDownItem)
                    TranslateDropDownButton(((ToolStripDropDownItem)item).DropDownItems);
            }
        }
        #endregion

        #region registry
        private static RegistryKey hive(string path)
        {
            // Only 'L' selects HKEY_LOCAL_MACHINE; any other first letter, not only 'C', gives
            // HKEY_CURRENT_USER.
            return path[0] == 'L' ? Registry.LocalMachine : Registry.CurrentUser;
        }

        /// <summary>
        /// path: the hive's letter (C current user, L local machine) followed by the key
        /// </summary>
        public static object ReadRegistry(string path, string name)
        {
            // Every failure, including an empty path or denied access, comes back as null, the
            // same as a missing key or value.
            try
            {
                using (RegistryKey key = hive(path).OpenSubKey(path.Substring(1)))
                    return key == null ? null : key.GetValue(name);
            }
            catch
            {
                return null;
            }
        }

        public static void WriteRegistry(string path, string name, object value, RegistryValueKind kind)
        {
            // CreateSubKey makes the key when it is missing; any failure to write is dropped
            // without notice.
            try
            {
                using (RegistryKey key = hive(path).CreateSubKey(path.Substring(1)))
                    key.SetValue(name, value, kind);
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// Service function (DirectIO 9) of the printer, its message shown while it runs
        /// </summary>
        public static void direct_io_sys(int cmd, string data, string message, string file)
        {
            // The wait window is modeless, and DoEvents lets it draw before the blocking printer
            // call.
            Form wait = null;
            if (main_form != null)
            {
                wait = new Form();
                wait.Text = message;
                wait.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                wait.StartPosition = FormStartPosition.CenterParent;
                wait.Size = new System.Drawing.Size(300, 60);
                wait.Show(main_form);
                Application.DoEvents();
            }
            try
            {
                // cmd and data are passed by reference, but they are this method's own copies, so
                // anything direct_io writes back is discarded.
                FormMain.direct_io(9, ref cmd, ref data, file);
            }
            finally
            {
                // Closed in finally, so an exception from the printer does not leave the window
                // open.
                if (wait != null)
                    wait.Close();
            }
        }
    }
}
