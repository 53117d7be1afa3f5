namespace BrateRix
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.grpConnection = new System.Windows.Forms.GroupBox();
            this.cbEndReports = new System.Windows.Forms.CheckBox();
            this.dtPickerEnd = new System.Windows.Forms.DateTimePicker();
            this.btnSendOne = new System.Windows.Forms.Button();
            this.lblInterval = new System.Windows.Forms.Label();
            this.lblDestIP = new System.Windows.Forms.Label();
            this.numInterval = new System.Windows.Forms.NumericUpDown();
            this.btnStart = new System.Windows.Forms.Button();
            this.txtDestIP = new System.Windows.Forms.TextBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.lblDestPort = new System.Windows.Forms.Label();
            this.numPort = new System.Windows.Forms.NumericUpDown();
            this.lblAckTimeout = new System.Windows.Forms.Label();
            this.numAckTimeout = new System.Windows.Forms.NumericUpDown();
            this.lstConnectionStatus = new System.Windows.Forms.ListBox();
            this.chkCorruptRandomByte = new System.Windows.Forms.CheckBox();
            this.nudCorruptBytesAmmount = new System.Windows.Forms.NumericUpDown();
            this.numConnections = new System.Windows.Forms.NumericUpDown();
            this.chkIllegalData = new System.Windows.Forms.CheckBox();
            this.lblConnections = new System.Windows.Forms.Label();
            this.cmbIllegalField = new System.Windows.Forms.ComboBox();
            this.cmbIllegalSizeMode = new System.Windows.Forms.ComboBox();
            this.chkIllegalSize = new System.Windows.Forms.CheckBox();
            this.grpMessage = new System.Windows.Forms.GroupBox();
            this.lblPayloadHeader = new System.Windows.Forms.Label();
            this.lblSender = new System.Windows.Forms.Label();
            this.cmbPayloadHeader = new System.Windows.Forms.ComboBox();
            this.txtSender = new System.Windows.Forms.TextBox();
            this.chkPayloadUseSystemTime = new System.Windows.Forms.CheckBox();
            this.lblTimestamp = new System.Windows.Forms.Label();
            this.dtpTimestamp = new System.Windows.Forms.DateTimePicker();
            this.grpPosition = new System.Windows.Forms.GroupBox();
            this.lblLatitude = new System.Windows.Forms.Label();
            this.txtLatitude = new System.Windows.Forms.TextBox();
            this.lblLongitude = new System.Windows.Forms.Label();
            this.txtLongitude = new System.Windows.Forms.TextBox();
            this.grpMotion = new System.Windows.Forms.GroupBox();
            this.cbUpdatePosition = new System.Windows.Forms.CheckBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.numSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblCourse = new System.Windows.Forms.Label();
            this.numCourse = new System.Windows.Forms.NumericUpDown();
            this.grpLog = new System.Windows.Forms.GroupBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.gbIE01 = new System.Windows.Forms.GroupBox();
            this.dtPickerIE01 = new System.Windows.Forms.DateTimePicker();
            this.chkTOSUseSystemTime = new System.Windows.Forms.CheckBox();
            this.lblSessionTime = new System.Windows.Forms.Label();
            this.lblMTMSN = new System.Windows.Forms.Label();
            this.nudMTMSN = new System.Windows.Forms.NumericUpDown();
            this.lblMOMSN = new System.Windows.Forms.Label();
            this.cbSessionStatus = new System.Windows.Forms.ComboBox();
            this.nudMOMSN = new System.Windows.Forms.NumericUpDown();
            this.lblSessionStatus = new System.Windows.Forms.Label();
            this.lblImei = new System.Windows.Forms.Label();
            this.txtImei = new System.Windows.Forms.TextBox();
            this.lblClientId = new System.Windows.Forms.Label();
            this.txtClientId = new System.Windows.Forms.TextBox();
            this.gbIE02 = new System.Windows.Forms.GroupBox();
            this.gbIE02Flags = new System.Windows.Forms.GroupBox();
            this.cbIE02FlagACK = new System.Windows.Forms.CheckBox();
            this.cbIE02FlagFishing = new System.Windows.Forms.CheckBox();
            this.tbIE02StringPayload = new System.Windows.Forms.TextBox();
            this.rbIE02StringPayload = new System.Windows.Forms.RadioButton();
            this.rbIE02CustomPayload = new System.Windows.Forms.RadioButton();
            this.cbIncludeIE02 = new System.Windows.Forms.CheckBox();
            this.gbIE03 = new System.Windows.Forms.GroupBox();
            this.lblCEPRadius = new System.Windows.Forms.Label();
            this.cbIE03UseSameAsPayload = new System.Windows.Forms.CheckBox();
            this.nudCEPRadius = new System.Windows.Forms.NumericUpDown();
            this.lblIE03Lat = new System.Windows.Forms.Label();
            this.cbIncludeIE03 = new System.Windows.Forms.CheckBox();
            this.tbIE03Lat = new System.Windows.Forms.TextBox();
            this.lblIE03Lon = new System.Windows.Forms.Label();
            this.tbIE03Lon = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ayudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.acercaDeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpConnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAckTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCorruptBytesAmmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConnections)).BeginInit();
            this.grpMessage.SuspendLayout();
            this.grpPosition.SuspendLayout();
            this.grpMotion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCourse)).BeginInit();
            this.grpLog.SuspendLayout();
            this.gbIE01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMTMSN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMOMSN)).BeginInit();
            this.gbIE02.SuspendLayout();
            this.gbIE02Flags.SuspendLayout();
            this.gbIE03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCEPRadius)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpConnection
            // 
            this.grpConnection.Controls.Add(this.cbEndReports);
            this.grpConnection.Controls.Add(this.dtPickerEnd);
            this.grpConnection.Controls.Add(this.btnSendOne);
            this.grpConnection.Controls.Add(this.lblInterval);
            this.grpConnection.Controls.Add(this.lblDestIP);
            this.grpConnection.Controls.Add(this.numInterval);
            this.grpConnection.Controls.Add(this.btnStart);
            this.grpConnection.Controls.Add(this.txtDestIP);
            this.grpConnection.Controls.Add(this.btnStop);
            this.grpConnection.Controls.Add(this.lblDestPort);
            this.grpConnection.Controls.Add(this.numPort);
            this.grpConnection.Controls.Add(this.lblAckTimeout);
            this.grpConnection.Controls.Add(this.numAckTimeout);
            this.grpConnection.Controls.Add(this.lstConnectionStatus);
            this.grpConnection.Controls.Add(this.chkCorruptRandomByte);
            this.grpConnection.Controls.Add(this.nudCorruptBytesAmmount);
            this.grpConnection.Controls.Add(this.numConnections);
            this.grpConnection.Controls.Add(this.chkIllegalData);
            this.grpConnection.Controls.Add(this.lblConnections);
            this.grpConnection.Controls.Add(this.cmbIllegalField);
            this.grpConnection.Controls.Add(this.cmbIllegalSizeMode);
            this.grpConnection.Controls.Add(this.chkIllegalSize);
            this.grpConnection.Location = new System.Drawing.Point(12, 32);
            this.grpConnection.Name = "grpConnection";
            this.grpConnection.Size = new System.Drawing.Size(397, 372);
            this.grpConnection.TabIndex = 0;
            this.grpConnection.TabStop = false;
            this.grpConnection.Text = "Servidor y conexión";
            // 
            // cbEndReports
            // 
            this.cbEndReports.AutoSize = true;
            this.cbEndReports.Location = new System.Drawing.Point(20, 150);
            this.cbEndReports.Name = "cbEndReports";
            this.cbEndReports.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbEndReports.Size = new System.Drawing.Size(88, 17);
            this.cbEndReports.TabIndex = 18;
            this.cbEndReports.Text = "Finalizar rep.:";
            this.cbEndReports.UseVisualStyleBackColor = true;
            // 
            // dtPickerEnd
            // 
            this.dtPickerEnd.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtPickerEnd.Enabled = false;
            this.dtPickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPickerEnd.Location = new System.Drawing.Point(121, 147);
            this.dtPickerEnd.Name = "dtPickerEnd";
            this.dtPickerEnd.Size = new System.Drawing.Size(148, 20);
            this.dtPickerEnd.TabIndex = 17;
            // 
            // btnSendOne
            // 
            this.btnSendOne.Location = new System.Drawing.Point(299, 57);
            this.btnSendOne.Name = "btnSendOne";
            this.btnSendOne.Size = new System.Drawing.Size(75, 23);
            this.btnSendOne.TabIndex = 16;
            this.btnSendOne.Text = "Enviar 1";
            this.btnSendOne.UseVisualStyleBackColor = true;
            this.btnSendOne.Click += new System.EventHandler(this.btnSendOne_Click);
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(45, 125);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(65, 13);
            this.lblInterval.TabIndex = 0;
            this.lblInterval.Text = "Intervalo (s):";
            // 
            // lblDestIP
            // 
            this.lblDestIP.AutoSize = true;
            this.lblDestIP.Location = new System.Drawing.Point(38, 23);
            this.lblDestIP.Name = "lblDestIP";
            this.lblDestIP.Size = new System.Drawing.Size(82, 13);
            this.lblDestIP.TabIndex = 0;
            this.lblDestIP.Text = "Servidor / URL:";
            // 
            // numInterval
            // 
            this.numInterval.Location = new System.Drawing.Point(120, 121);
            this.numInterval.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numInterval.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numInterval.Name = "numInterval";
            this.numInterval.Size = new System.Drawing.Size(100, 20);
            this.numInterval.TabIndex = 1;
            this.numInterval.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(299, 98);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 2;
            this.btnStart.Text = "Iniciar";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // txtDestIP
            // 
            this.txtDestIP.Location = new System.Drawing.Point(120, 19);
            this.txtDestIP.Name = "txtDestIP";
            this.txtDestIP.Size = new System.Drawing.Size(220, 20);
            this.txtDestIP.TabIndex = 1;
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(299, 125);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 3;
            this.btnStop.Text = "Detener";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lblDestPort
            // 
            this.lblDestPort.AutoSize = true;
            this.lblDestPort.Location = new System.Drawing.Point(17, 47);
            this.lblDestPort.Name = "lblDestPort";
            this.lblDestPort.Size = new System.Drawing.Size(93, 13);
            this.lblDestPort.TabIndex = 2;
            this.lblDestPort.Text = "Puerto de destino:";
            // 
            // numPort
            // 
            this.numPort.Location = new System.Drawing.Point(120, 43);
            this.numPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPort.Name = "numPort";
            this.numPort.Size = new System.Drawing.Size(100, 20);
            this.numPort.TabIndex = 3;
            this.numPort.Value = new decimal(new int[] { 10800, 0, 0, 0 });
            // 
            // lblAckTimeout
            // 
            this.lblAckTimeout.AutoSize = true;
            this.lblAckTimeout.Location = new System.Drawing.Point(62, 73);
            this.lblAckTimeout.Name = "lblAckTimeout";
            this.lblAckTimeout.Size = new System.Drawing.Size(48, 13);
            this.lblAckTimeout.TabIndex = 4;
            this.lblAckTimeout.Text = "Timeout:";
            // 
            // numAckTimeout
            // 
            this.numAckTimeout.Location = new System.Drawing.Point(120, 69);
            this.numAckTimeout.Maximum = new decimal(new int[] { 120000, 0, 0, 0 });
            this.numAckTimeout.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numAckTimeout.Name = "numAckTimeout";
            this.numAckTimeout.Size = new System.Drawing.Size(100, 20);
            this.numAckTimeout.TabIndex = 5;
            this.numAckTimeout.Value = new decimal(new int[] { 5000, 0, 0, 0 });
            // 
            // lstConnectionStatus
            // 
            this.lstConnectionStatus.FormattingEnabled = true;
            this.lstConnectionStatus.Location = new System.Drawing.Point(20, 275);
            this.lstConnectionStatus.Name = "lstConnectionStatus";
            this.lstConnectionStatus.Size = new System.Drawing.Size(367, 82);
            this.lstConnectionStatus.TabIndex = 15;
            // 
            // chkCorruptRandomByte
            // 
            this.chkCorruptRandomByte.AutoSize = true;
            this.chkCorruptRandomByte.Location = new System.Drawing.Point(20, 200);
            this.chkCorruptRandomByte.Name = "chkCorruptRandomByte";
            this.chkCorruptRandomByte.Size = new System.Drawing.Size(131, 17);
            this.chkCorruptRandomByte.TabIndex = 8;
            this.chkCorruptRandomByte.Text = "Corromper byte al azar";
            this.chkCorruptRandomByte.UseVisualStyleBackColor = true;
            // 
            // nudCorruptBytesAmmount
            // 
            this.nudCorruptBytesAmmount.Location = new System.Drawing.Point(154, 198);
            this.nudCorruptBytesAmmount.Maximum = new decimal(new int[] { 1024, 0, 0, 0 });
            this.nudCorruptBytesAmmount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudCorruptBytesAmmount.Name = "nudCorruptBytesAmmount";
            this.nudCorruptBytesAmmount.Size = new System.Drawing.Size(60, 20);
            this.nudCorruptBytesAmmount.TabIndex = 9;
            this.nudCorruptBytesAmmount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numConnections
            // 
            this.numConnections.Location = new System.Drawing.Point(120, 95);
            this.numConnections.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numConnections.Name = "numConnections";
            this.numConnections.Size = new System.Drawing.Size(100, 20);
            this.numConnections.TabIndex = 7;
            this.numConnections.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chkIllegalData
            // 
            this.chkIllegalData.AutoSize = true;
            this.chkIllegalData.Location = new System.Drawing.Point(20, 223);
            this.chkIllegalData.Name = "chkIllegalData";
            this.chkIllegalData.Size = new System.Drawing.Size(128, 17);
            this.chkIllegalData.TabIndex = 10;
            this.chkIllegalData.Text = "Dato erroneo en SBD";
            this.chkIllegalData.UseVisualStyleBackColor = true;
            // 
            // lblConnections
            // 
            this.lblConnections.AutoSize = true;
            this.lblConnections.Location = new System.Drawing.Point(24, 99);
            this.lblConnections.Name = "lblConnections";
            this.lblConnections.Size = new System.Drawing.Size(86, 13);
            this.lblConnections.TabIndex = 6;
            this.lblConnections.Text = "Conexiones sim.:";
            // 
            // cmbIllegalField
            // 
            this.cmbIllegalField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIllegalField.FormattingEnabled = true;
            this.cmbIllegalField.Items.AddRange(new object[] {
            "Velocidad",
            "Rumbo",
            "Latitud",
            "Longitud",
            "Marca de tiempo"});
            this.cmbIllegalField.Location = new System.Drawing.Point(154, 219);
            this.cmbIllegalField.Name = "cmbIllegalField";
            this.cmbIllegalField.Size = new System.Drawing.Size(120, 21);
            this.cmbIllegalField.TabIndex = 11;
            // 
            // cmbIllegalSizeMode
            // 
            this.cmbIllegalSizeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIllegalSizeMode.Enabled = false;
            this.cmbIllegalSizeMode.FormattingEnabled = true;
            this.cmbIllegalSizeMode.Items.AddRange(new object[] {
            "Muy corto",
            "Muy largo"});
            this.cmbIllegalSizeMode.Location = new System.Drawing.Point(154, 246);
            this.cmbIllegalSizeMode.Name = "cmbIllegalSizeMode";
            this.cmbIllegalSizeMode.Size = new System.Drawing.Size(120, 21);
            this.cmbIllegalSizeMode.TabIndex = 13;
            // 
            // chkIllegalSize
            // 
            this.chkIllegalSize.AutoSize = true;
            this.chkIllegalSize.Location = new System.Drawing.Point(20, 246);
            this.chkIllegalSize.Name = "chkIllegalSize";
            this.chkIllegalSize.Size = new System.Drawing.Size(128, 17);
            this.chkIllegalSize.TabIndex = 12;
            this.chkIllegalSize.Text = "SBD de tamaño ilegal";
            this.chkIllegalSize.UseVisualStyleBackColor = true;
            this.chkIllegalSize.CheckedChanged += new System.EventHandler(this.chkIllegalSize_CheckedChanged);
            // 
            // grpMessage
            // 
            this.grpMessage.Controls.Add(this.lblPayloadHeader);
            this.grpMessage.Controls.Add(this.lblSender);
            this.grpMessage.Controls.Add(this.cmbPayloadHeader);
            this.grpMessage.Controls.Add(this.txtSender);
            this.grpMessage.Controls.Add(this.chkPayloadUseSystemTime);
            this.grpMessage.Controls.Add(this.lblTimestamp);
            this.grpMessage.Controls.Add(this.dtpTimestamp);
            this.grpMessage.Location = new System.Drawing.Point(13, 73);
            this.grpMessage.Name = "grpMessage";
            this.grpMessage.Size = new System.Drawing.Size(360, 126);
            this.grpMessage.TabIndex = 1;
            this.grpMessage.TabStop = false;
            this.grpMessage.Text = "Mensaje";
            // 
            // lblPayloadHeader
            // 
            this.lblPayloadHeader.AutoSize = true;
            this.lblPayloadHeader.Location = new System.Drawing.Point(11, 98);
            this.lblPayloadHeader.Name = "lblPayloadHeader";
            this.lblPayloadHeader.Size = new System.Drawing.Size(82, 13);
            this.lblPayloadHeader.TabIndex = 7;
            this.lblPayloadHeader.Text = "Tipo de header:";
            // 
            // lblSender
            // 
            this.lblSender.AutoSize = true;
            this.lblSender.Location = new System.Drawing.Point(27, 23);
            this.lblSender.Name = "lblSender";
            this.lblSender.Size = new System.Drawing.Size(66, 13);
            this.lblSender.TabIndex = 0;
            this.lblSender.Text = "CIR (uint32):";
            // 
            // cmbPayloadHeader
            // 
            this.cmbPayloadHeader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayloadHeader.FormattingEnabled = true;
            this.cmbPayloadHeader.Items.AddRange(new object[] {
            "0 - Reporte de posición",
            "64 - Inicio normal",
            "65 - Apagado anormal",
            "66 - Antena no conectada",
            "67 - Bloqueo de antena",
            "68 - Apagado normal",
            "69 - Comienzo de pesca",
            "70 - Final de pesca",
            "71 - Cruce",
            "72 - Error de cambio de CIR"});
            this.cmbPayloadHeader.Location = new System.Drawing.Point(97, 94);
            this.cmbPayloadHeader.Name = "cmbPayloadHeader";
            this.cmbPayloadHeader.Size = new System.Drawing.Size(220, 21);
            this.cmbPayloadHeader.TabIndex = 8;
            // 
            // txtSender
            // 
            this.txtSender.Location = new System.Drawing.Point(97, 19);
            this.txtSender.Name = "txtSender";
            this.txtSender.Size = new System.Drawing.Size(220, 20);
            this.txtSender.TabIndex = 1;
            // 
            // chkPayloadUseSystemTime
            // 
            this.chkPayloadUseSystemTime.AutoSize = true;
            this.chkPayloadUseSystemTime.Location = new System.Drawing.Point(97, 45);
            this.chkPayloadUseSystemTime.Name = "chkPayloadUseSystemTime";
            this.chkPayloadUseSystemTime.Size = new System.Drawing.Size(104, 17);
            this.chkPayloadUseSystemTime.TabIndex = 2;
            this.chkPayloadUseSystemTime.Text = "Usar hora actual";
            this.chkPayloadUseSystemTime.UseVisualStyleBackColor = true;
            this.chkPayloadUseSystemTime.CheckedChanged += new System.EventHandler(this.chkPayloadUseSystemTime_CheckedChanged);
            // 
            // lblTimestamp
            // 
            this.lblTimestamp.AutoSize = true;
            this.lblTimestamp.Location = new System.Drawing.Point(18, 72);
            this.lblTimestamp.Name = "lblTimestamp";
            this.lblTimestamp.Size = new System.Drawing.Size(75, 13);
            this.lblTimestamp.TabIndex = 3;
            this.lblTimestamp.Text = "Hora posición:";
            // 
            // dtpTimestamp
            // 
            this.dtpTimestamp.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpTimestamp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTimestamp.Location = new System.Drawing.Point(97, 68);
            this.dtpTimestamp.Name = "dtpTimestamp";
            this.dtpTimestamp.Size = new System.Drawing.Size(220, 20);
            this.dtpTimestamp.TabIndex = 4;
            // 
            // grpPosition
            // 
            this.grpPosition.Controls.Add(this.lblLatitude);
            this.grpPosition.Controls.Add(this.txtLatitude);
            this.grpPosition.Controls.Add(this.lblLongitude);
            this.grpPosition.Controls.Add(this.txtLongitude);
            this.grpPosition.Location = new System.Drawing.Point(13, 205);
            this.grpPosition.Name = "grpPosition";
            this.grpPosition.Size = new System.Drawing.Size(360, 70);
            this.grpPosition.TabIndex = 2;
            this.grpPosition.TabStop = false;
            this.grpPosition.Text = "Posición";
            // 
            // lblLatitude
            // 
            this.lblLatitude.AutoSize = true;
            this.lblLatitude.Location = new System.Drawing.Point(10, 22);
            this.lblLatitude.Name = "lblLatitude";
            this.lblLatitude.Size = new System.Drawing.Size(42, 13);
            this.lblLatitude.TabIndex = 0;
            this.lblLatitude.Text = "Latitud:";
            // 
            // txtLatitude
            // 
            this.txtLatitude.Location = new System.Drawing.Point(120, 19);
            this.txtLatitude.Name = "txtLatitude";
            this.txtLatitude.Size = new System.Drawing.Size(220, 20);
            this.txtLatitude.TabIndex = 1;
            // 
            // lblLongitude
            // 
            this.lblLongitude.AutoSize = true;
            this.lblLongitude.Location = new System.Drawing.Point(10, 45);
            this.lblLongitude.Name = "lblLongitude";
            this.lblLongitude.Size = new System.Drawing.Size(51, 13);
            this.lblLongitude.TabIndex = 2;
            this.lblLongitude.Text = "Longitud:";
            // 
            // txtLongitude
            // 
            this.txtLongitude.Location = new System.Drawing.Point(120, 42);
            this.txtLongitude.Name = "txtLongitude";
            this.txtLongitude.Size = new System.Drawing.Size(220, 20);
            this.txtLongitude.TabIndex = 3;
            // 
            // grpMotion
            // 
            this.grpMotion.Controls.Add(this.cbUpdatePosition);
            this.grpMotion.Controls.Add(this.lblSpeed);
            this.grpMotion.Controls.Add(this.numSpeed);
            this.grpMotion.Controls.Add(this.lblCourse);
            this.grpMotion.Controls.Add(this.numCourse);
            this.grpMotion.Location = new System.Drawing.Point(13, 281);
            this.grpMotion.Name = "grpMotion";
            this.grpMotion.Size = new System.Drawing.Size(360, 70);
            this.grpMotion.TabIndex = 3;
            this.grpMotion.TabStop = false;
            this.grpMotion.Text = "Movimiento";
            // 
            // cbUpdatePosition
            // 
            this.cbUpdatePosition.AutoSize = true;
            this.cbUpdatePosition.Location = new System.Drawing.Point(233, 23);
            this.cbUpdatePosition.Name = "cbUpdatePosition";
            this.cbUpdatePosition.Size = new System.Drawing.Size(114, 17);
            this.cbUpdatePosition.TabIndex = 4;
            this.cbUpdatePosition.Text = "Actualizar posición";
            this.cbUpdatePosition.UseVisualStyleBackColor = true;
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(10, 22);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(57, 13);
            this.lblSpeed.TabIndex = 0;
            this.lblSpeed.Text = "Velocidad:";
            // 
            // numSpeed
            // 
            this.numSpeed.DecimalPlaces = 2;
            this.numSpeed.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numSpeed.Location = new System.Drawing.Point(120, 20);
            this.numSpeed.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numSpeed.Name = "numSpeed";
            this.numSpeed.Size = new System.Drawing.Size(100, 20);
            this.numSpeed.TabIndex = 1;
            // 
            // lblCourse
            // 
            this.lblCourse.AutoSize = true;
            this.lblCourse.Location = new System.Drawing.Point(10, 45);
            this.lblCourse.Name = "lblCourse";
            this.lblCourse.Size = new System.Drawing.Size(44, 13);
            this.lblCourse.TabIndex = 2;
            this.lblCourse.Text = "Rumbo:";
            // 
            // numCourse
            // 
            this.numCourse.Location = new System.Drawing.Point(120, 43);
            this.numCourse.Maximum = new decimal(new int[] { 359, 0, 0, 0 });
            this.numCourse.Name = "numCourse";
            this.numCourse.Size = new System.Drawing.Size(100, 20);
            this.numCourse.TabIndex = 3;
            // 
            // grpLog
            // 
            this.grpLog.Controls.Add(this.txtLog);
            this.grpLog.Controls.Add(this.btnClearLog);
            this.grpLog.Location = new System.Drawing.Point(818, 32);
            this.grpLog.Name = "grpLog";
            this.grpLog.Size = new System.Drawing.Size(429, 772);
            this.grpLog.TabIndex = 5;
            this.grpLog.TabStop = false;
            this.grpLog.Text = "Registro";
            // 
            // txtLog
            // 
            this.txtLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLog.Location = new System.Drawing.Point(6, 19);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(417, 714);
            this.txtLog.TabIndex = 0;
            // 
            // btnClearLog
            // 
            this.btnClearLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearLog.Location = new System.Drawing.Point(348, 743);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(75, 23);
            this.btnClearLog.TabIndex = 1;
            this.btnClearLog.Text = "Limpiar";
            this.btnClearLog.UseVisualStyleBackColor = true;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // gbIE01
            // 
            this.gbIE01.Controls.Add(this.dtPickerIE01);
            this.gbIE01.Controls.Add(this.chkTOSUseSystemTime);
            this.gbIE01.Controls.Add(this.lblSessionTime);
            this.gbIE01.Controls.Add(this.lblMTMSN);
            this.gbIE01.Controls.Add(this.nudMTMSN);
            this.gbIE01.Controls.Add(this.lblMOMSN);
            this.gbIE01.Controls.Add(this.cbSessionStatus);
            this.gbIE01.Controls.Add(this.nudMOMSN);
            this.gbIE01.Controls.Add(this.lblSessionStatus);
            this.gbIE01.Controls.Add(this.lblImei);
            this.gbIE01.Controls.Add(this.txtImei);
            this.gbIE01.Controls.Add(this.lblClientId);
            this.gbIE01.Controls.Add(this.txtClientId);
            this.gbIE01.Location = new System.Drawing.Point(12, 410);
            this.gbIE01.Name = "gbIE01";
            this.gbIE01.Size = new System.Drawing.Size(397, 218);
            this.gbIE01.TabIndex = 6;
            this.gbIE01.TabStop = false;
            this.gbIE01.Text = "SBD IE 0x01 - Header";
            // 
            // dtPickerIE01
            // 
            this.dtPickerIE01.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtPickerIE01.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPickerIE01.Location = new System.Drawing.Point(154, 164);
            this.dtPickerIE01.Name = "dtPickerIE01";
            this.dtPickerIE01.Size = new System.Drawing.Size(220, 20);
            this.dtPickerIE01.TabIndex = 5;
            // 
            // chkTOSUseSystemTime
            // 
            this.chkTOSUseSystemTime.AutoSize = true;
            this.chkTOSUseSystemTime.Location = new System.Drawing.Point(154, 190);
            this.chkTOSUseSystemTime.Name = "chkTOSUseSystemTime";
            this.chkTOSUseSystemTime.Size = new System.Drawing.Size(104, 17);
            this.chkTOSUseSystemTime.TabIndex = 5;
            this.chkTOSUseSystemTime.Text = "Usar hora actual";
            this.chkTOSUseSystemTime.UseVisualStyleBackColor = true;
            // 
            // lblSessionTime
            // 
            this.lblSessionTime.AutoSize = true;
            this.lblSessionTime.Location = new System.Drawing.Point(13, 166);
            this.lblSessionTime.Name = "lblSessionTime";
            this.lblSessionTime.Size = new System.Drawing.Size(135, 13);
            this.lblSessionTime.TabIndex = 20;
            this.lblSessionTime.Text = "Hora de la sesión (4 bytes):";
            // 
            // lblMTMSN
            // 
            this.lblMTMSN.AutoSize = true;
            this.lblMTMSN.Location = new System.Drawing.Point(55, 140);
            this.lblMTMSN.Name = "lblMTMSN";
            this.lblMTMSN.Size = new System.Drawing.Size(93, 13);
            this.lblMTMSN.TabIndex = 18;
            this.lblMTMSN.Text = "MTMSN (2 bytes):";
            // 
            // nudMTMSN
            // 
            this.nudMTMSN.Location = new System.Drawing.Point(154, 136);
            this.nudMTMSN.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudMTMSN.Name = "nudMTMSN";
            this.nudMTMSN.Size = new System.Drawing.Size(100, 20);
            this.nudMTMSN.TabIndex = 19;
            // 
            // lblMOMSN
            // 
            this.lblMOMSN.AutoSize = true;
            this.lblMOMSN.Location = new System.Drawing.Point(54, 111);
            this.lblMOMSN.Name = "lblMOMSN";
            this.lblMOMSN.Size = new System.Drawing.Size(94, 13);
            this.lblMOMSN.TabIndex = 16;
            this.lblMOMSN.Text = "MOMSN (2 bytes):";
            // 
            // cbSessionStatus
            // 
            this.cbSessionStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSessionStatus.FormattingEnabled = true;
            this.cbSessionStatus.Items.AddRange(new object[] {
            "0 - Sesión SBD completada exitosamente",
            "1 - MO ok, mensaje muy grande",
            "2 - MO ok, loc. errónea",
            "10 - SBD timeout antes de comp.",
            "12 - msg MO muy grande",
            "13 - RF link perdido en sesión",
            "14 - IMEI prot. anómalo",
            "15 - IMEI prohibido"});
            this.cbSessionStatus.Location = new System.Drawing.Point(154, 77);
            this.cbSessionStatus.Name = "cbSessionStatus";
            this.cbSessionStatus.Size = new System.Drawing.Size(220, 21);
            this.cbSessionStatus.TabIndex = 16;
            // 
            // nudMOMSN
            // 
            this.nudMOMSN.Location = new System.Drawing.Point(154, 107);
            this.nudMOMSN.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudMOMSN.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMOMSN.Name = "nudMOMSN";
            this.nudMOMSN.Size = new System.Drawing.Size(100, 20);
            this.nudMOMSN.TabIndex = 17;
            this.nudMOMSN.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblSessionStatus
            // 
            this.lblSessionStatus.AutoSize = true;
            this.lblSessionStatus.Location = new System.Drawing.Point(19, 81);
            this.lblSessionStatus.Name = "lblSessionStatus";
            this.lblSessionStatus.Size = new System.Drawing.Size(129, 13);
            this.lblSessionStatus.TabIndex = 4;
            this.lblSessionStatus.Text = "Estado de sesión (1 byte):";
            // 
            // lblImei
            // 
            this.lblImei.AutoSize = true;
            this.lblImei.Location = new System.Drawing.Point(67, 23);
            this.lblImei.Name = "lblImei";
            this.lblImei.Size = new System.Drawing.Size(81, 13);
            this.lblImei.TabIndex = 0;
            this.lblImei.Text = "IMEI (15 bytes):";
            // 
            // txtImei
            // 
            this.txtImei.Location = new System.Drawing.Point(154, 19);
            this.txtImei.MaxLength = 15;
            this.txtImei.Name = "txtImei";
            this.txtImei.Size = new System.Drawing.Size(100, 20);
            this.txtImei.TabIndex = 1;
            this.txtImei.Text = "000059894149990";
            // 
            // lblClientId
            // 
            this.lblClientId.AutoSize = true;
            this.lblClientId.Location = new System.Drawing.Point(35, 52);
            this.lblClientId.Name = "lblClientId";
            this.lblClientId.Size = new System.Drawing.Size(113, 13);
            this.lblClientId.TabIndex = 2;
            this.lblClientId.Text = "ID de cliente (4 bytes):";
            // 
            // txtClientId
            // 
            this.txtClientId.Location = new System.Drawing.Point(154, 48);
            this.txtClientId.Name = "txtClientId";
            this.txtClientId.Size = new System.Drawing.Size(100, 20);
            this.txtClientId.TabIndex = 3;
            // 
            // gbIE02
            // 
            this.gbIE02.Controls.Add(this.gbIE02Flags);
            this.gbIE02.Controls.Add(this.tbIE02StringPayload);
            this.gbIE02.Controls.Add(this.rbIE02StringPayload);
            this.gbIE02.Controls.Add(this.rbIE02CustomPayload);
            this.gbIE02.Controls.Add(this.cbIncludeIE02);
            this.gbIE02.Controls.Add(this.grpMessage);
            this.gbIE02.Controls.Add(this.grpPosition);
            this.gbIE02.Controls.Add(this.grpMotion);
            this.gbIE02.Location = new System.Drawing.Point(415, 32);
            this.gbIE02.Name = "gbIE02";
            this.gbIE02.Size = new System.Drawing.Size(397, 773);
            this.gbIE02.TabIndex = 7;
            this.gbIE02.TabStop = false;
            this.gbIE02.Text = "SBD IE 0x02 - Payload";
            // 
            // gbIE02Flags
            // 
            this.gbIE02Flags.Controls.Add(this.cbIE02FlagACK);
            this.gbIE02Flags.Controls.Add(this.cbIE02FlagFishing);
            this.gbIE02Flags.Location = new System.Drawing.Point(13, 357);
            this.gbIE02Flags.Name = "gbIE02Flags";
            this.gbIE02Flags.Size = new System.Drawing.Size(360, 115);
            this.gbIE02Flags.TabIndex = 5;
            this.gbIE02Flags.TabStop = false;
            this.gbIE02Flags.Text = "Banderas";
            // 
            // cbIE02FlagACK
            // 
            this.cbIE02FlagACK.AutoSize = true;
            this.cbIE02FlagACK.Location = new System.Drawing.Point(7, 42);
            this.cbIE02FlagACK.Name = "cbIE02FlagACK";
            this.cbIE02FlagACK.Size = new System.Drawing.Size(70, 17);
            this.cbIE02FlagACK.TabIndex = 6;
            this.cbIE02FlagACK.Text = "Flag ACK";
            this.cbIE02FlagACK.UseVisualStyleBackColor = true;
            // 
            // cbIE02FlagFishing
            // 
            this.cbIE02FlagFishing.AutoSize = true;
            this.cbIE02FlagFishing.Location = new System.Drawing.Point(7, 19);
            this.cbIE02FlagFishing.Name = "cbIE02FlagFishing";
            this.cbIE02FlagFishing.Size = new System.Drawing.Size(74, 17);
            this.cbIE02FlagFishing.TabIndex = 5;
            this.cbIE02FlagFishing.Text = "Pescando";
            this.cbIE02FlagFishing.UseVisualStyleBackColor = true;
            // 
            // tbIE02StringPayload
            // 
            this.tbIE02StringPayload.Location = new System.Drawing.Point(16, 565);
            this.tbIE02StringPayload.MaxLength = 340;
            this.tbIE02StringPayload.Multiline = true;
            this.tbIE02StringPayload.Name = "tbIE02StringPayload";
            this.tbIE02StringPayload.Size = new System.Drawing.Size(360, 117);
            this.tbIE02StringPayload.TabIndex = 9;
            // 
            // rbIE02StringPayload
            // 
            this.rbIE02StringPayload.AutoSize = true;
            this.rbIE02StringPayload.Location = new System.Drawing.Point(16, 542);
            this.rbIE02StringPayload.Name = "rbIE02StringPayload";
            this.rbIE02StringPayload.Size = new System.Drawing.Size(189, 17);
            this.rbIE02StringPayload.TabIndex = 8;
            this.rbIE02StringPayload.Text = "Payload hexadecimal (1-340 bytes)";
            this.rbIE02StringPayload.UseVisualStyleBackColor = true;
            // 
            // rbIE02CustomPayload
            // 
            this.rbIE02CustomPayload.AutoSize = true;
            this.rbIE02CustomPayload.Checked = true;
            this.rbIE02CustomPayload.Location = new System.Drawing.Point(13, 45);
            this.rbIE02CustomPayload.Name = "rbIE02CustomPayload";
            this.rbIE02CustomPayload.Size = new System.Drawing.Size(137, 17);
            this.rbIE02CustomPayload.TabIndex = 7;
            this.rbIE02CustomPayload.TabStop = true;
            this.rbIE02CustomPayload.Text = "Carga útil personalizada";
            this.rbIE02CustomPayload.UseVisualStyleBackColor = true;
            // 
            // cbIncludeIE02
            // 
            this.cbIncludeIE02.AutoSize = true;
            this.cbIncludeIE02.Location = new System.Drawing.Point(16, 19);
            this.cbIncludeIE02.Name = "cbIncludeIE02";
            this.cbIncludeIE02.Size = new System.Drawing.Size(93, 17);
            this.cbIncludeIE02.TabIndex = 6;
            this.cbIncludeIE02.Text = "Incluir IE 0x02";
            this.cbIncludeIE02.UseVisualStyleBackColor = true;
            // 
            // gbIE03
            // 
            this.gbIE03.Controls.Add(this.lblCEPRadius);
            this.gbIE03.Controls.Add(this.cbIE03UseSameAsPayload);
            this.gbIE03.Controls.Add(this.nudCEPRadius);
            this.gbIE03.Controls.Add(this.lblIE03Lat);
            this.gbIE03.Controls.Add(this.cbIncludeIE03);
            this.gbIE03.Controls.Add(this.tbIE03Lat);
            this.gbIE03.Controls.Add(this.lblIE03Lon);
            this.gbIE03.Controls.Add(this.tbIE03Lon);
            this.gbIE03.Location = new System.Drawing.Point(12, 634);
            this.gbIE03.Name = "gbIE03";
            this.gbIE03.Size = new System.Drawing.Size(397, 170);
            this.gbIE03.TabIndex = 8;
            this.gbIE03.TabStop = false;
            this.gbIE03.Text = "SBD IE 0x03 - Datos de ubicación MO";
            // 
            // lblCEPRadius
            // 
            this.lblCEPRadius.AutoSize = true;
            this.lblCEPRadius.Location = new System.Drawing.Point(3, 139);
            this.lblCEPRadius.Name = "lblCEPRadius";
            this.lblCEPRadius.Size = new System.Drawing.Size(104, 13);
            this.lblCEPRadius.TabIndex = 5;
            this.lblCEPRadius.Text = "Radio CEP (1-2000):";
            // 
            // cbIE03UseSameAsPayload
            // 
            this.cbIE03UseSameAsPayload.AutoSize = true;
            this.cbIE03UseSameAsPayload.Location = new System.Drawing.Point(6, 63);
            this.cbIE03UseSameAsPayload.Name = "cbIE03UseSameAsPayload";
            this.cbIE03UseSameAsPayload.Size = new System.Drawing.Size(129, 17);
            this.cbIE03UseSameAsPayload.TabIndex = 4;
            this.cbIE03UseSameAsPayload.Text = "Usar pos. del Payload";
            this.cbIE03UseSameAsPayload.UseVisualStyleBackColor = true;
            // 
            // nudCEPRadius
            // 
            this.nudCEPRadius.Location = new System.Drawing.Point(113, 136);
            this.nudCEPRadius.Maximum = new decimal(new int[] { 359, 0, 0, 0 });
            this.nudCEPRadius.Name = "nudCEPRadius";
            this.nudCEPRadius.Size = new System.Drawing.Size(100, 20);
            this.nudCEPRadius.TabIndex = 6;
            // 
            // lblIE03Lat
            // 
            this.lblIE03Lat.AutoSize = true;
            this.lblIE03Lat.Location = new System.Drawing.Point(65, 89);
            this.lblIE03Lat.Name = "lblIE03Lat";
            this.lblIE03Lat.Size = new System.Drawing.Size(42, 13);
            this.lblIE03Lat.TabIndex = 0;
            this.lblIE03Lat.Text = "Latitud:";
            // 
            // cbIncludeIE03
            // 
            this.cbIncludeIE03.AutoSize = true;
            this.cbIncludeIE03.Location = new System.Drawing.Point(6, 29);
            this.cbIncludeIE03.Name = "cbIncludeIE03";
            this.cbIncludeIE03.Size = new System.Drawing.Size(93, 17);
            this.cbIncludeIE03.TabIndex = 5;
            this.cbIncludeIE03.Text = "Incluir IE 0x03";
            this.cbIncludeIE03.UseVisualStyleBackColor = true;
            // 
            // tbIE03Lat
            // 
            this.tbIE03Lat.Location = new System.Drawing.Point(113, 86);
            this.tbIE03Lat.Name = "tbIE03Lat";
            this.tbIE03Lat.Size = new System.Drawing.Size(220, 20);
            this.tbIE03Lat.TabIndex = 1;
            // 
            // lblIE03Lon
            // 
            this.lblIE03Lon.AutoSize = true;
            this.lblIE03Lon.Location = new System.Drawing.Point(56, 112);
            this.lblIE03Lon.Name = "lblIE03Lon";
            this.lblIE03Lon.Size = new System.Drawing.Size(51, 13);
            this.lblIE03Lon.TabIndex = 2;
            this.lblIE03Lon.Text = "Longitud:";
            // 
            // tbIE03Lon
            // 
            this.tbIE03Lon.Location = new System.Drawing.Point(113, 111);
            this.tbIE03Lon.Name = "tbIE03Lon";
            this.tbIE03Lon.Size = new System.Drawing.Size(220, 20);
            this.tbIE03Lon.TabIndex = 3;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ayudaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1255, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ayudaToolStripMenuItem
            // 
            this.ayudaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.acercaDeToolStripMenuItem});
            this.ayudaToolStripMenuItem.Name = "ayudaToolStripMenuItem";
            this.ayudaToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.ayudaToolStripMenuItem.Text = "Ayuda";
            // 
            // acercaDeToolStripMenuItem
            // 
            this.acercaDeToolStripMenuItem.Name = "acercaDeToolStripMenuItem";
            this.acercaDeToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
            this.acercaDeToolStripMenuItem.Text = "Acerca de...";
            this.acercaDeToolStripMenuItem.Click += new System.EventHandler(this.acercaDeToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1255, 825);
            this.Controls.Add(this.gbIE03);
            this.Controls.Add(this.gbIE02);
            this.Controls.Add(this.gbIE01);
            this.Controls.Add(this.grpLog);
            this.Controls.Add(this.grpConnection);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(816, 467);
            this.Name = "MainForm";
            this.Text = "Simulador TalveRel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.grpConnection.ResumeLayout(false);
            this.grpConnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAckTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCorruptBytesAmmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numConnections)).EndInit();
            this.grpMessage.ResumeLayout(false);
            this.grpMessage.PerformLayout();
            this.grpPosition.ResumeLayout(false);
            this.grpPosition.PerformLayout();
            this.grpMotion.ResumeLayout(false);
            this.grpMotion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCourse)).EndInit();
            this.grpLog.ResumeLayout(false);
            this.grpLog.PerformLayout();
            this.gbIE01.ResumeLayout(false);
            this.gbIE01.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMTMSN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMOMSN)).EndInit();
            this.gbIE02.ResumeLayout(false);
            this.gbIE02.PerformLayout();
            this.gbIE02Flags.ResumeLayout(false);
            this.gbIE02Flags.PerformLayout();
            this.gbIE03.ResumeLayout(false);
            this.gbIE03.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCEPRadius)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grpConnection;
        private System.Windows.Forms.Label lblDestIP;
        private System.Windows.Forms.TextBox txtDestIP;
        private System.Windows.Forms.Label lblDestPort;
        private System.Windows.Forms.NumericUpDown numPort;
        private System.Windows.Forms.GroupBox grpMessage;
        private System.Windows.Forms.Label lblSender;
        private System.Windows.Forms.TextBox txtSender;
        private System.Windows.Forms.CheckBox chkPayloadUseSystemTime;
        private System.Windows.Forms.Label lblTimestamp;
        private System.Windows.Forms.DateTimePicker dtpTimestamp;
        private System.Windows.Forms.GroupBox grpPosition;
        private System.Windows.Forms.Label lblLatitude;
        private System.Windows.Forms.TextBox txtLatitude;
        private System.Windows.Forms.Label lblLongitude;
        private System.Windows.Forms.TextBox txtLongitude;
        private System.Windows.Forms.GroupBox grpMotion;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.NumericUpDown numSpeed;
        private System.Windows.Forms.Label lblCourse;
        private System.Windows.Forms.NumericUpDown numCourse;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.NumericUpDown numInterval;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.GroupBox grpLog;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnClearLog;
        private System.Windows.Forms.GroupBox gbIE01;
        private System.Windows.Forms.Label lblImei;
        private System.Windows.Forms.TextBox txtImei;
        private System.Windows.Forms.Label lblClientId;
        private System.Windows.Forms.TextBox txtClientId;
        private System.Windows.Forms.Label lblAckTimeout;
        private System.Windows.Forms.NumericUpDown numAckTimeout;
        private System.Windows.Forms.CheckBox chkCorruptRandomByte;
        private System.Windows.Forms.NumericUpDown nudCorruptBytesAmmount;
        private System.Windows.Forms.CheckBox chkIllegalData;
        private System.Windows.Forms.ComboBox cmbIllegalField;
        private System.Windows.Forms.CheckBox chkIllegalSize;
        private System.Windows.Forms.ComboBox cmbIllegalSizeMode;
        private System.Windows.Forms.Label lblConnections;
        private System.Windows.Forms.NumericUpDown numConnections;
        private System.Windows.Forms.ListBox lstConnectionStatus;
        private System.Windows.Forms.CheckBox cbUpdatePosition;
        private System.Windows.Forms.GroupBox gbIE02;
        private System.Windows.Forms.Label lblMOMSN;
        private System.Windows.Forms.ComboBox cbSessionStatus;
        private System.Windows.Forms.NumericUpDown nudMOMSN;
        private System.Windows.Forms.Label lblSessionStatus;
        private System.Windows.Forms.Label lblSessionTime;
        private System.Windows.Forms.Label lblMTMSN;
        private System.Windows.Forms.NumericUpDown nudMTMSN;
        private System.Windows.Forms.CheckBox chkTOSUseSystemTime;
        private System.Windows.Forms.TextBox tbIE02StringPayload;
        private System.Windows.Forms.RadioButton rbIE02StringPayload;
        private System.Windows.Forms.RadioButton rbIE02CustomPayload;
        private System.Windows.Forms.CheckBox cbIncludeIE02;
        private System.Windows.Forms.GroupBox gbIE03;
        private System.Windows.Forms.CheckBox cbIncludeIE03;
        private System.Windows.Forms.CheckBox cbIE03UseSameAsPayload;
        private System.Windows.Forms.Label lblIE03Lat;
        private System.Windows.Forms.TextBox tbIE03Lat;
        private System.Windows.Forms.Label lblIE03Lon;
        private System.Windows.Forms.TextBox tbIE03Lon;
        private System.Windows.Forms.Label lblCEPRadius;
        private System.Windows.Forms.NumericUpDown nudCEPRadius;
        private System.Windows.Forms.DateTimePicker dtPickerIE01;
        private System.Windows.Forms.GroupBox gbIE02Flags;
        private System.Windows.Forms.CheckBox cbIE02FlagFishing;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ayudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem acercaDeToolStripMenuItem;
        private System.Windows.Forms.Button btnSendOne;
        private System.Windows.Forms.CheckBox cbIE02FlagACK;
        private System.Windows.Forms.CheckBox cbEndReports;
        private System.Windows.Forms.DateTimePicker dtPickerEnd;
        private System.Windows.Forms.Label lblPayloadHeader;
        private System.Windows.Forms.ComboBox cmbPayloadHeader;
    }
}
