using System;
using System.Drawing;
using System.Windows.Forms;
using dortavio;
using wp_usb_hid;

namespace dortavio
{
    public partial class Main : Form
    {
        private void numericUpDown_MaxDataEventsDay_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void numericUpDown_MaxDataEventsDay_Click(object sender, EventArgs e)
        {

        }

        private void numericUpDown_MaxSmsEventsDay_Click(object sender, EventArgs e)
        {

        }

        private void checkBox_EnableSmsFallback_Click(object sender, EventArgs e)
        {

        }

        private void comboBox_HeartbeatInterval_Click(object sender, EventArgs e)
        {

        }

        private void checkBox_EnableSystemLogFile_Click(object sender, EventArgs e)
        {

        }

        private void checkBox_PackEventsSms_Click(object sender, EventArgs e)
        {

        }

        private void checkBox_SimEnabled_Click(object sender, EventArgs e)
        {
            label_SimEnabled.ForeColor = Color.Fuchsia;
        }

        private void label_HeartbeatInterval_Click(object sender, EventArgs e)
        {

        }

        private void textBox_TimeDate_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.groupBox_Status = new System.Windows.Forms.GroupBox();
            this.label_SerialNumber = new System.Windows.Forms.Label();
            this.textBox_SerialNumber = new System.Windows.Forms.TextBox();
            this.lbl_admin = new System.Windows.Forms.Label();
            this.label_TimeDate = new System.Windows.Forms.Label();
            this.textBox_TimeDate = new System.Windows.Forms.TextBox();
            this.button_SetTime = new System.Windows.Forms.Button();
            this.label_Battery = new System.Windows.Forms.Label();
            this.textBox_BatteryVoltage = new System.Windows.Forms.TextBox();
            this.label_BatteryVoltage = new System.Windows.Forms.Label();
            this.label_Charger = new System.Windows.Forms.Label();
            this.textBox_Charger = new System.Windows.Forms.TextBox();
            this.label_GsmImei = new System.Windows.Forms.Label();
            this.textBox_GsmImei = new System.Windows.Forms.TextBox();
            this.label_GsmSignal = new System.Windows.Forms.Label();
            this.textBox_GsmSignal = new System.Windows.Forms.TextBox();
            this.label_ModemCsq = new System.Windows.Forms.Label();
            this.label_SimId = new System.Windows.Forms.Label();
            this.textBox_SimId = new System.Windows.Forms.TextBox();
            this.label_ModemType = new System.Windows.Forms.Label();
            this.textBox_ModemType = new System.Windows.Forms.TextBox();
            this.label_ModemVersion = new System.Windows.Forms.Label();
            this.textBox_ModemVersion = new System.Windows.Forms.TextBox();
            this.label_GpsAvailable = new System.Windows.Forms.Label();
            this.textBox_GpsAvailable = new System.Windows.Forms.TextBox();
            this.button_Map = new System.Windows.Forms.Button();
            this.label_FirmwareVer = new System.Windows.Forms.Label();
            this.textBox_FirmwareVer = new System.Windows.Forms.TextBox();
            this.label_HardwareVer = new System.Windows.Forms.Label();
            this.textBox_HardwareVer = new System.Windows.Forms.TextBox();
            this.label_PillboxStatus = new System.Windows.Forms.Label();
            this.textBox_PillboxStatus = new System.Windows.Forms.TextBox();
            this.button_Refresh = new System.Windows.Forms.Button();
            this.groupBox_Data = new System.Windows.Forms.GroupBox();
            this.button_SendTestDataEvent = new System.Windows.Forms.Button();
            this.button_SendTestTimeSync = new System.Windows.Forms.Button();
            this.button_SendTestHeartBeat = new System.Windows.Forms.Button();
            this.progressBar_TestEvent = new System.Windows.Forms.ProgressBar();
            this.textBox_TestEventStep = new System.Windows.Forms.TextBox();
            this.textBox_DataStatus = new System.Windows.Forms.TextBox();
            this.textBox_SmsStatus = new System.Windows.Forms.TextBox();
            this.Que = new System.Windows.Forms.TextBox();
            this.QueTracked = new System.Windows.Forms.TextBox();
            this.QueE = new System.Windows.Forms.TextBox();
            this.QueS = new System.Windows.Forms.TextBox();
            this.pw = new System.Windows.Forms.TextBox();
            this.groupBox_Firmware = new System.Windows.Forms.GroupBox();
            this.label_UpdateFile = new System.Windows.Forms.Label();
            this.textBox_UpdateFile = new System.Windows.Forms.TextBox();
            this.button_UpdateFileBrowse = new System.Windows.Forms.Button();
            this.button_FwUpload = new System.Windows.Forms.Button();
            this.button_FwUploadAbort = new System.Windows.Forms.Button();
            this.progressFWUpld = new System.Windows.Forms.ProgressBar();
            this.groupBox_Reporting = new System.Windows.Forms.GroupBox();
            this.label_MaxDataEventsDay = new System.Windows.Forms.Label();
            this.numericUpDown_MaxDataEventsDay = new System.Windows.Forms.NumericUpDown();
            this.label_EnableDataComms = new System.Windows.Forms.Label();
            this.checkBox_EnableDataComms = new System.Windows.Forms.CheckBox();
            this.label_EnableSmsFallback = new System.Windows.Forms.Label();
            this.checkBox_EnableSmsFallback = new System.Windows.Forms.CheckBox();
            this.label_PackEventsSms = new System.Windows.Forms.Label();
            this.checkBox_PackEventsSms = new System.Windows.Forms.CheckBox();
            this.label_MaxSmsEventsDay = new System.Windows.Forms.Label();
            this.numericUpDown_MaxSmsEventsDay = new System.Windows.Forms.NumericUpDown();
            this.label_HeartbeatInterval = new System.Windows.Forms.Label();
            this.comboBox_HeartbeatInterval = new System.Windows.Forms.ComboBox();
            this.label_EnableSystemLogFile = new System.Windows.Forms.Label();
            this.checkBox_EnableSystemLogFile = new System.Windows.Forms.CheckBox();
            this.label_EnablePositioning = new System.Windows.Forms.Label();
            this.checkBox_EnablePositioning = new System.Windows.Forms.CheckBox();
            this.label_LidOpen = new System.Windows.Forms.Label();
            this.textBox_lidOpen = new System.Windows.Forms.TextBox();
            this.labelWarn = new System.Windows.Forms.Label();
            this.groupBox_EventLog = new System.Windows.Forms.GroupBox();
            this.label_EventLogTotal = new System.Windows.Forms.Label();
            this.textBox_EventLogTotal = new System.Windows.Forms.TextBox();
            this.button_EventLogDownload = new System.Windows.Forms.Button();
            this.button_EventLogErase = new System.Windows.Forms.Button();
            this.button_EventLogView = new System.Windows.Forms.Button();
            this.progressBar_EventLogDownload = new System.Windows.Forms.ProgressBar();
            this.groupBox_SystemLog = new System.Windows.Forms.GroupBox();
            this.label_SystemLogUsed = new System.Windows.Forms.Label();
            this.textBox_SystemLogUsed = new System.Windows.Forms.TextBox();
            this.label_SystemLogCount = new System.Windows.Forms.Label();
            this.button_SystemLogDownload = new System.Windows.Forms.Button();
            this.button_SystemLogErase = new System.Windows.Forms.Button();
            this.button_SystemLogView = new System.Windows.Forms.Button();
            this.progressBar_SystemLogDownload = new System.Windows.Forms.ProgressBar();
            this.groupBox_Gsm = new System.Windows.Forms.GroupBox();
            this.label_SimEnabled = new System.Windows.Forms.Label();
            this.checkBox_SimEnabled = new System.Windows.Forms.CheckBox();
            this.label_SimPin = new System.Windows.Forms.Label();
            this.textBox_SimPin = new System.Windows.Forms.TextBox();
            this.label_SimPuk = new System.Windows.Forms.Label();
            this.textBox_SimPuk = new System.Windows.Forms.TextBox();
            this.label_Msisdn = new System.Windows.Forms.Label();
            this.textBox_Msisdn = new System.Windows.Forms.TextBox();
            this.label_GprsAccessPoint = new System.Windows.Forms.Label();
            this.textBox_GprsAccessPoint = new System.Windows.Forms.TextBox();
            this.label_GprsUsername = new System.Windows.Forms.Label();
            this.textBox_GprsUsername = new System.Windows.Forms.TextBox();
            this.label_GprsPassword = new System.Windows.Forms.Label();
            this.textBox_GprsPassword = new System.Windows.Forms.TextBox();
            this.label_DnsPrimary = new System.Windows.Forms.Label();
            this.textBox_DnsPrimary = new System.Windows.Forms.TextBox();
            this.label_DnsSecondary = new System.Windows.Forms.Label();
            this.textBox_DnsSecondary = new System.Windows.Forms.TextBox();
            this.label_ServerAddress = new System.Windows.Forms.Label();
            this.textBox_ServerAddress = new System.Windows.Forms.TextBox();
            this.label_CommsProto = new System.Windows.Forms.Label();
            this.radioButton_CommsProtoHttp = new System.Windows.Forms.RadioButton();
            this.radioButton_CommsProtoTcpIp = new System.Windows.Forms.RadioButton();
            this.label_SmsServiceCentre = new System.Windows.Forms.Label();
            this.textBox_SmsServiceCentre = new System.Windows.Forms.TextBox();
            this.label_SmsTrustedNumber = new System.Windows.Forms.Label();
            this.textBox_SmsTrustedNumber = new System.Windows.Forms.TextBox();
            this.label_SmsKeyword = new System.Windows.Forms.Label();
            this.textBox_SmsKeyword = new System.Windows.Forms.TextBox();
            this.button_Advanced = new System.Windows.Forms.Button();
            this.label_UssdCommand = new System.Windows.Forms.Label();
            this.textBox_UssdCommand = new System.Windows.Forms.TextBox();
            this.label_UssdReplyStartPos = new System.Windows.Forms.Label();
            this.numericUpDown_UssdReplyStartPos = new System.Windows.Forms.NumericUpDown();
            this.label_UssdReplyLen = new System.Windows.Forms.Label();
            this.numericUpDown_UssdReplyLen = new System.Windows.Forms.NumericUpDown();
            this.button_SendGsmConfig = new System.Windows.Forms.Button();
            this.groupBox_Events = new System.Windows.Forms.GroupBox();
            this.listBox_Events = new System.Windows.Forms.ListBox();
            this.progressBarEventUpload = new System.Windows.Forms.ProgressBar();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_FileLoadCfg = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_FileSaveCfg = new System.Windows.Forms.ToolStripMenuItem();
            this.processEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSerialNrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterTestModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitTestModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker_ProcessEvents = new System.ComponentModel.BackgroundWorker();
            this.timer_poll = new System.Windows.Forms.Timer(this.components);
            this.RetryTimer = new System.Windows.Forms.Timer(this.components);
            this.RetryTimerE = new System.Windows.Forms.Timer(this.components);
            this.RetryTimerS = new System.Windows.Forms.Timer(this.components);
            this.usb = new wp_usb_hid.UsbHidPort(this.components);
            this.groupBox_Status.SuspendLayout();
            this.groupBox_Data.SuspendLayout();
            this.groupBox_Firmware.SuspendLayout();
            this.groupBox_Reporting.SuspendLayout();
            this.groupBox_EventLog.SuspendLayout();
            this.groupBox_SystemLog.SuspendLayout();
            this.groupBox_Gsm.SuspendLayout();
            this.groupBox_Events.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxDataEventsDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxSmsEventsDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_UssdReplyStartPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_UssdReplyLen)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Status
            // 
            this.groupBox_Status.Controls.Add(this.label_SerialNumber);
            this.groupBox_Status.Controls.Add(this.textBox_SerialNumber);
            this.groupBox_Status.Controls.Add(this.lbl_admin);
            this.groupBox_Status.Controls.Add(this.label_TimeDate);
            this.groupBox_Status.Controls.Add(this.textBox_TimeDate);
            this.groupBox_Status.Controls.Add(this.button_SetTime);
            this.groupBox_Status.Controls.Add(this.label_Battery);
            this.groupBox_Status.Controls.Add(this.textBox_BatteryVoltage);
            this.groupBox_Status.Controls.Add(this.label_BatteryVoltage);
            this.groupBox_Status.Controls.Add(this.label_Charger);
            this.groupBox_Status.Controls.Add(this.textBox_Charger);
            this.groupBox_Status.Controls.Add(this.label_GsmImei);
            this.groupBox_Status.Controls.Add(this.textBox_GsmImei);
            this.groupBox_Status.Controls.Add(this.label_GsmSignal);
            this.groupBox_Status.Controls.Add(this.textBox_GsmSignal);
            this.groupBox_Status.Controls.Add(this.label_ModemCsq);
            this.groupBox_Status.Controls.Add(this.label_SimId);
            this.groupBox_Status.Controls.Add(this.textBox_SimId);
            this.groupBox_Status.Controls.Add(this.label_ModemType);
            this.groupBox_Status.Controls.Add(this.textBox_ModemType);
            this.groupBox_Status.Controls.Add(this.label_ModemVersion);
            this.groupBox_Status.Controls.Add(this.textBox_ModemVersion);
            this.groupBox_Status.Controls.Add(this.label_GpsAvailable);
            this.groupBox_Status.Controls.Add(this.textBox_GpsAvailable);
            this.groupBox_Status.Controls.Add(this.button_Map);
            this.groupBox_Status.Controls.Add(this.label_FirmwareVer);
            this.groupBox_Status.Controls.Add(this.textBox_FirmwareVer);
            this.groupBox_Status.Controls.Add(this.label_HardwareVer);
            this.groupBox_Status.Controls.Add(this.textBox_HardwareVer);
            this.groupBox_Status.Controls.Add(this.label_PillboxStatus);
            this.groupBox_Status.Controls.Add(this.textBox_PillboxStatus);
            this.groupBox_Status.Controls.Add(this.button_Refresh);
            this.groupBox_Status.Location = new System.Drawing.Point(10, 30);
            this.groupBox_Status.Name = "groupBox_Status";
            this.groupBox_Status.Size = new System.Drawing.Size(370, 405);
            this.groupBox_Status.Text = "Device status";
            this.groupBox_Status.TabIndex = 0;
            // 
            // label_SerialNumber
            // 
            this.label_SerialNumber.Location = new System.Drawing.Point(10, 23);
            this.label_SerialNumber.Name = "label_SerialNumber";
            this.label_SerialNumber.Size = new System.Drawing.Size(110, 17);
            this.label_SerialNumber.Text = "Serial number";
            // 
            // textBox_SerialNumber
            // 
            this.textBox_SerialNumber.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_SerialNumber.Location = new System.Drawing.Point(125, 20);
            this.textBox_SerialNumber.Name = "textBox_SerialNumber";
            this.textBox_SerialNumber.ReadOnly = true;
            this.textBox_SerialNumber.Size = new System.Drawing.Size(170, 20);
            this.textBox_SerialNumber.TabIndex = 0;
            this.textBox_SerialNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_SerialNumber_KeyUp);
            // 
            // lbl_admin
            // 
            this.lbl_admin.ForeColor = System.Drawing.Color.Red;
            this.lbl_admin.Location = new System.Drawing.Point(303, 20);
            this.lbl_admin.Name = "lbl_admin";
            this.lbl_admin.Size = new System.Drawing.Size(55, 17);
            this.lbl_admin.Text = "ADMIN";
            this.lbl_admin.Visible = false;
            // 
            // label_TimeDate
            // 
            this.label_TimeDate.Location = new System.Drawing.Point(10, 49);
            this.label_TimeDate.Name = "label_TimeDate";
            this.label_TimeDate.Size = new System.Drawing.Size(110, 17);
            this.label_TimeDate.Text = "Date / time";
            // 
            // textBox_TimeDate
            // 
            this.textBox_TimeDate.Location = new System.Drawing.Point(125, 46);
            this.textBox_TimeDate.Name = "textBox_TimeDate";
            this.textBox_TimeDate.ReadOnly = true;
            this.textBox_TimeDate.Size = new System.Drawing.Size(170, 20);
            this.textBox_TimeDate.TabIndex = 1;
            // 
            // button_SetTime
            // 
            this.button_SetTime.Enabled = false;
            this.button_SetTime.Location = new System.Drawing.Point(300, 46);
            this.button_SetTime.Name = "button_SetTime";
            this.button_SetTime.Size = new System.Drawing.Size(60, 23);
            this.button_SetTime.Text = "Set";
            this.button_SetTime.TabIndex = 2;
            this.button_SetTime.UseVisualStyleBackColor = true;
            this.button_SetTime.Click += new System.EventHandler(this.button_SetTime_Click);
            // 
            // label_Battery
            // 
            this.label_Battery.Location = new System.Drawing.Point(10, 75);
            this.label_Battery.Name = "label_Battery";
            this.label_Battery.Size = new System.Drawing.Size(110, 17);
            this.label_Battery.Text = "Battery";
            // 
            // textBox_BatteryVoltage
            // 
            this.textBox_BatteryVoltage.Location = new System.Drawing.Point(125, 72);
            this.textBox_BatteryVoltage.Name = "textBox_BatteryVoltage";
            this.textBox_BatteryVoltage.ReadOnly = true;
            this.textBox_BatteryVoltage.Size = new System.Drawing.Size(170, 20);
            this.textBox_BatteryVoltage.TabIndex = 3;
            // 
            // label_BatteryVoltage
            // 
            this.label_BatteryVoltage.Location = new System.Drawing.Point(303, 72);
            this.label_BatteryVoltage.Name = "label_BatteryVoltage";
            this.label_BatteryVoltage.Size = new System.Drawing.Size(55, 17);
            this.label_BatteryVoltage.Text = "";
            // 
            // label_Charger
            // 
            this.label_Charger.Location = new System.Drawing.Point(10, 101);
            this.label_Charger.Name = "label_Charger";
            this.label_Charger.Size = new System.Drawing.Size(110, 17);
            this.label_Charger.Text = "Charger";
            // 
            // textBox_Charger
            // 
            this.textBox_Charger.Location = new System.Drawing.Point(125, 98);
            this.textBox_Charger.Name = "textBox_Charger";
            this.textBox_Charger.ReadOnly = true;
            this.textBox_Charger.Size = new System.Drawing.Size(235, 20);
            this.textBox_Charger.TabIndex = 4;
            // 
            // label_GsmImei
            // 
            this.label_GsmImei.Location = new System.Drawing.Point(10, 127);
            this.label_GsmImei.Name = "label_GsmImei";
            this.label_GsmImei.Size = new System.Drawing.Size(110, 17);
            this.label_GsmImei.Text = "IMEI";
            // 
            // textBox_GsmImei
            // 
            this.textBox_GsmImei.Location = new System.Drawing.Point(125, 124);
            this.textBox_GsmImei.Name = "textBox_GsmImei";
            this.textBox_GsmImei.ReadOnly = true;
            this.textBox_GsmImei.Size = new System.Drawing.Size(170, 20);
            this.textBox_GsmImei.TabIndex = 5;
            // 
            // label_GsmSignal
            // 
            this.label_GsmSignal.Location = new System.Drawing.Point(10, 153);
            this.label_GsmSignal.Name = "label_GsmSignal";
            this.label_GsmSignal.Size = new System.Drawing.Size(110, 17);
            this.label_GsmSignal.Text = "Signal (CSQ)";
            // 
            // textBox_GsmSignal
            // 
            this.textBox_GsmSignal.Location = new System.Drawing.Point(125, 150);
            this.textBox_GsmSignal.Name = "textBox_GsmSignal";
            this.textBox_GsmSignal.ReadOnly = true;
            this.textBox_GsmSignal.Size = new System.Drawing.Size(170, 20);
            this.textBox_GsmSignal.TabIndex = 6;
            // 
            // label_ModemCsq
            // 
            this.label_ModemCsq.Location = new System.Drawing.Point(303, 150);
            this.label_ModemCsq.Name = "label_ModemCsq";
            this.label_ModemCsq.Size = new System.Drawing.Size(55, 17);
            this.label_ModemCsq.Text = "";
            // 
            // label_SimId
            // 
            this.label_SimId.Location = new System.Drawing.Point(10, 179);
            this.label_SimId.Name = "label_SimId";
            this.label_SimId.Size = new System.Drawing.Size(110, 17);
            this.label_SimId.Text = "SIM id";
            // 
            // textBox_SimId
            // 
            this.textBox_SimId.Location = new System.Drawing.Point(125, 176);
            this.textBox_SimId.Name = "textBox_SimId";
            this.textBox_SimId.ReadOnly = true;
            this.textBox_SimId.Size = new System.Drawing.Size(170, 20);
            this.textBox_SimId.TabIndex = 7;
            // 
            // label_ModemType
            // 
            this.label_ModemType.Location = new System.Drawing.Point(10, 205);
            this.label_ModemType.Name = "label_ModemType";
            this.label_ModemType.Size = new System.Drawing.Size(110, 17);
            this.label_ModemType.Text = "Modem type";
            // 
            // textBox_ModemType
            // 
            this.textBox_ModemType.Location = new System.Drawing.Point(125, 202);
            this.textBox_ModemType.Name = "textBox_ModemType";
            this.textBox_ModemType.ReadOnly = true;
            this.textBox_ModemType.Size = new System.Drawing.Size(170, 20);
            this.textBox_ModemType.TabIndex = 8;
            // 
            // label_ModemVersion
            // 
            this.label_ModemVersion.Location = new System.Drawing.Point(10, 231);
            this.label_ModemVersion.Name = "label_ModemVersion";
            this.label_ModemVersion.Size = new System.Drawing.Size(110, 17);
            this.label_ModemVersion.Text = "Modem version";
            // 
            // textBox_ModemVersion
            // 
            this.textBox_ModemVersion.Location = new System.Drawing.Point(125, 228);
            this.textBox_ModemVersion.Name = "textBox_ModemVersion";
            this.textBox_ModemVersion.ReadOnly = true;
            this.textBox_ModemVersion.Size = new System.Drawing.Size(170, 20);
            this.textBox_ModemVersion.TabIndex = 9;
            // 
            // label_GpsAvailable
            // 
            this.label_GpsAvailable.Location = new System.Drawing.Point(10, 257);
            this.label_GpsAvailable.Name = "label_GpsAvailable";
            this.label_GpsAvailable.Size = new System.Drawing.Size(110, 17);
            this.label_GpsAvailable.Text = "GPS position";
            // 
            // textBox_GpsAvailable
            // 
            this.textBox_GpsAvailable.Location = new System.Drawing.Point(125, 254);
            this.textBox_GpsAvailable.Name = "textBox_GpsAvailable";
            this.textBox_GpsAvailable.ReadOnly = true;
            this.textBox_GpsAvailable.Size = new System.Drawing.Size(170, 20);
            this.textBox_GpsAvailable.TabIndex = 10;
            // 
            // button_Map
            // 
            this.button_Map.Location = new System.Drawing.Point(300, 254);
            this.button_Map.Name = "button_Map";
            this.button_Map.Size = new System.Drawing.Size(60, 23);
            this.button_Map.Text = "Map";
            this.button_Map.TabIndex = 11;
            this.button_Map.UseVisualStyleBackColor = true;
            this.button_Map.Click += new System.EventHandler(this.button_Map_Click);
            // 
            // label_FirmwareVer
            // 
            this.label_FirmwareVer.Location = new System.Drawing.Point(10, 283);
            this.label_FirmwareVer.Name = "label_FirmwareVer";
            this.label_FirmwareVer.Size = new System.Drawing.Size(110, 17);
            this.label_FirmwareVer.Text = "Firmware version";
            // 
            // textBox_FirmwareVer
            // 
            this.textBox_FirmwareVer.Location = new System.Drawing.Point(125, 280);
            this.textBox_FirmwareVer.Name = "textBox_FirmwareVer";
            this.textBox_FirmwareVer.ReadOnly = true;
            this.textBox_FirmwareVer.Size = new System.Drawing.Size(170, 20);
            this.textBox_FirmwareVer.TabIndex = 12;
            // 
            // label_HardwareVer
            // 
            this.label_HardwareVer.Location = new System.Drawing.Point(10, 309);
            this.label_HardwareVer.Name = "label_HardwareVer";
            this.label_HardwareVer.Size = new System.Drawing.Size(110, 17);
            this.label_HardwareVer.Text = "Hardware version";
            // 
            // textBox_HardwareVer
            // 
            this.textBox_HardwareVer.Location = new System.Drawing.Point(125, 306);
            this.textBox_HardwareVer.Name = "textBox_HardwareVer";
            this.textBox_HardwareVer.ReadOnly = true;
            this.textBox_HardwareVer.Size = new System.Drawing.Size(170, 20);
            this.textBox_HardwareVer.TabIndex = 13;
            // 
            // label_PillboxStatus
            // 
            this.label_PillboxStatus.Location = new System.Drawing.Point(10, 335);
            this.label_PillboxStatus.Name = "label_PillboxStatus";
            this.label_PillboxStatus.Size = new System.Drawing.Size(110, 17);
            this.label_PillboxStatus.Text = "Pillbox";
            // 
            // textBox_PillboxStatus
            // 
            this.textBox_PillboxStatus.Location = new System.Drawing.Point(125, 332);
            this.textBox_PillboxStatus.Name = "textBox_PillboxStatus";
            this.textBox_PillboxStatus.ReadOnly = true;
            this.textBox_PillboxStatus.Size = new System.Drawing.Size(170, 20);
            this.textBox_PillboxStatus.TabIndex = 14;
            // 
            // button_Refresh
            // 
            this.button_Refresh.Location = new System.Drawing.Point(125, 358);
            this.button_Refresh.Name = "button_Refresh";
            this.button_Refresh.Size = new System.Drawing.Size(100, 23);
            this.button_Refresh.Text = "Refresh";
            this.button_Refresh.TabIndex = 15;
            this.button_Refresh.UseVisualStyleBackColor = true;
            this.button_Refresh.Click += new System.EventHandler(this.button_Refresh_Click);
            // 
            // groupBox_Data
            // 
            this.groupBox_Data.Controls.Add(this.button_SendTestDataEvent);
            this.groupBox_Data.Controls.Add(this.button_SendTestTimeSync);
            this.groupBox_Data.Controls.Add(this.button_SendTestHeartBeat);
            this.groupBox_Data.Controls.Add(this.progressBar_TestEvent);
            this.groupBox_Data.Controls.Add(this.textBox_TestEventStep);
            this.groupBox_Data.Controls.Add(this.textBox_DataStatus);
            this.groupBox_Data.Controls.Add(this.textBox_SmsStatus);
            this.groupBox_Data.Controls.Add(this.Que);
            this.groupBox_Data.Controls.Add(this.QueTracked);
            this.groupBox_Data.Controls.Add(this.QueE);
            this.groupBox_Data.Controls.Add(this.QueS);
            this.groupBox_Data.Controls.Add(this.pw);
            this.groupBox_Data.Location = new System.Drawing.Point(10, 440);
            this.groupBox_Data.Name = "groupBox_Data";
            this.groupBox_Data.Size = new System.Drawing.Size(370, 115);
            this.groupBox_Data.Text = "Test events";
            this.groupBox_Data.TabIndex = 1;
            // 
            // button_SendTestDataEvent
            // 
            this.button_SendTestDataEvent.Enabled = false;
            this.button_SendTestDataEvent.Location = new System.Drawing.Point(10, 20);
            this.button_SendTestDataEvent.Name = "button_SendTestDataEvent";
            this.button_SendTestDataEvent.Size = new System.Drawing.Size(115, 23);
            this.button_SendTestDataEvent.Text = "Data event";
            this.button_SendTestDataEvent.TabIndex = 0;
            this.button_SendTestDataEvent.UseVisualStyleBackColor = true;
            this.button_SendTestDataEvent.Click += new System.EventHandler(this.button_SendTestDataEvent_Click_1);
            // 
            // button_SendTestTimeSync
            // 
            this.button_SendTestTimeSync.Enabled = false;
            this.button_SendTestTimeSync.Location = new System.Drawing.Point(130, 20);
            this.button_SendTestTimeSync.Name = "button_SendTestTimeSync";
            this.button_SendTestTimeSync.Size = new System.Drawing.Size(110, 23);
            this.button_SendTestTimeSync.Text = "Timesync event";
            this.button_SendTestTimeSync.TabIndex = 1;
            this.button_SendTestTimeSync.UseVisualStyleBackColor = true;
            this.button_SendTestTimeSync.Click += new System.EventHandler(this.button_SendTestTimeSync_Click_1);
            // 
            // button_SendTestHeartBeat
            // 
            this.button_SendTestHeartBeat.Enabled = false;
            this.button_SendTestHeartBeat.Location = new System.Drawing.Point(245, 20);
            this.button_SendTestHeartBeat.Name = "button_SendTestHeartBeat";
            this.button_SendTestHeartBeat.Size = new System.Drawing.Size(115, 23);
            this.button_SendTestHeartBeat.Text = "Heartbeat event";
            this.button_SendTestHeartBeat.TabIndex = 2;
            this.button_SendTestHeartBeat.UseVisualStyleBackColor = true;
            this.button_SendTestHeartBeat.Click += new System.EventHandler(this.button_SendTestHeartBeat_Click_1);
            // 
            // progressBar_TestEvent
            // 
            this.progressBar_TestEvent.Location = new System.Drawing.Point(10, 52);
            this.progressBar_TestEvent.Name = "progressBar_TestEvent";
            this.progressBar_TestEvent.Size = new System.Drawing.Size(350, 16);
            this.progressBar_TestEvent.Visible = false;
            this.progressBar_TestEvent.TabIndex = 3;
            // 
            // textBox_TestEventStep
            // 
            this.textBox_TestEventStep.Location = new System.Drawing.Point(10, 78);
            this.textBox_TestEventStep.Name = "textBox_TestEventStep";
            this.textBox_TestEventStep.ReadOnly = true;
            this.textBox_TestEventStep.Size = new System.Drawing.Size(110, 20);
            this.textBox_TestEventStep.TabIndex = 4;
            // 
            // textBox_DataStatus
            // 
            this.textBox_DataStatus.Location = new System.Drawing.Point(125, 78);
            this.textBox_DataStatus.Name = "textBox_DataStatus";
            this.textBox_DataStatus.ReadOnly = true;
            this.textBox_DataStatus.Size = new System.Drawing.Size(115, 20);
            this.textBox_DataStatus.Text = "DATA";
            this.textBox_DataStatus.TabIndex = 5;
            // 
            // textBox_SmsStatus
            // 
            this.textBox_SmsStatus.Location = new System.Drawing.Point(245, 78);
            this.textBox_SmsStatus.Name = "textBox_SmsStatus";
            this.textBox_SmsStatus.ReadOnly = true;
            this.textBox_SmsStatus.Size = new System.Drawing.Size(115, 20);
            this.textBox_SmsStatus.Text = "SMS";
            this.textBox_SmsStatus.TabIndex = 6;
            // 
            // Que
            // 
            this.Que.Location = new System.Drawing.Point(10, 100);
            this.Que.Name = "Que";
            this.Que.Size = new System.Drawing.Size(30, 20);
            this.Que.Text = "0";
            this.Que.Visible = false;
            this.Que.TabIndex = 7;
            // 
            // QueTracked
            // 
            this.QueTracked.Location = new System.Drawing.Point(50, 100);
            this.QueTracked.Name = "QueTracked";
            this.QueTracked.Size = new System.Drawing.Size(30, 20);
            this.QueTracked.Text = "0";
            this.QueTracked.Visible = false;
            this.QueTracked.TabIndex = 8;
            // 
            // QueE
            // 
            this.QueE.Location = new System.Drawing.Point(90, 100);
            this.QueE.Name = "QueE";
            this.QueE.Size = new System.Drawing.Size(30, 20);
            this.QueE.Text = "0";
            this.QueE.Visible = false;
            this.QueE.TabIndex = 9;
            // 
            // QueS
            // 
            this.QueS.Location = new System.Drawing.Point(130, 100);
            this.QueS.Name = "QueS";
            this.QueS.Size = new System.Drawing.Size(30, 20);
            this.QueS.Text = "0";
            this.QueS.Visible = false;
            this.QueS.TabIndex = 10;
            // 
            // pw
            // 
            this.pw.Location = new System.Drawing.Point(170, 100);
            this.pw.Name = "pw";
            this.pw.Size = new System.Drawing.Size(30, 20);
            this.pw.Visible = false;
            this.pw.TabIndex = 11;
            // 
            // groupBox_Firmware
            // 
            this.groupBox_Firmware.Controls.Add(this.label_UpdateFile);
            this.groupBox_Firmware.Controls.Add(this.textBox_UpdateFile);
            this.groupBox_Firmware.Controls.Add(this.button_UpdateFileBrowse);
            this.groupBox_Firmware.Controls.Add(this.button_FwUpload);
            this.groupBox_Firmware.Controls.Add(this.button_FwUploadAbort);
            this.groupBox_Firmware.Controls.Add(this.progressFWUpld);
            this.groupBox_Firmware.Location = new System.Drawing.Point(10, 560);
            this.groupBox_Firmware.Name = "groupBox_Firmware";
            this.groupBox_Firmware.Size = new System.Drawing.Size(370, 110);
            this.groupBox_Firmware.Text = "Firmware upload";
            this.groupBox_Firmware.TabIndex = 2;
            // 
            // label_UpdateFile
            // 
            this.label_UpdateFile.Location = new System.Drawing.Point(10, 23);
            this.label_UpdateFile.Name = "label_UpdateFile";
            this.label_UpdateFile.Size = new System.Drawing.Size(45, 17);
            this.label_UpdateFile.Text = "Image";
            // 
            // textBox_UpdateFile
            // 
            this.textBox_UpdateFile.Location = new System.Drawing.Point(60, 20);
            this.textBox_UpdateFile.Name = "textBox_UpdateFile";
            this.textBox_UpdateFile.Size = new System.Drawing.Size(225, 20);
            this.textBox_UpdateFile.TabIndex = 0;
            // 
            // button_UpdateFileBrowse
            // 
            this.button_UpdateFileBrowse.Location = new System.Drawing.Point(290, 19);
            this.button_UpdateFileBrowse.Name = "button_UpdateFileBrowse";
            this.button_UpdateFileBrowse.Size = new System.Drawing.Size(70, 23);
            this.button_UpdateFileBrowse.Text = "Browse...";
            this.button_UpdateFileBrowse.TabIndex = 1;
            this.button_UpdateFileBrowse.UseVisualStyleBackColor = true;
            this.button_UpdateFileBrowse.Click += new System.EventHandler(this.button_UpdateFileBrowse_Click);
            // 
            // button_FwUpload
            // 
            this.button_FwUpload.Location = new System.Drawing.Point(10, 48);
            this.button_FwUpload.Name = "button_FwUpload";
            this.button_FwUpload.Size = new System.Drawing.Size(100, 23);
            this.button_FwUpload.Text = "Upload";
            this.button_FwUpload.TabIndex = 2;
            this.button_FwUpload.UseVisualStyleBackColor = true;
            this.button_FwUpload.Click += new System.EventHandler(this.button_FwUpload_Click);
            // 
            // button_FwUploadAbort
            // 
            this.button_FwUploadAbort.Enabled = false;
            this.button_FwUploadAbort.Location = new System.Drawing.Point(115, 48);
            this.button_FwUploadAbort.Name = "button_FwUploadAbort";
            this.button_FwUploadAbort.Size = new System.Drawing.Size(100, 23);
            this.button_FwUploadAbort.Text = "Abort";
            this.button_FwUploadAbort.TabIndex = 3;
            this.button_FwUploadAbort.UseVisualStyleBackColor = true;
            this.button_FwUploadAbort.Click += new System.EventHandler(this.button_FwUploadAbort_Click);
            // 
            // progressFWUpld
            // 
            this.progressFWUpld.Location = new System.Drawing.Point(10, 80);
            this.progressFWUpld.Name = "progressFWUpld";
            this.progressFWUpld.Size = new System.Drawing.Size(350, 16);
            this.progressFWUpld.TabIndex = 4;
            // 
            // groupBox_Reporting
            // 
            this.groupBox_Reporting.Controls.Add(this.label_MaxDataEventsDay);
            this.groupBox_Reporting.Controls.Add(this.numericUpDown_MaxDataEventsDay);
            this.groupBox_Reporting.Controls.Add(this.label_EnableDataComms);
            this.groupBox_Reporting.Controls.Add(this.checkBox_EnableDataComms);
            this.groupBox_Reporting.Controls.Add(this.label_EnableSmsFallback);
            this.groupBox_Reporting.Controls.Add(this.checkBox_EnableSmsFallback);
            this.groupBox_Reporting.Controls.Add(this.label_PackEventsSms);
            this.groupBox_Reporting.Controls.Add(this.checkBox_PackEventsSms);
            this.groupBox_Reporting.Controls.Add(this.label_MaxSmsEventsDay);
            this.groupBox_Reporting.Controls.Add(this.numericUpDown_MaxSmsEventsDay);
            this.groupBox_Reporting.Controls.Add(this.label_HeartbeatInterval);
            this.groupBox_Reporting.Controls.Add(this.comboBox_HeartbeatInterval);
            this.groupBox_Reporting.Controls.Add(this.label_EnableSystemLogFile);
            this.groupBox_Reporting.Controls.Add(this.checkBox_EnableSystemLogFile);
            this.groupBox_Reporting.Controls.Add(this.label_EnablePositioning);
            this.groupBox_Reporting.Controls.Add(this.checkBox_EnablePositioning);
            this.groupBox_Reporting.Controls.Add(this.label_LidOpen);
            this.groupBox_Reporting.Controls.Add(this.textBox_lidOpen);
            this.groupBox_Reporting.Controls.Add(this.labelWarn);
            this.groupBox_Reporting.Location = new System.Drawing.Point(390, 30);
            this.groupBox_Reporting.Name = "groupBox_Reporting";
            this.groupBox_Reporting.Size = new System.Drawing.Size(370, 285);
            this.groupBox_Reporting.Text = "Reporting configuration";
            this.groupBox_Reporting.TabIndex = 3;
            // 
            // label_MaxDataEventsDay
            // 
            this.label_MaxDataEventsDay.Location = new System.Drawing.Point(10, 23);
            this.label_MaxDataEventsDay.Name = "label_MaxDataEventsDay";
            this.label_MaxDataEventsDay.Size = new System.Drawing.Size(150, 17);
            this.label_MaxDataEventsDay.Text = "Max data events / day";
            // 
            // numericUpDown_MaxDataEventsDay
            // 
            this.numericUpDown_MaxDataEventsDay.Location = new System.Drawing.Point(165, 20);
            this.numericUpDown_MaxDataEventsDay.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_MaxDataEventsDay.Name = "numericUpDown_MaxDataEventsDay";
            this.numericUpDown_MaxDataEventsDay.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_MaxDataEventsDay.TabIndex = 0;
            this.numericUpDown_MaxDataEventsDay.ValueChanged += new System.EventHandler(this.numericUpDown_MaxDataEventsDay_ValueChanged);
            // 
            // label_EnableDataComms
            // 
            this.label_EnableDataComms.Location = new System.Drawing.Point(10, 49);
            this.label_EnableDataComms.Name = "label_EnableDataComms";
            this.label_EnableDataComms.Size = new System.Drawing.Size(150, 17);
            this.label_EnableDataComms.Text = "Enable data comms";
            // 
            // checkBox_EnableDataComms
            // 
            this.checkBox_EnableDataComms.AutoSize = true;
            this.checkBox_EnableDataComms.Location = new System.Drawing.Point(165, 46);
            this.checkBox_EnableDataComms.Name = "checkBox_EnableDataComms";
            this.checkBox_EnableDataComms.TabIndex = 1;
            this.checkBox_EnableDataComms.UseVisualStyleBackColor = true;
            this.checkBox_EnableDataComms.CheckedChanged += new System.EventHandler(this.checkBox_EnableDataComms_CheckedChanged);
            // 
            // label_EnableSmsFallback
            // 
            this.label_EnableSmsFallback.Location = new System.Drawing.Point(10, 75);
            this.label_EnableSmsFallback.Name = "label_EnableSmsFallback";
            this.label_EnableSmsFallback.Size = new System.Drawing.Size(150, 17);
            this.label_EnableSmsFallback.Text = "Enable SMS fallback";
            // 
            // checkBox_EnableSmsFallback
            // 
            this.checkBox_EnableSmsFallback.AutoSize = true;
            this.checkBox_EnableSmsFallback.Location = new System.Drawing.Point(165, 72);
            this.checkBox_EnableSmsFallback.Name = "checkBox_EnableSmsFallback";
            this.checkBox_EnableSmsFallback.TabIndex = 2;
            this.checkBox_EnableSmsFallback.UseVisualStyleBackColor = true;
            this.checkBox_EnableSmsFallback.CheckedChanged += new System.EventHandler(this.checkBox_EnableSmsFallback_CheckedChanged);
            // 
            // label_PackEventsSms
            // 
            this.label_PackEventsSms.Location = new System.Drawing.Point(10, 101);
            this.label_PackEventsSms.Name = "label_PackEventsSms";
            this.label_PackEventsSms.Size = new System.Drawing.Size(150, 17);
            this.label_PackEventsSms.Text = "Pack events in one SMS";
            // 
            // checkBox_PackEventsSms
            // 
            this.checkBox_PackEventsSms.AutoSize = true;
            this.checkBox_PackEventsSms.Location = new System.Drawing.Point(165, 98);
            this.checkBox_PackEventsSms.Name = "checkBox_PackEventsSms";
            this.checkBox_PackEventsSms.TabIndex = 3;
            this.checkBox_PackEventsSms.UseVisualStyleBackColor = true;
            this.checkBox_PackEventsSms.CheckedChanged += new System.EventHandler(this.checkBox_PackEventsSms_CheckedChanged);
            // 
            // label_MaxSmsEventsDay
            // 
            this.label_MaxSmsEventsDay.Location = new System.Drawing.Point(10, 127);
            this.label_MaxSmsEventsDay.Name = "label_MaxSmsEventsDay";
            this.label_MaxSmsEventsDay.Size = new System.Drawing.Size(150, 17);
            this.label_MaxSmsEventsDay.Text = "Max SMS events / day";
            // 
            // numericUpDown_MaxSmsEventsDay
            // 
            this.numericUpDown_MaxSmsEventsDay.Location = new System.Drawing.Point(165, 124);
            this.numericUpDown_MaxSmsEventsDay.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_MaxSmsEventsDay.Name = "numericUpDown_MaxSmsEventsDay";
            this.numericUpDown_MaxSmsEventsDay.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_MaxSmsEventsDay.TabIndex = 4;
            this.numericUpDown_MaxSmsEventsDay.ValueChanged += new System.EventHandler(this.numericUpDown_MaxSmsEventsDay_ValueChanged);
            // 
            // label_HeartbeatInterval
            // 
            this.label_HeartbeatInterval.Location = new System.Drawing.Point(10, 153);
            this.label_HeartbeatInterval.Name = "label_HeartbeatInterval";
            this.label_HeartbeatInterval.Size = new System.Drawing.Size(150, 17);
            this.label_HeartbeatInterval.Text = "Heartbeat interval";
            // 
            // comboBox_HeartbeatInterval
            // 
            this.comboBox_HeartbeatInterval.FormattingEnabled = true;
            this.comboBox_HeartbeatInterval.Items.AddRange(new object[] {
            "Never",
            "3 hours",
            "6 hours",
            "12 hours",
            "24 hours"});
            this.comboBox_HeartbeatInterval.Location = new System.Drawing.Point(165, 150);
            this.comboBox_HeartbeatInterval.Name = "comboBox_HeartbeatInterval";
            this.comboBox_HeartbeatInterval.Size = new System.Drawing.Size(100, 21);
            this.comboBox_HeartbeatInterval.TabIndex = 5;
            this.comboBox_HeartbeatInterval.SelectedIndexChanged += new System.EventHandler(this.comboBox_HeartbeatInterval_SelectedIndexChanged);
            // 
            // label_EnableSystemLogFile
            // 
            this.label_EnableSystemLogFile.Location = new System.Drawing.Point(10, 179);
            this.label_EnableSystemLogFile.Name = "label_EnableSystemLogFile";
            this.label_EnableSystemLogFile.Size = new System.Drawing.Size(150, 17);
            this.label_EnableSystemLogFile.Text = "Enable system log file";
            // 
            // checkBox_EnableSystemLogFile
            // 
            this.checkBox_EnableSystemLogFile.AutoSize = true;
            this.checkBox_EnableSystemLogFile.Location = new System.Drawing.Point(165, 176);
            this.checkBox_EnableSystemLogFile.Name = "checkBox_EnableSystemLogFile";
            this.checkBox_EnableSystemLogFile.TabIndex = 6;
            this.checkBox_EnableSystemLogFile.UseVisualStyleBackColor = true;
            this.checkBox_EnableSystemLogFile.CheckedChanged += new System.EventHandler(this.checkBox_EnableSystemLogFile_CheckedChanged);
            // 
            // label_EnablePositioning
            // 
            this.label_EnablePositioning.Location = new System.Drawing.Point(10, 205);
            this.label_EnablePositioning.Name = "label_EnablePositioning";
            this.label_EnablePositioning.Size = new System.Drawing.Size(150, 17);
            this.label_EnablePositioning.Text = "Enable positioning";
            // 
            // checkBox_EnablePositioning
            // 
            this.checkBox_EnablePositioning.AutoSize = true;
            this.checkBox_EnablePositioning.Location = new System.Drawing.Point(165, 202);
            this.checkBox_EnablePositioning.Name = "checkBox_EnablePositioning";
            this.checkBox_EnablePositioning.TabIndex = 7;
            this.checkBox_EnablePositioning.UseVisualStyleBackColor = true;
            this.checkBox_EnablePositioning.CheckedChanged += new System.EventHandler(this.checkBox_EnablePositioning_CheckedChanged);
            // 
            // label_LidOpen
            // 
            this.label_LidOpen.Location = new System.Drawing.Point(10, 231);
            this.label_LidOpen.Name = "label_LidOpen";
            this.label_LidOpen.Size = new System.Drawing.Size(150, 17);
            this.label_LidOpen.Text = "Lid open cycles";
            // 
            // textBox_lidOpen
            // 
            this.textBox_lidOpen.Location = new System.Drawing.Point(165, 228);
            this.textBox_lidOpen.Name = "textBox_lidOpen";
            this.textBox_lidOpen.Size = new System.Drawing.Size(60, 20);
            this.textBox_lidOpen.Text = "0";
            this.textBox_lidOpen.TabIndex = 8;
            // 
            // labelWarn
            // 
            this.labelWarn.ForeColor = System.Drawing.Color.Red;
            this.labelWarn.Location = new System.Drawing.Point(10, 254);
            this.labelWarn.Name = "labelWarn";
            this.labelWarn.Size = new System.Drawing.Size(340, 17);
            this.labelWarn.Text = "Configuration changed: send it to the device";
            this.labelWarn.Visible = false;
            // 
            // groupBox_EventLog
            // 
            this.groupBox_EventLog.Controls.Add(this.label_EventLogTotal);
            this.groupBox_EventLog.Controls.Add(this.textBox_EventLogTotal);
            this.groupBox_EventLog.Controls.Add(this.button_EventLogDownload);
            this.groupBox_EventLog.Controls.Add(this.button_EventLogErase);
            this.groupBox_EventLog.Controls.Add(this.button_EventLogView);
            this.groupBox_EventLog.Controls.Add(this.progressBar_EventLogDownload);
            this.groupBox_EventLog.Location = new System.Drawing.Point(390, 320);
            this.groupBox_EventLog.Name = "groupBox_EventLog";
            this.groupBox_EventLog.Size = new System.Drawing.Size(370, 110);
            this.groupBox_EventLog.Text = "Event log";
            this.groupBox_EventLog.TabIndex = 4;
            // 
            // label_EventLogTotal
            // 
            this.label_EventLogTotal.Location = new System.Drawing.Point(10, 23);
            this.label_EventLogTotal.Name = "label_EventLogTotal";
            this.label_EventLogTotal.Size = new System.Drawing.Size(110, 17);
            this.label_EventLogTotal.Text = "Entries";
            // 
            // textBox_EventLogTotal
            // 
            this.textBox_EventLogTotal.Location = new System.Drawing.Point(125, 20);
            this.textBox_EventLogTotal.Name = "textBox_EventLogTotal";
            this.textBox_EventLogTotal.ReadOnly = true;
            this.textBox_EventLogTotal.Size = new System.Drawing.Size(60, 20);
            this.textBox_EventLogTotal.TabIndex = 0;
            // 
            // button_EventLogDownload
            // 
            this.button_EventLogDownload.Enabled = false;
            this.button_EventLogDownload.Location = new System.Drawing.Point(10, 48);
            this.button_EventLogDownload.Name = "button_EventLogDownload";
            this.button_EventLogDownload.Size = new System.Drawing.Size(110, 23);
            this.button_EventLogDownload.Text = "Download";
            this.button_EventLogDownload.TabIndex = 1;
            this.button_EventLogDownload.UseVisualStyleBackColor = true;
            this.button_EventLogDownload.Click += new System.EventHandler(this.button_EventLogDownload_Click);
            // 
            // button_EventLogErase
            // 
            this.button_EventLogErase.Enabled = false;
            this.button_EventLogErase.Location = new System.Drawing.Point(125, 48);
            this.button_EventLogErase.Name = "button_EventLogErase";
            this.button_EventLogErase.Size = new System.Drawing.Size(110, 23);
            this.button_EventLogErase.Text = "Erase";
            this.button_EventLogErase.TabIndex = 2;
            this.button_EventLogErase.UseVisualStyleBackColor = true;
            this.button_EventLogErase.Click += new System.EventHandler(this.button_LogMedErase_Click);
            // 
            // button_EventLogView
            // 
            this.button_EventLogView.Location = new System.Drawing.Point(240, 48);
            this.button_EventLogView.Name = "button_EventLogView";
            this.button_EventLogView.Size = new System.Drawing.Size(110, 23);
            this.button_EventLogView.Text = "View...";
            this.button_EventLogView.TabIndex = 3;
            this.button_EventLogView.UseVisualStyleBackColor = true;
            this.button_EventLogView.Click += new System.EventHandler(this.button_EventLogView_Click);
            // 
            // progressBar_EventLogDownload
            // 
            this.progressBar_EventLogDownload.Location = new System.Drawing.Point(10, 80);
            this.progressBar_EventLogDownload.Name = "progressBar_EventLogDownload";
            this.progressBar_EventLogDownload.Size = new System.Drawing.Size(350, 16);
            this.progressBar_EventLogDownload.TabIndex = 4;
            // 
            // groupBox_SystemLog
            // 
            this.groupBox_SystemLog.Controls.Add(this.label_SystemLogUsed);
            this.groupBox_SystemLog.Controls.Add(this.textBox_SystemLogUsed);
            this.groupBox_SystemLog.Controls.Add(this.label_SystemLogCount);
            this.groupBox_SystemLog.Controls.Add(this.button_SystemLogDownload);
            this.groupBox_SystemLog.Controls.Add(this.button_SystemLogErase);
            this.groupBox_SystemLog.Controls.Add(this.button_SystemLogView);
            this.groupBox_SystemLog.Controls.Add(this.progressBar_SystemLogDownload);
            this.groupBox_SystemLog.Location = new System.Drawing.Point(390, 435);
            this.groupBox_SystemLog.Name = "groupBox_SystemLog";
            this.groupBox_SystemLog.Size = new System.Drawing.Size(370, 110);
            this.groupBox_SystemLog.Text = "System log";
            this.groupBox_SystemLog.TabIndex = 5;
            // 
            // label_SystemLogUsed
            // 
            this.label_SystemLogUsed.Location = new System.Drawing.Point(10, 23);
            this.label_SystemLogUsed.Name = "label_SystemLogUsed";
            this.label_SystemLogUsed.Size = new System.Drawing.Size(110, 17);
            this.label_SystemLogUsed.Text = "Used";
            // 
            // textBox_SystemLogUsed
            // 
            this.textBox_SystemLogUsed.Location = new System.Drawing.Point(125, 20);
            this.textBox_SystemLogUsed.Name = "textBox_SystemLogUsed";
            this.textBox_SystemLogUsed.ReadOnly = true;
            this.textBox_SystemLogUsed.Size = new System.Drawing.Size(60, 20);
            this.textBox_SystemLogUsed.TabIndex = 0;
            // 
            // label_SystemLogCount
            // 
            this.label_SystemLogCount.Location = new System.Drawing.Point(190, 23);
            this.label_SystemLogCount.Name = "label_SystemLogCount";
            this.label_SystemLogCount.Size = new System.Drawing.Size(80, 17);
            this.label_SystemLogCount.Text = "";
            // 
            // button_SystemLogDownload
            // 
            this.button_SystemLogDownload.Enabled = false;
            this.button_SystemLogDownload.Location = new System.Drawing.Point(10, 48);
            this.button_SystemLogDownload.Name = "button_SystemLogDownload";
            this.button_SystemLogDownload.Size = new System.Drawing.Size(110, 23);
            this.button_SystemLogDownload.Text = "Download";
            this.button_SystemLogDownload.TabIndex = 1;
            this.button_SystemLogDownload.UseVisualStyleBackColor = true;
            this.button_SystemLogDownload.Click += new System.EventHandler(this.button_SystemLogDownload_Click);
            // 
            // button_SystemLogErase
            // 
            this.button_SystemLogErase.Enabled = false;
            this.button_SystemLogErase.Location = new System.Drawing.Point(125, 48);
            this.button_SystemLogErase.Name = "button_SystemLogErase";
            this.button_SystemLogErase.Size = new System.Drawing.Size(110, 23);
            this.button_SystemLogErase.Text = "Erase";
            this.button_SystemLogErase.TabIndex = 2;
            this.button_SystemLogErase.UseVisualStyleBackColor = true;
            this.button_SystemLogErase.Click += new System.EventHandler(this.button_SystemLogErase_Click);
            // 
            // button_SystemLogView
            // 
            this.button_SystemLogView.Location = new System.Drawing.Point(240, 48);
            this.button_SystemLogView.Name = "button_SystemLogView";
            this.button_SystemLogView.Size = new System.Drawing.Size(110, 23);
            this.button_SystemLogView.Text = "View...";
            this.button_SystemLogView.TabIndex = 3;
            this.button_SystemLogView.UseVisualStyleBackColor = true;
            this.button_SystemLogView.Click += new System.EventHandler(this.button_SystemLogView_Click);
            // 
            // progressBar_SystemLogDownload
            // 
            this.progressBar_SystemLogDownload.Location = new System.Drawing.Point(10, 80);
            this.progressBar_SystemLogDownload.Name = "progressBar_SystemLogDownload";
            this.progressBar_SystemLogDownload.Size = new System.Drawing.Size(350, 16);
            this.progressBar_SystemLogDownload.TabIndex = 4;
            // 
            // groupBox_Gsm
            // 
            this.groupBox_Gsm.Controls.Add(this.label_SimEnabled);
            this.groupBox_Gsm.Controls.Add(this.checkBox_SimEnabled);
            this.groupBox_Gsm.Controls.Add(this.label_SimPin);
            this.groupBox_Gsm.Controls.Add(this.textBox_SimPin);
            this.groupBox_Gsm.Controls.Add(this.label_SimPuk);
            this.groupBox_Gsm.Controls.Add(this.textBox_SimPuk);
            this.groupBox_Gsm.Controls.Add(this.label_Msisdn);
            this.groupBox_Gsm.Controls.Add(this.textBox_Msisdn);
            this.groupBox_Gsm.Controls.Add(this.label_GprsAccessPoint);
            this.groupBox_Gsm.Controls.Add(this.textBox_GprsAccessPoint);
            this.groupBox_Gsm.Controls.Add(this.label_GprsUsername);
            this.groupBox_Gsm.Controls.Add(this.textBox_GprsUsername);
            this.groupBox_Gsm.Controls.Add(this.label_GprsPassword);
            this.groupBox_Gsm.Controls.Add(this.textBox_GprsPassword);
            this.groupBox_Gsm.Controls.Add(this.label_DnsPrimary);
            this.groupBox_Gsm.Controls.Add(this.textBox_DnsPrimary);
            this.groupBox_Gsm.Controls.Add(this.label_DnsSecondary);
            this.groupBox_Gsm.Controls.Add(this.textBox_DnsSecondary);
            this.groupBox_Gsm.Controls.Add(this.label_ServerAddress);
            this.groupBox_Gsm.Controls.Add(this.textBox_ServerAddress);
            this.groupBox_Gsm.Controls.Add(this.label_CommsProto);
            this.groupBox_Gsm.Controls.Add(this.radioButton_CommsProtoHttp);
            this.groupBox_Gsm.Controls.Add(this.radioButton_CommsProtoTcpIp);
            this.groupBox_Gsm.Controls.Add(this.label_SmsServiceCentre);
            this.groupBox_Gsm.Controls.Add(this.textBox_SmsServiceCentre);
            this.groupBox_Gsm.Controls.Add(this.label_SmsTrustedNumber);
            this.groupBox_Gsm.Controls.Add(this.textBox_SmsTrustedNumber);
            this.groupBox_Gsm.Controls.Add(this.label_SmsKeyword);
            this.groupBox_Gsm.Controls.Add(this.textBox_SmsKeyword);
            this.groupBox_Gsm.Controls.Add(this.button_Advanced);
            this.groupBox_Gsm.Controls.Add(this.label_UssdCommand);
            this.groupBox_Gsm.Controls.Add(this.textBox_UssdCommand);
            this.groupBox_Gsm.Controls.Add(this.label_UssdReplyStartPos);
            this.groupBox_Gsm.Controls.Add(this.numericUpDown_UssdReplyStartPos);
            this.groupBox_Gsm.Controls.Add(this.label_UssdReplyLen);
            this.groupBox_Gsm.Controls.Add(this.numericUpDown_UssdReplyLen);
            this.groupBox_Gsm.Controls.Add(this.button_SendGsmConfig);
            this.groupBox_Gsm.Location = new System.Drawing.Point(770, 30);
            this.groupBox_Gsm.Name = "groupBox_Gsm";
            this.groupBox_Gsm.Size = new System.Drawing.Size(390, 510);
            this.groupBox_Gsm.Text = "GSM configuration";
            this.groupBox_Gsm.TabIndex = 6;
            // 
            // label_SimEnabled
            // 
            this.label_SimEnabled.Location = new System.Drawing.Point(10, 23);
            this.label_SimEnabled.Name = "label_SimEnabled";
            this.label_SimEnabled.Size = new System.Drawing.Size(130, 17);
            this.label_SimEnabled.Text = "SIM PIN enabled";
            // 
            // checkBox_SimEnabled
            // 
            this.checkBox_SimEnabled.AutoSize = true;
            this.checkBox_SimEnabled.Location = new System.Drawing.Point(145, 20);
            this.checkBox_SimEnabled.Name = "checkBox_SimEnabled";
            this.checkBox_SimEnabled.TabIndex = 0;
            this.checkBox_SimEnabled.UseVisualStyleBackColor = true;
            this.checkBox_SimEnabled.Click += new System.EventHandler(this.checkBox_SimEnabled_Click);
            this.checkBox_SimEnabled.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.checkBox_SimEnabled_KeyPress);
            // 
            // label_SimPin
            // 
            this.label_SimPin.Location = new System.Drawing.Point(10, 50);
            this.label_SimPin.Name = "label_SimPin";
            this.label_SimPin.Size = new System.Drawing.Size(130, 17);
            this.label_SimPin.Text = "SIM PIN";
            // 
            // textBox_SimPin
            // 
            this.textBox_SimPin.Location = new System.Drawing.Point(145, 47);
            this.textBox_SimPin.Name = "textBox_SimPin";
            this.textBox_SimPin.Size = new System.Drawing.Size(200, 20);
            this.textBox_SimPin.TabIndex = 1;
            this.textBox_SimPin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_SimPin_KeyPress);
            // 
            // label_SimPuk
            // 
            this.label_SimPuk.Location = new System.Drawing.Point(10, 77);
            this.label_SimPuk.Name = "label_SimPuk";
            this.label_SimPuk.Size = new System.Drawing.Size(130, 17);
            this.label_SimPuk.Text = "SIM PUK";
            // 
            // textBox_SimPuk
            // 
            this.textBox_SimPuk.Location = new System.Drawing.Point(145, 74);
            this.textBox_SimPuk.Name = "textBox_SimPuk";
            this.textBox_SimPuk.Size = new System.Drawing.Size(200, 20);
            this.textBox_SimPuk.TabIndex = 2;
            this.textBox_SimPuk.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_SimPuk_KeyPress);
            // 
            // label_Msisdn
            // 
            this.label_Msisdn.Location = new System.Drawing.Point(10, 104);
            this.label_Msisdn.Name = "label_Msisdn";
            this.label_Msisdn.Size = new System.Drawing.Size(130, 17);
            this.label_Msisdn.Text = "MSISDN";
            // 
            // textBox_Msisdn
            // 
            this.textBox_Msisdn.Enabled = false;
            this.textBox_Msisdn.Location = new System.Drawing.Point(145, 101);
            this.textBox_Msisdn.Name = "textBox_Msisdn";
            this.textBox_Msisdn.ReadOnly = true;
            this.textBox_Msisdn.Size = new System.Drawing.Size(200, 20);
            this.textBox_Msisdn.TabIndex = 3;
            this.textBox_Msisdn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_Msisdn_KeyPress);
            // 
            // label_GprsAccessPoint
            // 
            this.label_GprsAccessPoint.Location = new System.Drawing.Point(10, 131);
            this.label_GprsAccessPoint.Name = "label_GprsAccessPoint";
            this.label_GprsAccessPoint.Size = new System.Drawing.Size(130, 17);
            this.label_GprsAccessPoint.Text = "GPRS access point";
            // 
            // textBox_GprsAccessPoint
            // 
            this.textBox_GprsAccessPoint.Location = new System.Drawing.Point(145, 128);
            this.textBox_GprsAccessPoint.Name = "textBox_GprsAccessPoint";
            this.textBox_GprsAccessPoint.Size = new System.Drawing.Size(200, 20);
            this.textBox_GprsAccessPoint.TabIndex = 4;
            this.textBox_GprsAccessPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_GprsAccessPoint_KeyPress);
            // 
            // label_GprsUsername
            // 
            this.label_GprsUsername.Location = new System.Drawing.Point(10, 158);
            this.label_GprsUsername.Name = "label_GprsUsername";
            this.label_GprsUsername.Size = new System.Drawing.Size(130, 17);
            this.label_GprsUsername.Text = "GPRS username";
            // 
            // textBox_GprsUsername
            // 
            this.textBox_GprsUsername.Location = new System.Drawing.Point(145, 155);
            this.textBox_GprsUsername.Name = "textBox_GprsUsername";
            this.textBox_GprsUsername.Size = new System.Drawing.Size(200, 20);
            this.textBox_GprsUsername.TabIndex = 5;
            this.textBox_GprsUsername.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_GprsUsername_KeyPress);
            // 
            // label_GprsPassword
            // 
            this.label_GprsPassword.Location = new System.Drawing.Point(10, 185);
            this.label_GprsPassword.Name = "label_GprsPassword";
            this.label_GprsPassword.Size = new System.Drawing.Size(130, 17);
            this.label_GprsPassword.Text = "GPRS password";
            // 
            // textBox_GprsPassword
            // 
            this.textBox_GprsPassword.Location = new System.Drawing.Point(145, 182);
            this.textBox_GprsPassword.Name = "textBox_GprsPassword";
            this.textBox_GprsPassword.Size = new System.Drawing.Size(200, 20);
            this.textBox_GprsPassword.TabIndex = 6;
            this.textBox_GprsPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_GprsPassword_KeyPress);
            // 
            // label_DnsPrimary
            // 
            this.label_DnsPrimary.Location = new System.Drawing.Point(10, 212);
            this.label_DnsPrimary.Name = "label_DnsPrimary";
            this.label_DnsPrimary.Size = new System.Drawing.Size(130, 17);
            this.label_DnsPrimary.Text = "Primary DNS";
            // 
            // textBox_DnsPrimary
            // 
            this.textBox_DnsPrimary.Location = new System.Drawing.Point(145, 209);
            this.textBox_DnsPrimary.Name = "textBox_DnsPrimary";
            this.textBox_DnsPrimary.Size = new System.Drawing.Size(200, 20);
            this.textBox_DnsPrimary.TabIndex = 7;
            this.textBox_DnsPrimary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_DnsPrimary_KeyPress);
            // 
            // label_DnsSecondary
            // 
            this.label_DnsSecondary.Location = new System.Drawing.Point(10, 239);
            this.label_DnsSecondary.Name = "label_DnsSecondary";
            this.label_DnsSecondary.Size = new System.Drawing.Size(130, 17);
            this.label_DnsSecondary.Text = "Secondary DNS";
            // 
            // textBox_DnsSecondary
            // 
            this.textBox_DnsSecondary.Location = new System.Drawing.Point(145, 236);
            this.textBox_DnsSecondary.Name = "textBox_DnsSecondary";
            this.textBox_DnsSecondary.Size = new System.Drawing.Size(200, 20);
            this.textBox_DnsSecondary.TabIndex = 8;
            this.textBox_DnsSecondary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_DnsSecondary_KeyPress);
            // 
            // label_ServerAddress
            // 
            this.label_ServerAddress.Location = new System.Drawing.Point(10, 266);
            this.label_ServerAddress.Name = "label_ServerAddress";
            this.label_ServerAddress.Size = new System.Drawing.Size(130, 17);
            this.label_ServerAddress.Text = "Server address";
            // 
            // textBox_ServerAddress
            // 
            this.textBox_ServerAddress.Location = new System.Drawing.Point(145, 263);
            this.textBox_ServerAddress.Name = "textBox_ServerAddress";
            this.textBox_ServerAddress.Size = new System.Drawing.Size(200, 20);
            this.textBox_ServerAddress.TabIndex = 9;
            this.textBox_ServerAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_ServerAddress_KeyPress);
            // 
            // label_CommsProto
            // 
            this.label_CommsProto.Location = new System.Drawing.Point(10, 293);
            this.label_CommsProto.Name = "label_CommsProto";
            this.label_CommsProto.Size = new System.Drawing.Size(130, 17);
            this.label_CommsProto.Text = "Protocol";
            // 
            // radioButton_CommsProtoHttp
            // 
            this.radioButton_CommsProtoHttp.Location = new System.Drawing.Point(145, 290);
            this.radioButton_CommsProtoHttp.Name = "radioButton_CommsProtoHttp";
            this.radioButton_CommsProtoHttp.Size = new System.Drawing.Size(65, 20);
            this.radioButton_CommsProtoHttp.Text = "HTTP";
            this.radioButton_CommsProtoHttp.TabIndex = 10;
            this.radioButton_CommsProtoHttp.UseVisualStyleBackColor = true;
            this.radioButton_CommsProtoHttp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radioButton_CommsProtoHttp_KeyPress);
            // 
            // radioButton_CommsProtoTcpIp
            // 
            this.radioButton_CommsProtoTcpIp.Location = new System.Drawing.Point(235, 290);
            this.radioButton_CommsProtoTcpIp.Name = "radioButton_CommsProtoTcpIp";
            this.radioButton_CommsProtoTcpIp.Size = new System.Drawing.Size(80, 20);
            this.radioButton_CommsProtoTcpIp.Text = "TCP/IP";
            this.radioButton_CommsProtoTcpIp.TabIndex = 11;
            this.radioButton_CommsProtoTcpIp.UseVisualStyleBackColor = true;
            this.radioButton_CommsProtoTcpIp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radioButton_CommsProtoTcpIp_KeyPress);
            // 
            // label_SmsServiceCentre
            // 
            this.label_SmsServiceCentre.Location = new System.Drawing.Point(10, 320);
            this.label_SmsServiceCentre.Name = "label_SmsServiceCentre";
            this.label_SmsServiceCentre.Size = new System.Drawing.Size(130, 17);
            this.label_SmsServiceCentre.Text = "SMS service centre";
            // 
            // textBox_SmsServiceCentre
            // 
            this.textBox_SmsServiceCentre.Location = new System.Drawing.Point(145, 317);
            this.textBox_SmsServiceCentre.Name = "textBox_SmsServiceCentre";
            this.textBox_SmsServiceCentre.Size = new System.Drawing.Size(200, 20);
            this.textBox_SmsServiceCentre.TabIndex = 12;
            this.textBox_SmsServiceCentre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_SmsServiceCentre_KeyPress);
            // 
            // label_SmsTrustedNumber
            // 
            this.label_SmsTrustedNumber.Location = new System.Drawing.Point(10, 347);
            this.label_SmsTrustedNumber.Name = "label_SmsTrustedNumber";
            this.label_SmsTrustedNumber.Size = new System.Drawing.Size(130, 17);
            this.label_SmsTrustedNumber.Text = "SMS trusted number";
            // 
            // textBox_SmsTrustedNumber
            // 
            this.textBox_SmsTrustedNumber.Location = new System.Drawing.Point(145, 344);
            this.textBox_SmsTrustedNumber.Name = "textBox_SmsTrustedNumber";
            this.textBox_SmsTrustedNumber.Size = new System.Drawing.Size(200, 20);
            this.textBox_SmsTrustedNumber.TabIndex = 13;
            this.textBox_SmsTrustedNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_SmsTrustedNumber_KeyPress);
            // 
            // label_SmsKeyword
            // 
            this.label_SmsKeyword.Location = new System.Drawing.Point(10, 374);
            this.label_SmsKeyword.Name = "label_SmsKeyword";
            this.label_SmsKeyword.Size = new System.Drawing.Size(130, 17);
            this.label_SmsKeyword.Text = "SMS keyword";
            // 
            // textBox_SmsKeyword
            // 
            this.textBox_SmsKeyword.Location = new System.Drawing.Point(145, 371);
            this.textBox_SmsKeyword.Name = "textBox_SmsKeyword";
            this.textBox_SmsKeyword.Size = new System.Drawing.Size(100, 20);
            this.textBox_SmsKeyword.TabIndex = 14;
            this.textBox_SmsKeyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_SmsKeyword_KeyPress);
            // 
            // button_Advanced
            // 
            this.button_Advanced.Location = new System.Drawing.Point(250, 371);
            this.button_Advanced.Name = "button_Advanced";
            this.button_Advanced.Size = new System.Drawing.Size(95, 23);
            this.button_Advanced.Text = "Advanced...";
            this.button_Advanced.TabIndex = 15;
            this.button_Advanced.UseVisualStyleBackColor = true;
            this.button_Advanced.Click += new System.EventHandler(this.button_Advanced_Click);
            // 
            // label_UssdCommand
            // 
            this.label_UssdCommand.Location = new System.Drawing.Point(10, 401);
            this.label_UssdCommand.Name = "label_UssdCommand";
            this.label_UssdCommand.Size = new System.Drawing.Size(130, 17);
            this.label_UssdCommand.Text = "USSD command";
            // 
            // textBox_UssdCommand
            // 
            this.textBox_UssdCommand.Location = new System.Drawing.Point(145, 398);
            this.textBox_UssdCommand.Name = "textBox_UssdCommand";
            this.textBox_UssdCommand.Size = new System.Drawing.Size(200, 20);
            this.textBox_UssdCommand.TabIndex = 16;
            this.textBox_UssdCommand.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_UssdCommand_KeyPress);
            // 
            // label_UssdReplyStartPos
            // 
            this.label_UssdReplyStartPos.Location = new System.Drawing.Point(10, 428);
            this.label_UssdReplyStartPos.Name = "label_UssdReplyStartPos";
            this.label_UssdReplyStartPos.Size = new System.Drawing.Size(130, 17);
            this.label_UssdReplyStartPos.Text = "USSD reply start";
            // 
            // numericUpDown_UssdReplyStartPos
            // 
            this.numericUpDown_UssdReplyStartPos.Location = new System.Drawing.Point(145, 425);
            this.numericUpDown_UssdReplyStartPos.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_UssdReplyStartPos.Name = "numericUpDown_UssdReplyStartPos";
            this.numericUpDown_UssdReplyStartPos.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_UssdReplyStartPos.TabIndex = 17;
            this.numericUpDown_UssdReplyStartPos.Click += new System.EventHandler(this.numericUpDown_UssdReplyStartPos_Click);
            // 
            // label_UssdReplyLen
            // 
            this.label_UssdReplyLen.Location = new System.Drawing.Point(10, 455);
            this.label_UssdReplyLen.Name = "label_UssdReplyLen";
            this.label_UssdReplyLen.Size = new System.Drawing.Size(130, 17);
            this.label_UssdReplyLen.Text = "USSD reply length";
            // 
            // numericUpDown_UssdReplyLen
            // 
            this.numericUpDown_UssdReplyLen.Location = new System.Drawing.Point(145, 452);
            this.numericUpDown_UssdReplyLen.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_UssdReplyLen.Name = "numericUpDown_UssdReplyLen";
            this.numericUpDown_UssdReplyLen.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_UssdReplyLen.TabIndex = 18;
            this.numericUpDown_UssdReplyLen.Click += new System.EventHandler(this.numericUpDown_UssdReplyLen_Click);
            // 
            // button_SendGsmConfig
            // 
            this.button_SendGsmConfig.Enabled = false;
            this.button_SendGsmConfig.Location = new System.Drawing.Point(145, 479);
            this.button_SendGsmConfig.Name = "button_SendGsmConfig";
            this.button_SendGsmConfig.Size = new System.Drawing.Size(200, 23);
            this.button_SendGsmConfig.Text = "Send config to device";
            this.button_SendGsmConfig.TabIndex = 19;
            this.button_SendGsmConfig.UseVisualStyleBackColor = true;
            this.button_SendGsmConfig.Click += new System.EventHandler(this.button_SendGsmConfig_Click);
            // 
            // groupBox_Events
            // 
            this.groupBox_Events.Controls.Add(this.listBox_Events);
            this.groupBox_Events.Controls.Add(this.progressBarEventUpload);
            this.groupBox_Events.Location = new System.Drawing.Point(390, 550);
            this.groupBox_Events.Name = "groupBox_Events";
            this.groupBox_Events.Size = new System.Drawing.Size(770, 190);
            this.groupBox_Events.Text = "Events";
            this.groupBox_Events.TabIndex = 7;
            // 
            // listBox_Events
            // 
            this.listBox_Events.HorizontalScrollbar = true;
            this.listBox_Events.Location = new System.Drawing.Point(10, 20);
            this.listBox_Events.Name = "listBox_Events";
            this.listBox_Events.Size = new System.Drawing.Size(750, 134);
            this.listBox_Events.TabIndex = 0;
            // 
            // progressBarEventUpload
            // 
            this.progressBarEventUpload.Location = new System.Drawing.Point(10, 162);
            this.progressBarEventUpload.Name = "progressBarEventUpload";
            this.progressBarEventUpload.Size = new System.Drawing.Size(750, 16);
            this.progressBarEventUpload.Visible = false;
            this.progressBarEventUpload.TabIndex = 1;
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1170, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_FileLoadCfg,
            this.ToolStripMenuItem_FileSaveCfg,
            this.processEventsToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // toolStripMenuItem_FileLoadCfg
            // 
            this.toolStripMenuItem_FileLoadCfg.Name = "toolStripMenuItem_FileLoadCfg";
            this.toolStripMenuItem_FileLoadCfg.Text = "&Load configuration...";
            this.toolStripMenuItem_FileLoadCfg.Click += new System.EventHandler(this.toolStripMenuItem_FileLoadCfg_Click);
            // 
            // ToolStripMenuItem_FileSaveCfg
            // 
            this.ToolStripMenuItem_FileSaveCfg.Name = "ToolStripMenuItem_FileSaveCfg";
            this.ToolStripMenuItem_FileSaveCfg.Text = "&Save configuration...";
            this.ToolStripMenuItem_FileSaveCfg.Click += new System.EventHandler(this.ToolStripMenuItem_FileSaveCfg_Click);
            // 
            // processEventsToolStripMenuItem
            // 
            this.processEventsToolStripMenuItem.Name = "processEventsToolStripMenuItem";
            this.processEventsToolStripMenuItem.Text = "&Process events...";
            this.processEventsToolStripMenuItem.Click += new System.EventHandler(this.OnProcessEvents);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.debugToolStripMenuItem,
            this.setSerialNrToolStripMenuItem,
            this.enterTestModeToolStripMenuItem,
            this.exitTestModeToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Text = "&Debug console";
            this.debugToolStripMenuItem.Click += new System.EventHandler(this.debugToolStripMenuItem_Click);
            // 
            // setSerialNrToolStripMenuItem
            // 
            this.setSerialNrToolStripMenuItem.Name = "setSerialNrToolStripMenuItem";
            this.setSerialNrToolStripMenuItem.Text = "Enable Admin Mode";
            this.setSerialNrToolStripMenuItem.Click += new System.EventHandler(this.OnSetSerialNr);
            // 
            // enterTestModeToolStripMenuItem
            // 
            this.enterTestModeToolStripMenuItem.Name = "enterTestModeToolStripMenuItem";
            this.enterTestModeToolStripMenuItem.Text = "Enter test mode";
            this.enterTestModeToolStripMenuItem.Click += new System.EventHandler(this.OnEnterTestMode);
            // 
            // exitTestModeToolStripMenuItem
            // 
            this.exitTestModeToolStripMenuItem.Name = "exitTestModeToolStripMenuItem";
            this.exitTestModeToolStripMenuItem.Text = "Exit test mode";
            this.exitTestModeToolStripMenuItem.Click += new System.EventHandler(this.OnExitTestMode);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // backgroundWorker_ProcessEvents
            // 
            this.backgroundWorker_ProcessEvents.WorkerReportsProgress = true;
            this.backgroundWorker_ProcessEvents.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnBackgroundDoWork);
            this.backgroundWorker_ProcessEvents.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnBackgroundDoProgressChanged);
            this.backgroundWorker_ProcessEvents.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnBackgroundDone);
            // 
            // timer_poll
            // 
            this.timer_poll.Interval = TIMER_POLL_INTERVAL_NORMAL;
            this.timer_poll.Tick += new System.EventHandler(this.timer_poll_Tick);
            // 
            // RetryTimer
            // 
            this.RetryTimer.Interval = 5000;
            this.RetryTimer.Tick += new System.EventHandler(this.RetryTimer_Tick);
            // 
            // RetryTimerE
            // 
            this.RetryTimerE.Interval = 3000;
            this.RetryTimerE.Tick += new System.EventHandler(this.RetryTimerE_Tick);
            // 
            // RetryTimerS
            // 
            this.RetryTimerS.Interval = 3000;
            this.RetryTimerS.Tick += new System.EventHandler(this.RetryTimerS_Tick);
            // 
            // usb
            // 
            this.usb.ProductId = 0x0001;
            this.usb.VendorId = 0x1209;
            this.usb.OnSpecifiedDeviceArrived += new System.EventHandler(this.usb_OnSpecifiedDeviceArrived);
            this.usb.OnSpecifiedDeviceRemoved += new System.EventHandler(this.usb_OnSpecifiedDeviceRemoved);
            this.usb.OnDataRecieved += new wp_usb_hid.DataRecievedEventHandler(this.usb_OnDataRecieved);
            this.usb.OnWpDebugDataRecieved += new wp_usb_hid.DataRecievedEventHandler(this.usb_OnWpDebugDataRecieved);
            this.usb.OnWpMessageDataRecieved += new wp_usb_hid.DataRecievedEventHandler(this.usb_OnWpMessageDataRecieved);
            this.usb.OnDataSend += new System.EventHandler(this.usb_OnDataSend);
            // 
            // Main
            // 
            this.ClientSize = new System.Drawing.Size(1170, 750);
            this.Controls.Add(this.groupBox_Status);
            this.Controls.Add(this.groupBox_Data);
            this.Controls.Add(this.groupBox_Firmware);
            this.Controls.Add(this.groupBox_Reporting);
            this.Controls.Add(this.groupBox_EventLog);
            this.Controls.Add(this.groupBox_SystemLog);
            this.Controls.Add(this.groupBox_Gsm);
            this.Controls.Add(this.groupBox_Events);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.Text = "Talviria Configuration";
            this.Load += new System.EventHandler(this.Main_Load);
            this.groupBox_Status.ResumeLayout(false);
            this.groupBox_Status.PerformLayout();
            this.groupBox_Data.ResumeLayout(false);
            this.groupBox_Data.PerformLayout();
            this.groupBox_Firmware.ResumeLayout(false);
            this.groupBox_Firmware.PerformLayout();
            this.groupBox_Reporting.ResumeLayout(false);
            this.groupBox_Reporting.PerformLayout();
            this.groupBox_EventLog.ResumeLayout(false);
            this.groupBox_EventLog.PerformLayout();
            this.groupBox_SystemLog.ResumeLayout(false);
            this.groupBox_SystemLog.PerformLayout();
            this.groupBox_Gsm.ResumeLayout(false);
            this.groupBox_Gsm.PerformLayout();
            this.groupBox_Events.ResumeLayout(false);
            this.groupBox_Events.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxDataEventsDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxSmsEventsDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_UssdReplyStartPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_UssdReplyLen)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox_Status;
        private System.Windows.Forms.Label label_SerialNumber;
        private System.Windows.Forms.TextBox textBox_SerialNumber;
        private System.Windows.Forms.Label lbl_admin;
        private System.Windows.Forms.Label label_TimeDate;
        private System.Windows.Forms.TextBox textBox_TimeDate;
        private System.Windows.Forms.Button button_SetTime;
        private System.Windows.Forms.Label label_Battery;
        private System.Windows.Forms.TextBox textBox_BatteryVoltage;
        private System.Windows.Forms.Label label_BatteryVoltage;
        private System.Windows.Forms.Label label_Charger;
        private System.Windows.Forms.TextBox textBox_Charger;
        private System.Windows.Forms.Label label_GsmImei;
        private System.Windows.Forms.TextBox textBox_GsmImei;
        private System.Windows.Forms.Label label_GsmSignal;
        private System.Windows.Forms.TextBox textBox_GsmSignal;
        private System.Windows.Forms.Label label_ModemCsq;
        private System.Windows.Forms.Label label_SimId;
        private System.Windows.Forms.TextBox textBox_SimId;
        private System.Windows.Forms.Label label_ModemType;
        private System.Windows.Forms.TextBox textBox_ModemType;
        private System.Windows.Forms.Label label_ModemVersion;
        private System.Windows.Forms.TextBox textBox_ModemVersion;
        private System.Windows.Forms.Label label_GpsAvailable;
        private System.Windows.Forms.TextBox textBox_GpsAvailable;
        private System.Windows.Forms.Button button_Map;
        private System.Windows.Forms.Label label_FirmwareVer;
        private System.Windows.Forms.TextBox textBox_FirmwareVer;
        private System.Windows.Forms.Label label_HardwareVer;
        private System.Windows.Forms.TextBox textBox_HardwareVer;
        private System.Windows.Forms.Label label_PillboxStatus;
        private System.Windows.Forms.TextBox textBox_PillboxStatus;
        private System.Windows.Forms.Button button_Refresh;
        private System.Windows.Forms.GroupBox groupBox_Data;
        private System.Windows.Forms.Button button_SendTestDataEvent;
        private System.Windows.Forms.Button button_SendTestTimeSync;
        private System.Windows.Forms.Button button_SendTestHeartBeat;
        private System.Windows.Forms.ProgressBar progressBar_TestEvent;
        private System.Windows.Forms.TextBox textBox_TestEventStep;
        private System.Windows.Forms.TextBox textBox_DataStatus;
        private System.Windows.Forms.TextBox textBox_SmsStatus;
        private System.Windows.Forms.TextBox Que;
        private System.Windows.Forms.TextBox QueTracked;
        private System.Windows.Forms.TextBox QueE;
        private System.Windows.Forms.TextBox QueS;
        private System.Windows.Forms.TextBox pw;
        private System.Windows.Forms.GroupBox groupBox_Firmware;
        private System.Windows.Forms.Label label_UpdateFile;
        private System.Windows.Forms.TextBox textBox_UpdateFile;
        private System.Windows.Forms.Button button_UpdateFileBrowse;
        private System.Windows.Forms.Button button_FwUpload;
        private System.Windows.Forms.Button button_FwUploadAbort;
        private System.Windows.Forms.ProgressBar progressFWUpld;
        private System.Windows.Forms.GroupBox groupBox_Reporting;
        private System.Windows.Forms.Label label_MaxDataEventsDay;
        private System.Windows.Forms.NumericUpDown numericUpDown_MaxDataEventsDay;
        private System.Windows.Forms.Label label_EnableDataComms;
        private System.Windows.Forms.CheckBox checkBox_EnableDataComms;
        private System.Windows.Forms.Label label_EnableSmsFallback;
        private System.Windows.Forms.CheckBox checkBox_EnableSmsFallback;
        private System.Windows.Forms.Label label_PackEventsSms;
        private System.Windows.Forms.CheckBox checkBox_PackEventsSms;
        private System.Windows.Forms.Label label_MaxSmsEventsDay;
        private System.Windows.Forms.NumericUpDown numericUpDown_MaxSmsEventsDay;
        private System.Windows.Forms.Label label_HeartbeatInterval;
        private System.Windows.Forms.ComboBox comboBox_HeartbeatInterval;
        private System.Windows.Forms.Label label_EnableSystemLogFile;
        private System.Windows.Forms.CheckBox checkBox_EnableSystemLogFile;
        private System.Windows.Forms.Label label_EnablePositioning;
        private System.Windows.Forms.CheckBox checkBox_EnablePositioning;
        private System.Windows.Forms.Label label_LidOpen;
        private System.Windows.Forms.TextBox textBox_lidOpen;
        private System.Windows.Forms.Label labelWarn;
        private System.Windows.Forms.GroupBox groupBox_EventLog;
        private System.Windows.Forms.Label label_EventLogTotal;
        private System.Windows.Forms.TextBox textBox_EventLogTotal;
        private System.Windows.Forms.Button button_EventLogDownload;
        private System.Windows.Forms.Button button_EventLogErase;
        private System.Windows.Forms.Button button_EventLogView;
        private System.Windows.Forms.ProgressBar progressBar_EventLogDownload;
        private System.Windows.Forms.GroupBox groupBox_SystemLog;
        private System.Windows.Forms.Label label_SystemLogUsed;
        private System.Windows.Forms.TextBox textBox_SystemLogUsed;
        private System.Windows.Forms.Label label_SystemLogCount;
        private System.Windows.Forms.Button button_SystemLogDownload;
        private System.Windows.Forms.Button button_SystemLogErase;
        private System.Windows.Forms.Button button_SystemLogView;
        private System.Windows.Forms.ProgressBar progressBar_SystemLogDownload;
        private System.Windows.Forms.GroupBox groupBox_Gsm;
        private System.Windows.Forms.Label label_SimEnabled;
        private System.Windows.Forms.CheckBox checkBox_SimEnabled;
        private System.Windows.Forms.Label label_SimPin;
        private System.Windows.Forms.TextBox textBox_SimPin;
        private System.Windows.Forms.Label label_SimPuk;
        private System.Windows.Forms.TextBox textBox_SimPuk;
        private System.Windows.Forms.Label label_Msisdn;
        private System.Windows.Forms.TextBox textBox_Msisdn;
        private System.Windows.Forms.Label label_GprsAccessPoint;
        private System.Windows.Forms.TextBox textBox_GprsAccessPoint;
        private System.Windows.Forms.Label label_GprsUsername;
        private System.Windows.Forms.TextBox textBox_GprsUsername;
        private System.Windows.Forms.Label label_GprsPassword;
        private System.Windows.Forms.TextBox textBox_GprsPassword;
        private System.Windows.Forms.Label label_DnsPrimary;
        private System.Windows.Forms.TextBox textBox_DnsPrimary;
        private System.Windows.Forms.Label label_DnsSecondary;
        private System.Windows.Forms.TextBox textBox_DnsSecondary;
        private System.Windows.Forms.Label label_ServerAddress;
        private System.Windows.Forms.TextBox textBox_ServerAddress;
        private System.Windows.Forms.Label label_CommsProto;
        private System.Windows.Forms.RadioButton radioButton_CommsProtoHttp;
        private System.Windows.Forms.RadioButton radioButton_CommsProtoTcpIp;
        private System.Windows.Forms.Label label_SmsServiceCentre;
        private System.Windows.Forms.TextBox textBox_SmsServiceCentre;
        private System.Windows.Forms.Label label_SmsTrustedNumber;
        private System.Windows.Forms.TextBox textBox_SmsTrustedNumber;
        private System.Windows.Forms.Label label_SmsKeyword;
        private System.Windows.Forms.TextBox textBox_SmsKeyword;
        private System.Windows.Forms.Button button_Advanced;
        private System.Windows.Forms.Label label_UssdCommand;
        private System.Windows.Forms.TextBox textBox_UssdCommand;
        private System.Windows.Forms.Label label_UssdReplyStartPos;
        private System.Windows.Forms.NumericUpDown numericUpDown_UssdReplyStartPos;
        private System.Windows.Forms.Label label_UssdReplyLen;
        private System.Windows.Forms.NumericUpDown numericUpDown_UssdReplyLen;
        private System.Windows.Forms.Button button_SendGsmConfig;
        private System.Windows.Forms.GroupBox groupBox_Events;
        private System.Windows.Forms.ListBox listBox_Events;
        private System.Windows.Forms.ProgressBar progressBarEventUpload;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_FileLoadCfg;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_FileSaveCfg;
        private System.Windows.Forms.ToolStripMenuItem processEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setSerialNrToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enterTestModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitTestModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.ComponentModel.BackgroundWorker backgroundWorker_ProcessEvents;
        private System.Windows.Forms.Timer timer_poll;
        private System.Windows.Forms.Timer RetryTimer;
        private System.Windows.Forms.Timer RetryTimerE;
        private System.Windows.Forms.Timer RetryTimerS;
        private wp_usb_hid.UsbHidPort usb;
    }
}
