/*
 * Lets the user pair watched incoming directories with fiscal printer devices, then watches them
 * for *.xml files and passes each one, with the device name of its watcher, to process_cmd_file.
 * start_scan builds one _FSW watcher per enabled row of dgIncoming and copies the log and backup
 * paths from dgPaths into Program fields. While scanning, file events and a rescan timer both feed
 * process_cmd_file, and the timer also closes Program.opos_fp once Program.auto_close_opos counts
 * down. stop_scan tears the watchers down. Grid rows, paths, tab, scanning flag and window options
 * are saved as XML on closing and reloaded when the form is shown. That reload can restart
 * scanning.
 */
using System;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Xml;

using Microsoft.Win32;

using POS.Devices;

namespace FP_Server
{
    public partial class FormMain : Form
    {
        private const int DIO_CMD_SETINV_COMPANY = 0x0002;
        private const int DIO_CMD_SETINV_ADDRESS = 0x0003;
        private const int DIO_CMD_SETINV_PERSON = 0x0004;
        private const int DIO_CMD_SETINV_ID = 0x0005;
        private const int DIO_CMD_SETINV_VATNUM = 0x0006;
        private const int DIO_CMD_WAIT_BUSY = 0x0008;
        private const int DIO_CMD_READ_REG_STRING = 0x00000009;
        private const int DIO_CMD_SET_FLAGS = 0x0000000D;
        private const int DIO_CMD_SET_OPERATOR = 0x0000000E;
        private const int DIO_CMD_REFUND_RCPT = 0x0101;
        private const int DIO_CMD_SET_DEPARTMENT = 0x0102;
        private const int DIO_CMD_SET_CLIENT = 0x010F;
        private const int DIO_CMD_LAST_ITEM_CODE = 0x0110;

        /// <summary>
        /// Holds the _FSW watchers created by start_scan; stop_scan empties it, and start_scan
        /// reads it to reject a directory already watched for a different device.
        /// </summary>
        private ArrayList fs_watchers = new ArrayList();
        /// <summary>
        /// Data source of the device combo column: index 0 is the empty entry, then the registry
        /// device names (or one fallback name), then the test-mode entry; load_state may append
        /// unknown names after that.
        /// </summary>
        private BindingList<cb_list> device_names = new BindingList<cb_list>();
        /// <summary>
        /// True only between a successful start_scan and the next stop_scan; file events and timer
        /// ticks do nothing while it is false.
        /// </summary>
        public bool scanning = false;
        /// <summary>
        /// While true, the timer skips its rescan and auto-close, and stop_scan closes the printer
        /// object but keeps the reference.
        /// </summary>
        private bool busy_processing = false;
        /// <summary>
        /// Index into device_names preselected on new rows; it is i + 1 because of the empty entry
        /// at index 0, so with names {A, B} and last device B it becomes 2.
        /// </summary>
        private int def_device = 0;

        public FormMain()
        {
            InitializeComponent();

            // Starting minimized lets FormMain_Shown move straight to the tray through
            // show_systray once scanning has started.
            if (Program.run_systray)
                WindowState = FormWindowState.Minimized;

            //предотвратяване на невалиден език
            string all_langs = Program.msg("language", "list", "en");
            // Splits the configured list on any of the separators, so "en, bg/de" gives {"en",
            // "bg", "de"}; an unknown current language falls back to the first entry.
            string[] list_langs = all_langs.Split(new char[] { ' ', ',', ';', '/', ':', '-' }, StringSplitOptions.RemoveEmptyEntries);
            if (all_langs.IndexOf(Program.lang) == -1 && list_langs.Length > 0)
                Program.lang = list_langs[0];

            // Each language gets a menu item whose Name is its code, which mi_Click uses to look
            // items up; inserting at index 0 puts them above the help items in reverse list order,
            // so "en bg" shows bg first.
            for (int i = 0; i < list_langs.Length; i++)
            {
                string txt = Program.msg("language", list_langs[i], list_langs[i].ToUpper());

                ToolStripMenuItem mi = new ToolStripMenuItem(txt);
                mi.Name = list_langs[i];
                if (mi.Name == Program.lang)
                    mi.Checked = true;
                mi.Click += new EventHandler(mi_Click);
                helpToolStripDropDownButton.DropDownItems.Insert(0, mi);
            }

            tabPageLog.UseVisualStyleBackColor = false;
            tabPageSettings.UseVisualStyleBackColor = false;

            // One row per Program.paths entry, in the same order; other methods rely on row 0
            // being the log file and rows 1 and 2 the success and error backup folders.
            foreach (string path in Program.paths)
                dgPaths.Rows.Add();

            // Cells store cb_list.Value while the dropdown shows cb_list.Display, which is why
            // start_scan and save_state map display text back to values.
            DataGridViewComboBoxColumn cb = dgIncoming.Columns[this.col_device_list.Name] as DataGridViewComboBoxColumn;
            cb.DataSource = device_names;
            cb.DataPropertyName = "Value";
            cb.ValueMember = "Value";
            cb.DisplayMember = "Display";
            // The empty first entry lets a row have no device, and load_state treats index 0 as
            // "name not found".
            device_names.Add(new cb_list("", ""));
            ArrayList names = get_device_names();
            try
            {
                // With no registry devices, a single fallback name is offered instead; any error
                // while filling leaves the entries added so far.
                if (names.Count > 0)
                {
                    // The last device name stored in the registry decides def_device when it
                    // matches one of the listed names.
                    object lastDevice = Program.ReadRegistry("CSOFTWARE\\Normevio\\CommTool", "LastDeviceName");
                    for (int i = 0; i < names.Count; i++)
                    {
                        device_names.Add(new cb_list(names[i].ToString(), names[i].ToString()));
                        if ((lastDevice != null) && (lastDevice.ToString() == names[i].ToString()) )
                            def_device = i + 1;
                    }
                }
                else
                    device_names.Add(new cb_list("NormevioFP", "NormevioFP"));
            }
            catch { }
            // The test-mode entry always comes last; _trans replaces its Display with translated
            // text while its Value stays Program.test_mode.
            device_names.Add(new cb_list("***", Program.test_mode));

            // Runs after device_names is filled so the test-mode entry receives its translated
            // display text.
            _trans();
        }

        /// <summary>
        /// Static so any code can log through Program.main_form; with no main form the grid is
        /// skipped but the file line is still written.
        /// </summary>
        public static void add_log(string op, string file, string device, bool systray_msg)
        {
            DateTime tmr = DateTime.Now;
            if (Program.main_form != null)
            {
                DataGridView dataGridView = Program.main_form.dgLog;
                DataGridViewRow newRow = dataGridView.Rows[dataGridView.Rows.Add()];
                newRow.Cells[Program.main_form.col_time.Name].Value = tmr;
                newRow.Cells[Program.main_form.col_operation.Name].Value = op;
                newRow.Cells[Program.main_form.col_file.Name].Value = Path.GetFileName(file);
                // The cell shows only the file name while Tag keeps the full path, which show_cell
                // prefers on double-click or Enter.
                newRow.Cells[Program.main_form.col_file.Name].Tag = file;
                newRow.Cells[Program.main_form.col_device.Name].Value = device;
                if (systray_msg)
                    Program.main_form.notifyIcon1.ShowBalloonTip(Program.systray_timeout, device, op, ToolTipIcon.Error);
                //ограничаване на броя редове и показване на последния запис
                if (dataGridView.Rows.Count > 0)
                {
                    // Drops the oldest rows until at most Program.log_limit remain, e.g. a limit
                    // of 500 and 501 rows removes row 0, then scrolls to and selects the newest
                    // row.
                    while (dataGridView.Rows.Count > Program.log_limit)
                        dataGridView.Rows.RemoveAt(0);
                    dataGridView.FirstDisplayedScrollingRowIndex = dataGridView.Rows.Count - 1;
                    dataGridView.CurrentCell = dataGridView[Program.main_form.col_operation.Name, dataGridView.Rows.Count - 1];
                }
            }

            //записване във външен файл
            if (Program.log_file != null && Program.log_file.Length > 0)
            {
                // Appends one tab-separated line per call to the log file chosen in dgPaths row 0,
                // time in the sortable "s" pattern yyyy-MM-ddTHH:mm:ss; write failures are
                // ignored.
                try
                {
                    using (FileStream fs = new FileStream(Program.log_file,
                                                          FileMode.Append,
                                                          FileAccess.Write,
                                                          FileShare.Write))
                        using (StreamWriter txs = new StreamWriter(fs, System.Text.Encoding.Default))
                        {
                            // Write a line to file
                            txs.WriteLine(string.Format(CultureInfo.InvariantCulture,          
                                                        "{0:s}\t{1}\t{2}\t{3}",
                                                        tmr, op, file, device));
                        }
                }
                catch { }
            }
        }

        /// <summary>
        /// Unchecks the current language item, translates twice, first with the marker language
        /// "_restore" as the existing comment says and then with the clicked item's code, checks
        /// the new item and stores the code in the registry.
        /// </summary>
        void mi_Click(object sender, EventArgs e)
        {
            //оттриване на текущ език
            ToolStripMenuItem mi = (ToolStripMenuItem)helpToolStripDropDownButton.DropDownItems[Program.lang];
            if (mi != null)
                mi.Checked = false;

            //възстановяване на езика по подразбиране
            Program.lang = "_restore";
            _trans();

            //превключване на текущия език
            Program.lang = ((ToolStripMenuItem)sender).Name;
            _trans();

            //запомняне на новия език в регистрите
            mi = (ToolStripMenuItem)helpToolStripDropDownButton.DropDownItems[Program.lang];
            if (mi != null)
                mi.Checked = true;
            Program.WriteRegistry("CSOFTWARE\\Normevio\\FP_Server", "Language", Program.lang, RegistryValueKind.String);
        }

        /// <summary>
        /// Applies Program.lang to the form, the tray menu and both dropdown menus, then to texts
        /// set in code, which the generic translators do not cover.
        /// </summary>
        private void _trans()
        {
            Program.TranslateForm(this);

            Program.TranslateToolStrip(systrayContextMenuStrip);
            Program.TranslateDropDownButton(statusToolStripSplitButton.DropDownItems);
            Program.TranslateDropDownButton(helpToolStripDropDownButton.DropDownItems);

            //езикови настройки за пътища
            for (int n = 0; n < dgPaths.Rows.Count; n++)
                dgPaths[col_title.Name, n].Value = Program.msg(Program.paths[n], Program.lang, Program.paths[n]);

            //езикови настройки за изходите
            openfolderToolStripSplitButton.ToolTipText = Program.msg("in_directory");

            // Refreshes the status button text, since it depends on both the language and the
            // scanning flag.
            show_status();
            foreach (cb_list item in device_names)
                if (item.Value.ToString() == Program.test_mode)
                {
                    item.Display = Program.msg(Program.test_mode, Program.lang, "* Test Mode *");
                    break;
                }
        }

        /// <summary>
        /// Picks the "status_text_1" message while scanning and "status_text_0" otherwise.
        /// </summary>
        private void show_status()
        {
            //езикови настройки за състоянието
            statusToolStripSplitButton.Text = Program.msg(scanning ? "status_text_1" : "status_text_0");            
        }

        /// <summary>
        /// Collects device names from the OPOS FiscalPrinter service key under HKEY_LOCAL_MACHINE,
        /// taking both subkey names and value names and skipping blank ones; a missing key gives an
        /// empty list and an error returns whatever was gathered before it.
        /// </summary>
        private ArrayList get_device_names()
        {
            ArrayList retVal = new ArrayList();
            
            try
            {
                using (RegistryKey dkey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\OLEforRetail\\ServiceOPOS\\FiscalPrinter"))
                {
                    if (dkey != null)
                    {
                        string[] skeys = dkey.GetSubKeyNames();
                        string[] dvals = dkey.GetValueNames();
                        ArrayList all = new ArrayList();
                        all.AddRange(skeys);
                        all.AddRange(dvals);
                        foreach (object key in all)
                            if (key != null && key.ToString().Trim().Length > 0)
                                retVal.Add(key);
                    }
                }
            }
            catch { /* make it quiet*/}
            return retVal;
        }

        private void FormMain_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears only the on-screen log; lines already written to the log file stay.
        /// </summary>
        private void clearlogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dgLog.Rows.Clear();
        }

        /// <summary>
        /// Handles the "..." button column; a click on the placeholder new row first adds a real
        /// row, enabled with the default device, so the chosen folder has a row to land in.
        /// </summary>
        private void dgIncoming_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dgIncoming.Columns[e.ColumnIndex].Name == col_browse.Name)
            {
                int i = e.RowIndex;
                //ако няма нито един ред добавяне на първия по подразбиране
                if (dgIncoming.Rows[e.RowIndex].IsNewRow)
                {
                    i = dgIncoming.Rows.Add();
                    dgIncoming[col_enable.Name, i].Value = true;
                    dgIncoming[col_device_list.Name, i].Value = device_names[def_device].Value;
                }
                // The dialog opens at the row's current directory and writes back only on OK.
                folderBrowserDialog1.SelectedPath = dgIncoming[col_incoming.Name, i].FormattedValue.ToString();
                folderBrowserDialog1.Description = col_incoming.HeaderText;
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    dgIncoming[col_incoming.Name, i].Value = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Row 0 (log file) uses the save-file dialog and rows 1 and 2 (backup folders) the folder
        /// browser; clicks in other rows are ignored.
        /// </summary>
        private void dgPaths_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dgPaths.Columns[e.ColumnIndex].Name == col_path_select.Name)
            {
                int i = e.RowIndex;
                switch (i)
                {
                    case 0:
                     string s = dgPaths[col_path.Name, i].FormattedValue.ToString();
                        // An empty cell keeps the dialog's default file name.
                        if (s.Length > 0)
                            saveFileDialogLog.FileName = s;
                        saveFileDialogLog.Title = dgPaths[col_title.Name, i].FormattedValue.ToString();
                        if (saveFileDialogLog.ShowDialog() == DialogResult.OK)
                            dgPaths[col_path.Name, i].Value = saveFileDialogLog.FileName;
                        break;
                    case 1: //bak_success
                    case 2: // bak_error
                        folderBrowserDialog1.SelectedPath = dgPaths[col_path.Name, i].FormattedValue.ToString();
                        folderBrowserDialog1.Description = dgPaths[col_title.Name, i].FormattedValue.ToString();
                        if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                            dgPaths[col_path.Name, i].Value = folderBrowserDialog1.SelectedPath;
                        break;
                }
            }
        }

        /// <summary>
        /// When typing into the new row creates a row, that row, taken from the current cell's row
        /// index, gets the same defaults as a browse-created row.
        /// </summary>
        private void dgIncoming_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (dgIncoming.CurrentCell != null && dgIncoming.CurrentCell.IsInEditMode)
            {
                dgIncoming[col_enable.Name, dgIncoming.CurrentCellAddress.Y].Value = true;
                dgIncoming[col_device_list.Name, dgIncoming.CurrentCellAddress.Y].Value = device_names[def_device].Value;
            }
        }

        /// <summary>
        /// Does nothing if already scanning. Any failure, including a missing directory, a
        /// directory claimed by another device or no usable rows, calls stop_scan to drop the
        /// watchers made so far, reports the error and opens the settings tab.
        /// </summary>
        private void start_scan()
        {
            if (!scanning)
            {
                // Commits any cell still being edited, so the loop and the copied paths see the
                // typed values.
                dgIncoming.EndEdit();
                dgPaths.EndEdit();

                try
                {
                    //начало
                    for (int n = 0; n < dgIncoming.Rows.Count; n++)
                        if (!dgIncoming.Rows[n].IsNewRow && dgIncoming[col_enable.Name, n].Value != null 
                            && (bool)dgIncoming[col_enable.Name, n].Value 
                            && dgIncoming[col_incoming.Name, n].FormattedValue.ToString().Length > 0)
                        {
                            string dir = dgIncoming[col_incoming.Name, n].FormattedValue.ToString();
                            
                            //проверка за налична директория
                            if (!Directory.Exists(dir))
                                throw new Exception(Program.ErrorText("err_invalid_directory", dir));

                            // една и съща директория не може да се наблюдава за различни устройства
                            string deviceName = dgIncoming[col_device_list.Name, n].FormattedValue.ToString();
                            // FormattedValue is the display text, so it is mapped back to the
                            // stored value; e.g. the test-mode row shows translated text but the
                            // watcher must carry Program.test_mode. Text matching no entry is kept
                            // as is.
                            foreach (cb_list comboItem in device_names)
                            {
                                string itemName = comboItem.Display;
                                if (itemName == deviceName)
                                {
                                    deviceName = comboItem.Value.ToString();
                                    break;
                                }
                            }

                            // Only a different device raises the error; the same directory listed
                            // again with the same device passes.
                            foreach (_FSW fileSW in fs_watchers)
                            {
                                if (fileSW.Path == dir && fileSW.DeviceName != deviceName)
                                    throw new Exception(Program.ErrorText("err_duplicate_directory", dir));
                            }

                            // SynchronizingObject marshals the watcher's events onto this form's
                            // thread so the handler can touch controls; both Changed and Created
                            // go to file_system_event.
                            _FSW fs_watcher = new _FSW();
                            {
                                fs_watcher.Path = dir;
                                fs_watcher.Filter = "*.xml";
                                fs_watcher.DeviceName = deviceName;
                                fs_watcher.SynchronizingObject = this;
                                fs_watcher.Changed += new FileSystemEventHandler(file_system_event);
                                fs_watcher.Created += new FileSystemEventHandler(file_system_event);
                                fs_watcher.EnableRaisingEvents = true;
                                fs_watcher.NotifyFilter = NotifyFilters.Attributes
                                                            | NotifyFilters.Size
                                                            | NotifyFilters.LastWrite;
                                fs_watchers.Add(fs_watcher);
                            }
                        }
                    if (fs_watchers.Count == 0)
                        throw new Exception(Program.msg("err_bad_settings", Program.lang, "err_bad_settings"));
                    statusToolStripSplitButton.Image = FP_Server.Properties.Resources.PlayHS;
                    // Paths are copied into Program only once every row has passed, mapping row 1
                    // to bak_success, row 2 to bak_error and row 0 to log_file.
                    Program.bak_success = dgPaths[col_path.Name, 1].FormattedValue.ToString();
                    Program.bak_error = dgPaths[col_path.Name, 2].FormattedValue.ToString();
                    Program.log_file = dgPaths[col_path.Name, 0].FormattedValue.ToString();
                    scanning = true;
                    timerLostFiles.Enabled = true;
                    show_status();
                    add_log(statusstartToolStripMenuItem.Text, "", "", false);
                    // Leaving the settings tab matters because selecting it again calls stop_scan
                    // through tabMain_SelectedIndexChanged.
                    if (tabMain.SelectedTab.Name == tabPageSettings.Name)
                        tabMain.SelectedTab = tabPageLog;
                }
                catch (Exception excs)
                {
                    stop_scan();
                    Program.err(excs);
                    tabMain.SelectedTab = tabPageSettings;
                }
            }
        }

        /// <summary>
        /// Pauses the rescan timer while one file is processed, then puts back its earlier enabled
        /// state, so a tick does not start on the same files meanwhile.
        /// </summary>
        void file_system_event(object sender, FileSystemEventArgs e)
        {
            if (scanning)
            {
                bool lostFiles = timerLostFiles.Enabled;
                timerLostFiles.Enabled = false;
                try
                {
                    // The file may already be gone by the time the event is handled, so it is
                    // re-checked; errors from processing are swallowed here.
                    if (sender.GetType() == typeof(_FSW) && File.Exists(e.FullPath))
                        process_cmd_file(e.FullPath, ((_FSW)sender).DeviceName);
                }
                catch { }
                timerLostFiles.Enabled = lostFiles;
            }
        }


        /// <summary>
        /// Also runs when not scanning, as from start_scan's error path: the timer, watchers and
        /// printer are still shut down, but the stop line is logged only if scanning was on.
        /// </summary>
        private void stop_scan()
        {
            try
            {
                timerLostFiles.Enabled = false;
                while (fs_watchers.Count > 0)
                {
                    FileSystemWatcher fsw = (FileSystemWatcher)fs_watchers[0];
                    fsw.EnableRaisingEvents = false;
                    fs_watchers.RemoveAt(0);
                }
                if (scanning)
                {
                    statusToolStripSplitButton.Image = FP_Server.Properties.Resources.PauseHS;
                    scanning = false;
                    show_status();
                    add_log(statusstopToolStripMenuItem.Text, "", "", false);
                    Program.err_test = null;
                }
                if (Program.opos_fp != null)
                {
                    Program.opos_fp.Close();
                    // While busy_processing is set the printer is closed but the reference is
                    // kept.
                    if (!busy_processing)
                        Program.opos_fp = null;
                }
            }
            catch (Exception excs)
            {
                Program.err(excs);
            }
        }

        private void statusstartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            start_scan();
        }

        private void statusstopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stop_scan();
        }

        /// <summary>
        /// The status button toggles between stop_scan and start_scan.
        /// </summary>
        private void statusToolStripSplitButton_ButtonClick(object sender, System.EventArgs e)
        {
            if (scanning) stop_scan(); else start_scan();
        }

        /// <summary>
        /// Check marks mirror the scanning flag each time the menu opens.
        /// </summary>
        private void statusToolStripSplitButton_DropDownOpening(object sender, EventArgs e)
        {
            statusstartToolStripMenuItem.Checked = scanning;
            statusstopToolStripMenuItem.Checked = !scanning;
        }

        /// <summary>
        /// Switching to the settings tab stops scanning.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabMain.SelectedTab.Name == tabPageSettings.Name)
                stop_scan();
        }

        /// <summary>
        /// Form-level shortcuts seen first because KeyPreview is on: Ctrl+? opens the help menu,
        /// Ctrl+1 and Ctrl+2 pick the tabs; any other Ctrl key returns before SuppressKeyPress, so
        /// it still reaches the focused control.
        /// </summary>
        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.OemQuestion:
                        helpToolStripDropDownButton.ShowDropDown();
                        break;
                    case Keys.D1:
                        tabMain.SelectedIndex = 0;
                        break;
                    case Keys.D2:
                        tabMain.SelectedIndex = 1;
                        break;
                    default: return;
                }
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Every tick (2000 ms in the designer) rescans each watched directory, top level only, for
        /// files the watcher events did not deliver; skipped entirely while busy_processing.
        /// </summary>
        private void timerLostFiles_Tick(object sender, EventArgs e)
        {
            if (scanning)
            {
                if (busy_processing)
                    return;
                try
                {
                    String[] files;
                    foreach (_FSW fileSW in fs_watchers)
                    {
                        files = Directory.GetFiles(fileSW.Path, fileSW.Filter, System.IO.SearchOption.TopDirectoryOnly);
                        // Re-checks the exact extension derived from the filter: "*.xml" becomes
                        // ".xml", so a match such as "a.xmlbak" that Windows pattern matching can
                        // return is dropped.
                        for (int j = 0; j < files.Length; j++)
                            if (Path.GetExtension(files[j]).ToLower() == fileSW.Filter.Replace("*.", ".").ToLower() && File.Exists(files[j]))
                                process_cmd_file(files[j], fileSW.DeviceName);
                    }
                }
                catch { }
                if (Program.opos_fp != null)
                {
                    // Post-decrement compares the old value, so auto_close_opos = 3 closes the
                    // printer on the fourth tick (about 8 s); the counter keeps falling while
                    // busy_processing blocks the close.
                    if (Program.auto_close_opos-- <= 0  && !busy_processing)
                        try
                        {
                            Program.opos_fp.Close();
                            Program.opos_fp = null;
                        }
                        catch { }
                }
            }
        }

        /// <summary>
        /// Restores settings from Program.save_state_file: data elements with enabled, device_name
        /// and directory attributes, one element per path key, then selected_tab, started,
        /// minimize_on_systray and window_state. The first error silently stops the rest.
        /// </summary>
        private void load_state()
        {
            try
            {
                string stateFile = Program.save_state_file;
                if (File.Exists(stateFile))
                {
                    System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                    // No resolver, so the document is loaded without fetching any external
                    // resources.
                    xdoc.XmlResolver = null;
                    xdoc.Load(stateFile);
                    System.Xml.XmlNode root = xdoc.SelectSingleNode("/root");

                    //presetting grids
                    System.Xml.XmlNodeList xnodes = root.SelectNodes("data");
                    // Existing rows are replaced only when the file has at least one data element.
                    if (xnodes.Count > 0)
                    {
                        dgIncoming.Rows.Clear();
                        foreach (System.Xml.XmlNode node in xnodes)
                        {
                            System.Xml.XmlAttribute enbld = node.Attributes["enabled"];
                            System.Xml.XmlAttribute dev_name = node.Attributes["device_name"];
                            System.Xml.XmlAttribute dir = node.Attributes["directory"];
                            //opening
                            DataGridViewRow row = dgIncoming.Rows[dgIncoming.Rows.Add()];
                            if (enbld != null)
                                row.Cells[col_enable.Name].Value = (enbld.InnerText == "1");
                            if (dir != null)
                                row.Cells[col_incoming.Name].Value = dir.InnerText;
                            if (dev_name != null && dev_name.InnerText.Length > 0)
                            {
                                // A name not in device_names (index still 0) is appended, so the
                                // bound combo cell can hold a device that is not installed now.
                                int index = 0;
                                for (int i = 0; i < device_names.Count; i++)
                                    if (device_names[i].Value.ToString() == dev_name.InnerText)
                                    {
                                        index = i;
                                        break;
                                    }
                                if (index == 0)
                                {
                                    index = device_names.Count;
                                    device_names.Add(new cb_list(dev_name.InnerText, dev_name.InnerText));
                                }
                                row.Cells[col_device_list.Name].Value = dev_name.InnerText;
                            }
                        }
                    }

                    //settiing paths
                    for (int i = 0; i < Program.paths.Length; i++)
                    {
                        System.Xml.XmlNode dir1 = root.SelectSingleNode(Program.paths[i]);
                        if (dir1 != null)
                            dgPaths[col_path.Name, i].Value = dir1.InnerText;
                    }

                    //selecting tab
                    System.Xml.XmlNode singleNode = root.SelectSingleNode("selected_tab");
                    int j;
                    // The tab is restored only if the stored number parses and is below the tab
                    // count.
                    if (singleNode != null && int.TryParse(singleNode.InnerText, out j) && j < tabMain.TabPages.Count)
                        tabMain.SelectedIndex = j;

                    //starting scanning
                    singleNode = root.SelectSingleNode("started");
                    // Scanning restarts only after rows and paths are loaded, because start_scan
                    // reads both.
                    if (singleNode != null && singleNode.InnerText == "1")
                        start_scan();

                    singleNode = root.SelectSingleNode("minimize_on_systray");
                    if (singleNode != null)
                        systrayToolStripMenuItem.Checked = (singleNode.InnerText == "1");

                    //set window state
                    singleNode = root.SelectSingleNode("window_state");
                    // Ignored in systray mode; parsing ignores case, so "maximized" works, while
                    // an unknown name throws and ends the load.
                    if (singleNode != null && !Program.run_systray)
                        WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), singleNode.InnerText, true);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Writes one &lt;name&gt;value&lt;/name&gt; element.
        /// </summary>
        private void xml_element(XmlTextWriter wr, string name, string value)
        {
            wr.WriteStartElement(name);
            wr.WriteString(value);
            wr.WriteEndElement();
        }

        /// <summary>
        /// Writes the XML that load_state reads, UTF-8 and indented, creating the folder first;
        /// failures are ignored, so an error leaves the state file unwritten or incomplete.
        /// </summary>
        private void save_state()
        {
            try
            {
                //подготовка
                string stateFile = Program.save_state_file;
                string lpath = System.IO.Path.GetDirectoryName(stateFile);
                if (!System.IO.Directory.Exists(lpath))
                    System.IO.Directory.CreateDirectory(lpath);

                using (XmlTextWriter wr = new XmlTextWriter(stateFile, Encoding.UTF8))
                {
                    wr.Formatting = Formatting.Indented;
                    wr.WriteStartDocument(true);
                    wr.WriteStartElement("root");

                    for (int n = 0; n < Program.paths.Length; n++)
                        xml_element(wr, Program.paths[n], dgPaths[col_path.Name, n].FormattedValue.ToString());

                    //save this source
                    for (int n = 0; n < dgIncoming.Rows.Count; n++)
                    {
                        DataGridViewRow row = dgIncoming.Rows[n];
                        if (!row.IsNewRow)
                        {
                            wr.WriteStartElement("data");
                            wr.WriteAttributeString("directory", row.Cells[col_incoming.Name].FormattedValue.ToString());
                            string deviceName = row.Cells[col_device_list.Name].FormattedValue.ToString();

                            // Stored by value, not display text, so a translated test-mode label
                            // is saved as Program.test_mode.
                            foreach (cb_list comboItem in device_names)
                            {
                                string itemName = comboItem.Display;
                                if (itemName == deviceName)
                                {
                                    deviceName = comboItem.Value.ToString();
                                    break;
                                }
                            }
                            // A row without a device gets no device_name attribute, and load_state
                            // then leaves its cell empty.
                            if (deviceName.Length > 0)
                                wr.WriteAttributeString("device_name", deviceName);
                            // A null or unchecked enable cell is saved as "0".
                            wr.WriteAttributeString("enabled", row.Cells[col_enable.Name].Value == null || (bool)row.Cells[col_enable.Name].Value == false ? "0" : "1");
                            wr.WriteEndElement();
                        }
                    }
                    xml_element(wr, "started", scanning ? "1" : "0");

                    xml_element(wr, "selected_tab", tabMain.SelectedIndex.ToString());
                    xml_element(wr, "window_state", WindowState.ToString());
                    xml_element(wr, "minimize_on_systray", systrayToolStripMenuItem.Checked ? "1" : "0");

                    wr.WriteEndElement();
                    wr.WriteEndDocument();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Saving before stopping keeps "started" equal to the scanning state at close; stop_scan
        /// first would always save "0".
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            save_state();
            stop_scan();
        }

        private void dgLog_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            show_cell(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// Prefers the cell's Tag (the full file path) and then its raw Value over the formatted
        /// text, breaks the text after each "): " so "x (1): detail" shows on two paragraphs, and
        /// shows nothing for an empty cell.
        /// </summary>
        private void show_cell(int col, int row)
        {
            if (col >= 0 && row >= 0)
            {
                string s = dgLog[col, row].FormattedValue.ToString();
                if (dgLog[col, row].Tag != null)
                    s = dgLog[col, row].Tag.ToString();
                else if (dgLog[col, row].Value != null)
                    s = dgLog[col, row].Value.ToString();
                s = s.Replace("): ", "):\r\n\r\n");
                if (s.Length > 0)
                    MessageBox.Show(s, dgLog.Columns[col].HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void dgLog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                show_cell(dgLog.CurrentCellAddress.X, dgLog.CurrentCellAddress.Y);
                // Suppressing the key stops the grid from also moving to the next row.
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Goes to the tray only when minimized, the tray option is checked and scanning is on;
        /// otherwise minimizing stays ordinary.
        /// </summary>
        private void show_systray()
        {
            if (WindowState == FormWindowState.Minimized && systrayToolStripMenuItem.Checked && scanning)
            {
                notifyIcon1.Visible = true;
                Hide();
            }
        }

        private void FormMain_Resize(object sender, EventArgs e)
        {
            show_systray();
        }

        private void systrayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            systrayToolStripMenuItem.Checked = !systrayToolStripMenuItem.Checked;
        }

        public void restore_window()
        {
            // Acts when the window was hidden to the tray or is minimized, and hides the tray icon
            // again.
            if (!Visible || WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = FormWindowState.Normal;
                notifyIcon1.Visible = false;
            }
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            restore_window();
        }

        private void menurestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            restore_window();
        }

        private void menuexitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            load_state();
            if (Program.run_systray)
                start_scan();
            show_systray();
        }

        /// <summary>
        /// Заради свързаните процеси в mutex
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            //Multiple instances detection
            if (m.Msg == Program._UM_RESTORE_WINDOW)
            {
                // Brings back a window hidden in the tray and raises it; returning skips base
                // handling for this message.
                restore_window();
                Activate();
                BringToFront();
                return; //ignore other messages - !!
            }
            base.WndProc(ref m);
        }

        private void statusstartToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            start_scan();
        }

        private void statusstopToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            stop_scan();
            // After stopping, the window is shown again, since show_systray keeps it in the tray
            // only while scanning.
            restore_window();
        }

        private void systrayContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            statusstartToolStripMenuItem1.Checked = scanning;
            statusstopToolStripMenuItem1.Checked = !scanning;
        }

        /// <summary>
        /// Rebuilds the list each time: incoming directories of all rows, enabled or not, then, if
        /// any backup path is set, a separator and the success and error folders; only existing
        /// directories become items.
        /// </summary>
        private void openfolderToolStripSplitButton_DropDownOpening(object sender, EventArgs e)
        {
            ArrayList drop_down = new ArrayList();

            openfolderToolStripSplitButton.DropDownItems.Clear();
            foreach (DataGridViewRow row in dgIncoming.Rows)
                if (!row.IsNewRow)
                    drop_down.Add(row.Cells[col_incoming.Name].FormattedValue);
            string s = dgPaths[col_path.Name, 1].FormattedValue.ToString();
            string f = dgPaths[col_path.Name, 2].FormattedValue.ToString();
            if (s.Length+f.Length > 0)
            {
                drop_down.Add(null);
                if (s.Length > 0)
                    drop_down.Add(s);
                if (f.Length > 0)
                    drop_down.Add(f);
            }
            foreach (object name in drop_down)
            {
                if (name == null)
                    openfolderToolStripSplitButton.DropDownItems.Add(new ToolStripSeparator());
                else
                {
                    string dir = name.ToString();
                    if (dir.Length > 0 && Directory.Exists(dir))
                    {
                        ToolStripMenuItem tsi = new ToolStripMenuItem();
                        // The item's Name holds the directory that mid_Click opens.
                        tsi.Name = dir;
                        tsi.Text = dir;
                        tsi.Click += new EventHandler(mid_Click);
                        openfolderToolStripSplitButton.DropDownItems.Add(tsi);
                    }
                }
            }
        }

        /// <summary>
        /// Any failure opening the folder is ignored.
        /// </summary>
        void mid_Click(object sender, EventArgs e)
        {
            try
            {
                open_dir(((ToolStripMenuItem)sender).Name);
            }
            catch { }
        }

        /// <summary>
        /// Shell execution of a directory path opens it in the file browser.
        /// </summary>
        private void open_dir(string path)
        {
            ProcessStartInfo si = new ProcessStartInfo(path);
            si.UseShellExecute = true;
            si.WindowStyle = ProcessWindowStyle.Normal;
            Process.Start(si);
        }

        /// <summary>
        /// Opens a window for every enabled row whose directory exists.
        /// </summary>
        private void openfolderToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                dgIncoming.EndEdit(); //Coordhinates of current cell are wrong

                foreach (DataGridViewRow row in dgIncoming.Rows)
                    if (!row.IsNewRow && row.Cells[col_enable.Name].Value != null && (bool)row.Cells[col_enable.Name].Value)
                    {
                        string dir = row.Cells[col_incoming.Name].FormattedValue.ToString();
                        if (dir.Length > 0 && Directory.Exists(dir))
                            open_dir(dir);
                    }

            }
            catch { }
        }

        /// <summary>
        /// Double-clicking a row title opens its path: row 0 only if the log file exists, other
        /// rows only if the directory exists.
        /// </summary>
        private void dgPaths_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && dgPaths.Columns[e.ColumnIndex].Name == col_title.Name)
            {
                string fn = dgPaths[col_path.Name, e.RowIndex].FormattedValue.ToString();
                if (fn.Length > 0 && ((e.RowIndex == 0 && File.Exists(fn)) || ((e.RowIndex != 0 && Directory.Exists(fn)))))
                {
                    ProcessStartInfo si = new ProcessStartInfo(fn);
                    Process.Start(si);
                }
            }
        }

        /// <summary>
        /// Opens the help page for the current language through the shell.
        /// </summary>
        private void helpcontentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string url = string.Format("http://www.fpserver.example/opos/fp_server?lang={0}", Program.lang);
            Process.Start(url);
        }
    }
}
