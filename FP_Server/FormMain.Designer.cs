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
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.statusstartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusstopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fillToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.openfolderToolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.helpToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.clearlogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.helpcontentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPageLog = new System.Windows.Forms.TabPage();
            this.dgLog = new _DGV();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgIncoming = new _DGV();
            this.col_enable = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.col_device_list = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.col_incoming = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_browse = new System.Windows.Forms.DataGridViewButtonColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.dgPaths = new _DGV();
            this.col_title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_path = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_path_select = new System.Windows.Forms.DataGridViewButtonColumn();
            this.imageListTabs = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialogLog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.timerLostFiles = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.systrayContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menurestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.statusstartToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusstopToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuexitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.col_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_operation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_file = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_device = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabPageLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgLog)).BeginInit();
            this.tabPageSettings.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgIncoming)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPaths)).BeginInit();
            this.systrayContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusToolStripSplitButton,
            this.fillToolStripStatusLabel,
            this.openfolderToolStripSplitButton,
            this.helpToolStripDropDownButton});
            this.statusStrip1.Location = new System.Drawing.Point(0, 494);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(692, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusToolStripSplitButton
            // 
            this.statusToolStripSplitButton.AutoToolTip = false;
            this.statusToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusstartToolStripMenuItem,
            this.statusstopToolStripMenuItem});
            this.statusToolStripSplitButton.Image = global::FP_Server.Properties.Resources.PauseHS;
            this.statusToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.statusToolStripSplitButton.Name = "statusToolStripSplitButton";
            this.statusToolStripSplitButton.Size = new System.Drawing.Size(95, 20);
            this.statusToolStripSplitButton.Text = "status_text";
            this.statusToolStripSplitButton.ToolTipText = "F7 / F8";
            this.statusToolStripSplitButton.ButtonClick += new System.EventHandler(this.statusToolStripSplitButton_ButtonClick);
            this.statusToolStripSplitButton.DropDownOpening += new System.EventHandler(this.statusToolStripSplitButton_DropDownOpening);
            // 
            // statusstartToolStripMenuItem
            // 
            this.statusstartToolStripMenuItem.Name = "statusstartToolStripMenuItem";
            this.statusstartToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.statusstartToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.statusstartToolStripMenuItem.Text = "status_start";
            this.statusstartToolStripMenuItem.Click += new System.EventHandler(this.statusstartToolStripMenuItem_Click);
            // 
            // statusstopToolStripMenuItem
            // 
            this.statusstopToolStripMenuItem.Name = "statusstopToolStripMenuItem";
            this.statusstopToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.statusstopToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.statusstopToolStripMenuItem.Text = "status_stop";
            this.statusstopToolStripMenuItem.Click += new System.EventHandler(this.statusstopToolStripMenuItem_Click);
            // 
            // fillToolStripStatusLabel
            // 
            this.fillToolStripStatusLabel.Name = "fillToolStripStatusLabel";
            this.fillToolStripStatusLabel.Size = new System.Drawing.Size(521, 17);
            this.fillToolStripStatusLabel.Spring = true;
            // 
            // openfolderToolStripSplitButton
            // 
            this.openfolderToolStripSplitButton.AutoToolTip = false;
            this.openfolderToolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openfolderToolStripSplitButton.Image = global::FP_Server.Properties.Resources.openfolderHS;
            this.openfolderToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openfolderToolStripSplitButton.Name = "openfolderToolStripSplitButton";
            this.openfolderToolStripSplitButton.Size = new System.Drawing.Size(32, 20);
            this.openfolderToolStripSplitButton.Text = "Incoming";
            this.openfolderToolStripSplitButton.ButtonClick += new System.EventHandler(this.openfolderToolStripSplitButton_ButtonClick);
            this.openfolderToolStripSplitButton.DropDownOpening += new System.EventHandler(this.openfolderToolStripSplitButton_DropDownOpening);
            // 
            // helpToolStripDropDownButton
            // 
            this.helpToolStripDropDownButton.AutoToolTip = false;
            this.helpToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.clearlogToolStripMenuItem,
            this.systrayToolStripMenuItem,
            this.toolStripSeparator1,
            this.helpcontentsToolStripMenuItem});
            this.helpToolStripDropDownButton.Image = global::FP_Server.Properties.Resources.Help;
            this.helpToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripDropDownButton.Name = "helpToolStripDropDownButton";
            this.helpToolStripDropDownButton.Size = new System.Drawing.Size(29, 20);
            this.helpToolStripDropDownButton.Text = "status_help";
            this.helpToolStripDropDownButton.ToolTipText = "Ctrl-?";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(170, 6);
            // 
            // clearlogToolStripMenuItem
            // 
            this.clearlogToolStripMenuItem.Name = "clearlogToolStripMenuItem";
            this.clearlogToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.clearlogToolStripMenuItem.Text = "clear_log";
            this.clearlogToolStripMenuItem.Click += new System.EventHandler(this.clearlogToolStripMenuItem_Click);
            // 
            // systrayToolStripMenuItem
            // 
            this.systrayToolStripMenuItem.Checked = true;
            this.systrayToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.systrayToolStripMenuItem.Name = "systrayToolStripMenuItem";
            this.systrayToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.systrayToolStripMenuItem.Text = "minimize_on_systray";
            this.systrayToolStripMenuItem.Click += new System.EventHandler(this.systrayToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(170, 6);
            // 
            // helpcontentsToolStripMenuItem
            // 
            this.helpcontentsToolStripMenuItem.Name = "helpcontentsToolStripMenuItem";
            this.helpcontentsToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.helpcontentsToolStripMenuItem.Text = "help_contents";
            this.helpcontentsToolStripMenuItem.Click += new System.EventHandler(this.helpcontentsToolStripMenuItem_Click);
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.Add(this.tabPageLog);
            this.tabMain.Controls.Add(this.tabPageSettings);
            this.tabMain.ImageList = this.imageListTabs;
            this.tabMain.Location = new System.Drawing.Point(4, 4);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.ShowToolTips = true;
            this.tabMain.Size = new System.Drawing.Size(686, 486);
            this.tabMain.TabIndex = 1;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabPageLog
            // 
            this.tabPageLog.Controls.Add(this.dgLog);
            this.tabPageLog.Location = new System.Drawing.Point(4, 23);
            this.tabPageLog.Name = "tabPageLog";
            this.tabPageLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageLog.Size = new System.Drawing.Size(678, 459);
            this.tabPageLog.TabIndex = 0;
            this.tabPageLog.Text = "tab_log";
            this.tabPageLog.ToolTipText = "Ctrl-1";
            this.tabPageLog.UseVisualStyleBackColor = true;
            // 
            // dgLog
            // 
            this.dgLog.AllowUserToAddRows = false;
            this.dgLog.AllowUserToOrderColumns = true;
            this.dgLog.AllowUserToResizeRows = false;
            this.dgLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgLog.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_time,
            this.col_operation,
            this.col_file,
            this.col_device});
            this.dgLog.Location = new System.Drawing.Point(0, 0);
            this.dgLog.Name = "dgLog";
            this.dgLog.ReadOnly = true;
            this.dgLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgLog.Size = new System.Drawing.Size(678, 459);
            this.dgLog.TabIndex = 0;
            this.dgLog.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgLog_CellDoubleClick);
            this.dgLog.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgLog_KeyDown);
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.splitContainer1);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 23);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Size = new System.Drawing.Size(678, 459);
            this.tabPageSettings.TabIndex = 1;
            this.tabPageSettings.Text = "tab_settings";
            this.tabPageSettings.ToolTipText = "Ctrl-2";
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgIncoming);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgPaths);
            this.splitContainer1.Size = new System.Drawing.Size(678, 459);
            this.splitContainer1.SplitterDistance = 339;
            this.splitContainer1.TabIndex = 0;
            // 
            // dgIncoming
            // 
            this.dgIncoming.AllowUserToOrderColumns = true;
            this.dgIncoming.AllowUserToResizeRows = false;
            this.dgIncoming.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgIncoming.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgIncoming.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgIncoming.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_enable,
            this.col_device_list,
            this.col_incoming,
            this.col_browse});
            this.dgIncoming.Location = new System.Drawing.Point(0, 19);
            this.dgIncoming.Name = "dgIncoming";
            this.dgIncoming.Size = new System.Drawing.Size(678, 317);
            this.dgIncoming.TabIndex = 1;
            this.dgIncoming.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgIncoming_RowsAdded);
            this.dgIncoming.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgIncoming_CellClick);
            // 
            // col_enable
            // 
            this.col_enable.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.col_enable.HeaderText = "in_enable";
            this.col_enable.Name = "col_enable";
            this.col_enable.Width = 59;
            // 
            // col_device_list
            // 
            this.col_device_list.HeaderText = "in_device";
            this.col_device_list.MaxDropDownItems = 20;
            this.col_device_list.MinimumWidth = 50;
            this.col_device_list.Name = "col_device_list";
            this.col_device_list.Width = 120;
            // 
            // col_incoming
            // 
            this.col_incoming.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_incoming.HeaderText = "in_directory";
            this.col_incoming.Name = "col_incoming";
            // 
            // col_browse
            // 
            this.col_browse.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.col_browse.HeaderText = "";
            this.col_browse.MinimumWidth = 30;
            this.col_browse.Name = "col_browse";
            this.col_browse.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.col_browse.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.col_browse.Text = "...";
            this.col_browse.UseColumnTextForButtonValue = true;
            this.col_browse.Width = 30;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "list_incoming";
            // 
            // dgPaths
            // 
            this.dgPaths.AllowUserToAddRows = false;
            this.dgPaths.AllowUserToDeleteRows = false;
            this.dgPaths.AllowUserToResizeRows = false;
            this.dgPaths.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgPaths.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgPaths.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgPaths.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dgPaths.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPaths.ColumnHeadersVisible = false;
            this.dgPaths.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_title,
            this.col_path,
            this.col_path_select});
            this.dgPaths.Location = new System.Drawing.Point(0, 0);
            this.dgPaths.Name = "dgPaths";
            this.dgPaths.RowHeadersVisible = false;
            this.dgPaths.Size = new System.Drawing.Size(678, 116);
            this.dgPaths.TabIndex = 0;
            this.dgPaths.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPaths_CellDoubleClick);
            this.dgPaths.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPaths_CellClick);
            // 
            // col_title
            // 
            this.col_title.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.col_title.HeaderText = "path_param";
            this.col_title.MinimumWidth = 60;
            this.col_title.Name = "col_title";
            this.col_title.ReadOnly = true;
            this.col_title.Width = 60;
            // 
            // col_path
            // 
            this.col_path.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_path.HeaderText = "path_value";
            this.col_path.Name = "col_path";
            this.col_path.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_path_select
            // 
            this.col_path_select.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.col_path_select.HeaderText = "";
            this.col_path_select.Name = "col_path_select";
            this.col_path_select.Text = "...";
            this.col_path_select.UseColumnTextForButtonValue = true;
            this.col_path_select.Width = 5;
            // 
            // imageListTabs
            // 
            this.imageListTabs.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListTabs.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTabs.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // saveFileDialogLog
            // 
            this.saveFileDialogLog.DefaultExt = "log";
            this.saveFileDialogLog.FileName = "fp_server.log";
            this.saveFileDialogLog.Filter = "Log Files|*.log|All Files|*.*";
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // timerLostFiles
            // 
            this.timerLostFiles.Interval = 2000;
            this.timerLostFiles.Tick += new System.EventHandler(this.timerLostFiles_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            this.notifyIcon1.ContextMenuStrip = this.systrayContextMenuStrip;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Normevio FP Server";
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // systrayContextMenuStrip
            // 
            this.systrayContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menurestoreToolStripMenuItem,
            this.toolStripSeparator3,
            this.statusstartToolStripMenuItem1,
            this.statusstopToolStripMenuItem1,
            this.toolStripSeparator4,
            this.menuexitToolStripMenuItem});
            this.systrayContextMenuStrip.Name = "systrayContextMenuStrip";
            this.systrayContextMenuStrip.Size = new System.Drawing.Size(156, 104);
            this.systrayContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.systrayContextMenuStrip_Opening);
            // 
            // menurestoreToolStripMenuItem
            // 
            this.menurestoreToolStripMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.menurestoreToolStripMenuItem.Name = "menurestoreToolStripMenuItem";
            this.menurestoreToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.menurestoreToolStripMenuItem.Text = "menu_restore";
            this.menurestoreToolStripMenuItem.Click += new System.EventHandler(this.menurestoreToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(152, 6);
            // 
            // statusstartToolStripMenuItem1
            // 
            this.statusstartToolStripMenuItem1.Name = "statusstartToolStripMenuItem1";
            this.statusstartToolStripMenuItem1.Size = new System.Drawing.Size(155, 22);
            this.statusstartToolStripMenuItem1.Text = "status_start";
            this.statusstartToolStripMenuItem1.Click += new System.EventHandler(this.statusstartToolStripMenuItem1_Click);
            // 
            // statusstopToolStripMenuItem1
            // 
            this.statusstopToolStripMenuItem1.Name = "statusstopToolStripMenuItem1";
            this.statusstopToolStripMenuItem1.Size = new System.Drawing.Size(155, 22);
            this.statusstopToolStripMenuItem1.Text = "status_stop";
            this.statusstopToolStripMenuItem1.Click += new System.EventHandler(this.statusstopToolStripMenuItem1_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(152, 6);
            // 
            // menuexitToolStripMenuItem
            // 
            this.menuexitToolStripMenuItem.Name = "menuexitToolStripMenuItem";
            this.menuexitToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.menuexitToolStripMenuItem.Text = "menu_exit";
            this.menuexitToolStripMenuItem.Click += new System.EventHandler(this.menuexitToolStripMenuItem_Click);
            // 
            // col_time
            // 
            this.col_time.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Format = "T";
            dataGridViewCellStyle3.NullValue = null;
            this.col_time.DefaultCellStyle = dataGridViewCellStyle3;
            this.col_time.FillWeight = 60F;
            this.col_time.HeaderText = "log_time";
            this.col_time.Name = "col_time";
            this.col_time.ReadOnly = true;
            // 
            // col_operation
            // 
            this.col_operation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.col_operation.DefaultCellStyle = dataGridViewCellStyle4;
            this.col_operation.FillWeight = 300F;
            this.col_operation.HeaderText = "log_operation";
            this.col_operation.Name = "col_operation";
            this.col_operation.ReadOnly = true;
            // 
            // col_file
            // 
            this.col_file.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_file.FillWeight = 110F;
            this.col_file.HeaderText = "log_file";
            this.col_file.Name = "col_file";
            this.col_file.ReadOnly = true;
            // 
            // col_device
            // 
            this.col_device.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_device.FillWeight = 92.7242F;
            this.col_device.HeaderText = "log_device";
            this.col_device.Name = "col_device";
            this.col_device.ReadOnly = true;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 516);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Normevio FP Server";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabPageLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgLog)).EndInit();
            this.tabPageSettings.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgIncoming)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPaths)).EndInit();
            this.systrayContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabPageLog;
        private System.Windows.Forms.TabPage tabPageSettings;
        private System.Windows.Forms.ToolStripSplitButton statusToolStripSplitButton;
        private System.Windows.Forms.ToolStripStatusLabel fillToolStripStatusLabel;
        private System.Windows.Forms.ToolStripDropDownButton helpToolStripDropDownButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ImageList imageListTabs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem clearlogToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem helpcontentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusstartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusstopToolStripMenuItem;
        private _DGV dgLog;
        private System.Windows.Forms.SaveFileDialog saveFileDialogLog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private _DGV dgIncoming;
        private _DGV dgPaths;
        private System.Windows.Forms.DataGridViewCheckBoxColumn col_enable;
        private System.Windows.Forms.DataGridViewComboBoxColumn col_device_list;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_incoming;
        private System.Windows.Forms.DataGridViewButtonColumn col_browse;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_title;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_path;
        private System.Windows.Forms.DataGridViewButtonColumn col_path_select;
        private System.Windows.Forms.Timer timerLostFiles;
        private System.Windows.Forms.ToolStripMenuItem systrayToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip systrayContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem menurestoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuexitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusstartToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem statusstopToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSplitButton openfolderToolStripSplitButton;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_operation;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_file;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_device;

        public static string err_device;

        public static bool is_test(Exception ex, string file, System.IO.Stream fs)
        {
            if (ex.Message == Program.test_mode && ex.InnerException != null)
            {
                if (err_device == Program.test_mode)
                    err_device = Program.msg(err_device);
                error_in_file = true;
                cb_list sel;
                if (Program.err_test != null)
                    sel = Program.err_test;
                else
                {
                    using (FormTest ftest = new FormTest())
                    {
                        fs.Seek(0, System.IO.SeekOrigin.Begin);
                        System.Xml.XmlDocument xsource = new System.Xml.XmlDocument();
                        xsource.XmlResolver = null;
                        xsource.Load(fs);
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        System.Xml.XmlWriterSettings xs = new System.Xml.XmlWriterSettings();
                        xs.Indent = true;
                        xs.Encoding = System.Text.Encoding.UTF8;
                        using (System.Xml.XmlWriter xw = System.Xml.XmlWriter.Create(sb, xs))
                            xsource.WriteTo(xw);
                        ftest.textBoxXML.Text = sb.ToString();
                        ftest.fileToolStripStatusLabel.Text = file;
                        ftest.fileToolStripStatusLabel.ToolTipText = file;
                        ftest.ShowDialog();
                        if (ftest.DialogResult == DialogResult.Cancel)
                            sel = (cb_list)ftest.comboBoxErr.Items[0];
                        else
                        {
                            sel = (cb_list)ftest.comboBoxErr.SelectedItem;
                            if (ftest.repeat_always)
                                Program.err_test = sel;
                        }
                    }
                }
                // sel.Value = OPOS_SUCCESS(return code) or ERR
                if ((int)sel.Value != 0)
                    create_res_file(file, (int)sel.Value, sel.Display, FormMain.opos_err_text(sel.Display, "TEST"));
                else
                {
                    add_log(ex.InnerException.Message, file, err_device, false);
                    create_res_file(file);
                }
                return true;
            }
            return false;
        }


        private static System.Collections.Hashtable hashOut = new System.Collections.Hashtable();
        private static System.Collections.ArrayList resData = new System.Collections.ArrayList();
        private static System.Collections.ArrayList resObj = new System.Collections.ArrayList();

        private void process_cmd_file(string file, string def_device)
        {
            if (busy_processing)
                return;
            busy_processing = true;
            err_device = "";

            try
            {
                if (!File.Exists(file))
                    return;

                using (System.IO.FileStream text = new System.IO.FileStream(file,
                                                                             FileMode.Open,
                                                                             FileAccess.ReadWrite,
                                                                             FileShare.Read))
                {
                    while (true)
                    {
                        try
                        {
                            error_in_file = true;
                            text.Seek(0, System.IO.SeekOrigin.Begin);
                            try
                            {
                                exec_cmd(text, file, def_device);
                            }
                            catch (Exception exx)
                            {
                                //We don't want to see tipical PRINT.XML locked problem in Test Mode
                                if (!is_test(exx, file, text))
                                    throw new Exception(exx.Message);
                            }
                            break;
                        }
                        catch (Exception excs)
                        {
                            if (error_in_file)
                            {
                                add_log(Program.ErrorText("err_file", excs.Message), file, err_device, true);
                                //при обработка на файла/data не се очаква допълнителна реакция от потребителя, още повече при сервизен режим!
                                text.Close();
                                bak_cmd_file(file, false);
                            }
                            else
                            {
                                restore_window();
                                BringToFront();
                                Activate();
                                Application.DoEvents();
                                if (Program.opos_fp != null && Program.opos_fp.State == (int)OPOS_Constants.OPOS_S_CLOSED) /*произволно разкачване на OPOS*/
                                {
                                    Program.opos_fp = null; //Staying opos_fp set cause the error message to repeat every 2s
                                    Program.err(excs, this, MessageBoxButtons.OK);
                                    stop_scan();
                                }
                                else
                                    if (Program.err(excs, this, MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                                    {
                                        Application.DoEvents();
                                        continue;
                                    }
                                    else
                                        stop_scan();
                            }
                            return;
                        }
                    }
                    try
                    {
                        text.Close();
                        bak_cmd_file(file, true);
                    }
                    catch (Exception excs)
                    {
                        add_log(Program.ErrorText("err_file", excs.Message), file, "", true);
                    }
                    return;
                }
            }
            catch (Exception) { } //дискова грешка
            finally
            {
                error_in_file = false;
                busy_processing = false;
            }
        }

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
            string fnn = fn_opos.Length > 0 ? string.Format(" ({0})", fn_opos) : "";
            return string.Format("{0}{1}{3}{2}",
                                  err_opos, fnn,
                                  retVal, retVal.Length > 0 ? ": " : "");
        }

        private static void create_res_file(string file, string err_text)
        {
            create_res_file(file, (int)OPOS_Constants.OPOS_E_FAILURE, "OPOS_E_FAILURE", err_text);
        }
        private static void create_res_file(string file)
        {
            string err_opos = "OPOS_SUCCESS";
            create_res_file(file, (int)OPOS_Constants.OPOS_SUCCESS, err_opos, opos_err_text(err_opos, ""));
        }
        private static void create_res_file(string file, int err_code, string err_opos, string err_text)
        {
            string fn = Path.Combine(Path.GetDirectoryName(file), string.Format("{0}.{1}", Path.GetFileNameWithoutExtension(file), Program.res_file_ext));
            try
            {
                //подготовка
                string tfn = fn + ".tmp";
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

                    if (hashOut.Count > 0)
                    {
                        wr.WriteStartElement("Output");
                        foreach (string key in hashOut.Keys)
                            wr.WriteAttributeString(key, hashOut[key].ToString());
                        wr.WriteEndElement();
                    }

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
                err_text = string.Format("Cannot create result file: {0}", excs.Message);
                if (err_code == (int)OPOS_Constants.OPOS_SUCCESS)
                    err_code = (int)OPOS_Constants.OPOS_E_FAILURE;
            }
            Program.exit_code = err_code;
            if (err_code != (int)OPOS_Constants.OPOS_SUCCESS)
            {
                if (err_code == (int)OPOS_Constants.OPOS_E_DISABLED)
                    error_in_file = false;
                throw new Exception(err_text);
            }
        }

        private static string _atr(System.Xml.XmlNode node, string attrib)
        {
            string retVal = "";
            if (node.Attributes[attrib] != null)
                retVal = node.Attributes[attrib].InnerText;
            return retVal;
        }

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
                _err(fp.Open(dev_name), "Open", fp, file);
                Program.open_device_name = dev_name;
                Program.current_operator = "";
                int i = 9;
                string country = "Country";
                if (fp.DirectIO(9, ref i, ref country) ==
                                                               (int)OPOS_Constants.OPOS_SUCCESS)
                    Program.country = country.ToUpper();
            }
            if (!fp.Claimed)
                _err(fp.ClaimDevice(2000), "ClaimDevice", fp, file);
            fp.DeviceEnabled = true;
            if (oper.Length > 0 && oper != Program.current_operator && Program.allow_direct_io)
            {
                direct_io_service(DIO_CMD_SET_OPERATOR, oper, file);
                Program.current_operator = oper;
            }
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
            string value = null;
            int cur_value = 0;
            System.Xml.XmlDocument req = new System.Xml.XmlDocument();
            req.XmlResolver = null;
            req.Load(_text);
            System.Xml.XmlNode root;
            root = req.SelectSingleNode("/NormevioFpServer");
            if (root == null || _atr(root, "Command").Length == 0)
                create_res_file(file, Program.msg("err_bad_xml", Program.lang, "Invalid command file."));
            else
            {
                //общото за всички команди
                hashOut.Clear();
                resData.Clear();
                resObj.Clear();
                string type = _atr(root, "Type");
                int nCont = 0;
                string snCont = _atr(root, "Continue");
                if (snCont.Length > 0)
                    int.TryParse(snCont, out nCont);
                string cmd = _atr(root, "Command").ToLower();
                switch (cmd)
                {
                    case "receipt":
                    case "refund":
                    case "cashin":
                    case "cashout":
                        //общи за Receipt/Refund/CashIn/CashOut
                        string refundRcpt = _atr(root, "RefundReceipt");
                        int receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_SALES;
                        switch (cmd)
                        {
                            case "refund": receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_REFUND; break;
                            case "receipt": if (refundRcpt.Length > 0) receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_REFUND; break;
                            case "cashin": receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_CASH_IN; break;
                            case "cashout": receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_CASH_OUT; break;
                        }
                        if (type.Length > 0 && !int.TryParse(type, out receiptType))
                            receiptType = (int)Enum.Parse(typeof(OPOSFiscalPrinterConstants), type, true);
                        bool cashInOut = receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_CASH_IN || receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_CASH_OUT;
                        //items/cash
                        System.Xml.XmlNodeList item_nodes = root.SelectNodes(cashInOut ? "Cash" : "Item");
                        if (item_nodes.Count == 0 && nCont == 0)
                        {
                            create_res_file(file, Program.msg("err_no_items", Program.lang, "No items in receipt."));
                            break;
                        }
                        rcpt_line[] items = new rcpt_line[item_nodes.Count];
                        for (int n = 0; n < items.Length; n++)
                        {
                            System.Xml.XmlNode item = item_nodes[n];
                            rcpt_line el = new rcpt_line();
                            if (!cashInOut)
                            {
                                el.code = _atr(item, "Code");
                                el.description = _atr(item, "Description");
                                if (el.description.Length == 0 && el.code.Length > 0)
                                    el.description = string.Format("##{0}", el.code);
                                string s_quantity = _atr(item, "Quantity");
                                string s_price = _atr(item, "Price");
                                string s_vatinfobitmask = _atr(item, "VatInfo");
                                string s_department = _atr(item, "Department");
                                el.unit_name = _atr(item, "UnitName");
                                el.display_line_1 = _atr(item, "DisplayLine1");
                                el.display_line_2 = _atr(item, "DisplayLine2");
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
                        string dev_name = err_device;
                        if (nCont != 1)
                        {
                            do { } while (_err(fp.ResetPrinter(), "ResetPrinter", fp, file));
                            if (nCont == 2)
                                break; //само нулиране без започване на нов бон

                            //presetting
                            if (Program.allow_direct_io)
                            {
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
                                    if (id.Length > 0)
                                    {
                                        direct_io_service(DIO_CMD_SETINV_VATNUM, "#" + id, file);
                                        if (receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_SALES) //при кредитни известия не се изисква указване на клиент
                                            receiptType = (int)OPOSFiscalPrinterConstants.FPTR_RT_SIMPLE_INVOICE;
                                    }
                                    if (receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_REFUND)
                                        direct_io_service(DIO_CMD_REFUND_RCPT, refundRcpt, file);
                                }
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
                            fp.FiscalReceiptType = receiptType;
                            do { } while (_err(fp.BeginFiscalReceipt(true), "BeginFiscalReceipt", fp, file));
                        }
                        for (int n = 0; n < items.Length; n++)
                        {
                            if (cashInOut)
                            {
                                do { } while (_err(fp.PrintRecCash(items[n].cash_amount), "PrintRecCash", fp, file));
                            }
                            else
                            {
                                if (Program.allow_direct_io && items[n].department >= 0)
                                    if (Program.country == "BA")
                                        direct_io_service(DIO_CMD_SET_DEPARTMENT, items[n].department.ToString(), file);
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
                            do { } while (_err(fp.GetData((int)OPOSFiscalPrinterConstants.FPTR_GD_CURRENT_TOTAL, ref cur_value, ref value), "GetData(FPTR_GD_CURRENT_TOTAL)", fp, file));
                            decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out t);
                            decimal sum = 0;
                            string[] tendFiscal = fp.PredefinedPaymentLines.Replace(", ", ",").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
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
                                if (p > 0 && t > sum)
                                {
                                    do { } while (_err(fp.PrintRecTotal(0, p, payments[n].type), "PrintRecTotal", fp, file));
                                    sum += p;
                                }
                            }
                            //доплащане на остатъка, ако бонът не е приключил
                            if (fp.PrinterState != (int)OPOSFiscalPrinterConstants.FPTR_PS_FISCAL_RECEIPT_ENDING)
                            {
                                decimal plt = t - sum;
                                if (receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_REFUND)
                                    plt = 0;
                                do { } while (_err(fp.PrintRecTotal(0, plt, "0"), "PrintRecTotal", fp, file));
                            }

                            t = decimal.Round(t, 2);
                            hashOut.Add("Total", t.ToString(System.Globalization.CultureInfo.InvariantCulture));
                        }
                        //additionals
                        object oData;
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
                            int total_timeout = items.Length * 500;
                            if (total_timeout < 20000)
                                total_timeout = 20000; //never affects the speed
                            direct_io_service(DIO_CMD_WAIT_BUSY, Program.deferred_print ? total_timeout.ToString("000000") : "5000", file);
                        }
                        if (cashInOut || !Program.allow_direct_io)
                            break;
                        string[] rcptnum = direct_io_str("q", file).Split(';');
                        if (receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_REFUND)
                        {
                            if (rcptnum.Length > 1 && rcptnum[1].Length > 0)
                                hashOut.Add("ReceiptNumber", rcptnum[1]);
                        }
                        else
                            if (rcptnum.Length > 0 && rcptnum[0].Length > 0)
                                hashOut.Add("ReceiptNumber", rcptnum[0]);
                        string chg = direct_io_str("r", file);
                        if (chg.Length > 67)
                            hashOut.Add("Change", chg.Substring(56, 11).Trim());
                        //номерът на фактурата се изчислява от началото на оставащия диапазон
                        if (Program.country == "BG" && receiptType == (int)OPOSFiscalPrinterConstants.FPTR_RT_SIMPLE_INVOICE)
                        {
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
                    case "nonfiscal":
                        System.Xml.XmlNodeList nf_nodes = root.SelectNodes("Print");
                        OPOSFiscalPrinterClass fp4 = prepare_device(root, file, def_device);
                        string dev_name4 = err_device;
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
                    case "linedisplay":
                        string l = _atr(root, "Line1");
                        string r = _atr(root, "Line2");
                        if (Program.allow_direct_io)
                        {
                            OPOSFiscalPrinterClass fp5 = prepare_device(root, file, def_device);
                            string dev_name5 = err_device;
                            if (l.Length > 0)
                                direct_io_str("%" + Program.fix_len(l, 20, ' '), file);
                            if (r.Length > 0)
                                direct_io_str("&" + Program.fix_len(r, 20, ' '), file);
                            break; // "linedisplay"
                        }
                        goto default;
                    case "invoicerange":
                        OPOSFiscalPrinterClass fp6 = prepare_device(root, file, def_device);
                        string dev_name6 = err_device;
                        if (Program.country == "BG")
                        {
                            string info1 = _atr(root, "Start");
                            string info2 = _atr(root, "End");
                            if (info1.Length > 0 && info2.Length > 0)
                            {
                                //задаване на диапазон
                                direct_io_str(string.Format("P{0:0000000000};{1:0000000000}",
                                                                                    int.Parse(info1, System.Globalization.CultureInfo.InvariantCulture),
                                                                                    int.Parse(info2, System.Globalization.CultureInfo.InvariantCulture)), file);
                            }
                            else
                            {
                                //четене на текущия диапазон
                                string srng = direct_io_str("p", file);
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
                        System.Xml.XmlNodeList tmp_nodes = root.SelectNodes("DirectIO");
                        if (tmp_nodes.Count > 0)
                        {
                            OPOSFiscalPrinterClass fp8 = prepare_device(root, file, def_device);
                            string dev_name8 = err_device;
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
                        string s_start = _atr(root, "Start");
                        string s_end = _atr(root, "End");
                        OPOSFiscalPrinterClass fp7 = prepare_device(root, file, def_device);
                        string dev_name7 = err_device;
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
                                    s_filter_start = s_start.Length == 12 ? s_start : DateTime.Parse(s_start).ToString("ddMMyyyyHHmm");
                                    s_filter_end = s_end.Length == 12 ? s_end : DateTime.Parse(s_end).ToString("ddMMyyyyHHmm");
                                } while (_err(fp7.PrintReport((int)OPOSFiscalPrinterConstants.FPTR_RT_DATE, s_filter_start, s_filter_end), "PrintReport(FPTR_RT_DATE)", fp7, file));
                                break;
                            case "Block":
                                do { } while (_err(fp7.PrintReport((int)OPOSFiscalPrinterConstants.FPTR_RT_ORDINAL, s_start, s_end), "PrintReport(FPTR_RT_ORDINAL)", fp7, file));
                                break;
                            case "BlockDetailed":
                                // may be supported by some drivers
                                if (Program.allow_direct_io)
                                {
                                    direct_io_str(string.Format("x{0};{1}", s_start.PadLeft(4, '0'), s_end.PadLeft(4, '0')), file);
                                    break;
                                }
                                goto default;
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
                        string dev_name9 = err_device;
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
                        System.Xml.XmlNodeList tax_nodes = root.SelectNodes("VatEntry");
                        if (tax_nodes.Count > 0)
                        {
                            OPOSFiscalPrinterClass fp10 = prepare_device(root, file, def_device);
                            string dev_name10 = err_device;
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
                            string obj_start = _atr(root, "Start");
                            string obj_end = _atr(root, "End");
                            OPOSFiscalPrinterClass fp11 = prepare_device(root, file, def_device);
                            string dev_name11 = err_device;
                            int ej_type = 1; //Date range
                            string obj_file = _atr(root, "File");
                            if (int.TryParse(type, out ej_type))
                            {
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
                            string dev_name12 = err_device;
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
                    default:
                        create_res_file(file, Program.msg("err_bad_xml", Program.lang, "Invalid command file."));
                        break;
                }
                //common
                string s_desc;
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
        private static string direct_io_service(int cmd, string data, string file)
        {
            direct_io(9, ref cmd, ref data, file);
            return data;
        }
        private static string direct_io_str(string data, string file)
        {
            string s = data;
            int i = 0;
            direct_io(1, ref i, ref s, file);
            return s;
        }
        public static void direct_io(int flags, ref int cmd, ref string data, string file)
        {
            int c_cmd = cmd;
            string c_data = data;
            do
            {
                int rc = (int)Program.opos_fp.DirectIO(flags, ref cmd, ref data);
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
        private static bool _err(int err_code, string fn, OPOSFiscalPrinterClass fp, string file)
        {
            if (err_code != (int)OPOS_Constants.OPOS_SUCCESS)
            {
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
                                if (formOErr != null) ((IDisposable)formOErr).Dispose();
                            }
                            break;
                    }
                    create_res_file(file, error_code, err_extd, FormMain.opos_err_text(err_extd, fn));
                    return false;
                }
                string err_opos = ((_opos_err)err_code).ToString();
                create_res_file(file, err_code, err_opos, FormMain.opos_err_text(err_opos, fn));
                return false;
            }
            if (Program.main_form != null && !Program.main_form.scanning)
                fp.ReleaseDevice();
            Program.auto_close_opos = Program.auto_close_init;
            return false;
        }

        public static bool error_in_file = false;
    }
}
