/*
 * Runs a Windows Forms simulator that builds SBD MO messages from the form's fields and sends each
 * one over its own TCP connection to a configured host and port. Start validates the inputs, then
 * a report timer calls TryQueueSend on each interval. TryQueueSend copies the UI values into a
 * SendConfiguration and starts one background task per simulated connection. Each task runs
 * DoSendCycle, which packs or copies the IE 0x02 payload, builds the message with
 * SbdMessageBuilder, optionally mutates it, writes it and waits for the server to close the
 * socket. Background work reports only through Log and SetConnectionStatus, which marshal onto the
 * UI thread. Two one-second timers advance the payload position from speed and course and stop
 * reporting at a chosen end time; settings are loaded on Load and saved on FormClosing.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BrateRix
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Mean Earth radius for the spherical dead-reckoning step in
        /// UpdatePositionFromSpeedHeading.
        /// </summary>
        private const double EarthRadiusMeters = 6371000.0;
        /// <summary>
        /// Converts knots to meters per second. The position timer ticks every 1000 ms, so this
        /// also gives the meters moved per tick for one knot.
        /// </summary>
        private const double KnotsToMetersPerSecond = 0.514444;
        /// <summary>
        /// Fallback text for the payload CIR and the client id when a saved setting is missing or
        /// does not parse.
        /// </summary>
        private const string DefaultPayloadCir = "0";
        /// <summary>
        /// Number of bytes ApplyIllegalSizeMutation appends in "Too long" mode. It is also the most
        /// it removes in "Too short" mode.
        /// </summary>
        private const int IllegalSizeMutationBytes = 4;
        /// <summary>
        /// Parallel to the items of cbSessionStatus: combo index i stands for the byte at index i.
        /// Load maps a saved value back to an index, and GetSelectedSessionStatus maps an index to
        /// a value; reordering either side breaks both.
        /// </summary>
        private static readonly byte[] ValidSessionStatuses = new byte[] { 0, 1, 2, 10, 12, 13, 14, 15 };
        /// <summary>
        /// Parallel to the items of cmbPayloadHeader. For example, index 3 ("66 - ...") yields 66
        /// in GetSelectedPayloadHeader.
        /// </summary>
        private static readonly byte[] PayloadHeaderValues = new byte[] { 0, 64, 65, 66, 67, 68, 69, 70, 71, 72 };
        /// <summary>
        /// A single Random is shared by the connection tasks that run concurrently. Random is not
        /// thread-safe, so every use goes through _rngLock.
        /// </summary>
        private static readonly Random _rng = new Random();
        private static readonly object _rngLock = new object();
        /// <summary>
        /// Report timer. Start creates it and StopSendingReports disposes it and sets it to null,
        /// so it exists only while reports are running.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        /// <summary>
        /// One-second dead-reckoning timer. It runs only while cbUpdatePosition is checked, and
        /// FormClosing disposes it and sets it to null.
        /// </summary>
        private System.Windows.Forms.Timer _positionTimer;
        /// <summary>
        /// One-second poll that stops reporting once the end date/time passes. It runs only while
        /// reports are running and cbEndReports is checked.
        /// </summary>
        private System.Windows.Forms.Timer _reportEndTimer;
        /// <summary>
        /// True between a successful Start and the next stop. It is read and written only on the UI
        /// thread.
        /// </summary>
        private bool _running;
        /// <summary>
        /// Set on the UI thread when a batch is queued and cleared through BeginInvoke after every
        /// task of that batch finishes. It keeps batches from overlapping.
        /// </summary>
        private volatile bool _sending;
        /// <summary>
        /// Destination captured once by Start and reused by every tick. Edits to the host or port
        /// fields while running take effect only after a restart.
        /// </summary>
        private string _destIP;
        private int _destPort;
        /// <summary>
        /// True when _preciseLatitudeDegrees and _preciseLongitudeDegrees hold the full-precision
        /// position. The text boxes show only two decimal places of minutes, so the position has to
        /// be kept in these doubles as well.
        /// </summary>
        private bool _hasPrecisePosition;
        /// <summary>
        /// Set while the timer writes the position text boxes, so PositionTextBox_TextChanged can
        /// tell its own writes from user edits.
        /// </summary>
        private bool _updatingPositionText;
        private double _preciseLatitudeDegrees;
        private double _preciseLongitudeDegrees;
        /// <summary>
        /// Label created in code rather than by the designer. ConfigureIe02Ui places it inside
        /// gbIE02.
        /// </summary>
        private readonly Label _ie02FormatLabel = new Label();

        public MainForm()
        {
            // Creates all designer controls. Every line after this depends on them existing.
            InitializeComponent();
            // Replaces the designer limits on the CEP radius. Minimum is set before Maximum so the
            // default value 0 is raised to 1 rather than rejected.
            nudCEPRadius.Minimum = 1;
            nudCEPRadius.Maximum = 2000;
            // These handlers are attached here, not in InitializeComponent, so they must be wired
            // before the explicit handler calls below take effect.
            chkCorruptRandomByte.CheckedChanged += chkCorruptRandomByte_CheckedChanged;
            cbUpdatePosition.CheckedChanged += cbUpdatePosition_CheckedChanged;
            txtLatitude.TextChanged += PositionTextBox_TextChanged;
            txtLongitude.TextChanged += PositionTextBox_TextChanged;
            chkTOSUseSystemTime.CheckedChanged += chkTOSUseSystemTime_CheckedChanged;
            cbEndReports.CheckedChanged += cbEndReports_CheckedChanged;
            dtPickerEnd.ValueChanged += dtPickerEnd_ValueChanged;
            cbIncludeIE02.CheckedChanged += cbIncludeIE02_CheckedChanged;
            cbIncludeIE03.CheckedChanged += cbIncludeIE03_CheckedChanged;
            cbIE03UseSameAsPayload.CheckedChanged += cbIE03UseSameAsPayload_CheckedChanged;
            rbIE02CustomPayload.CheckedChanged += Ie02PayloadMode_CheckedChanged;
            rbIE02StringPayload.CheckedChanged += Ie02PayloadMode_CheckedChanged;
            // Must run before the Update*State calls below, because it adds the label those
            // methods enable and makes sure one payload radio button is selected.
            ConfigureIe02Ui();
            // The timers are created after the handlers are attached. The handlers check for null,
            // and cbUpdatePosition_CheckedChanged starts _positionTimer only if it already exists.
            _positionTimer = new System.Windows.Forms.Timer { Interval = 1000 };
            _positionTimer.Tick += PositionTimer_Tick;
            _reportEndTimer = new System.Windows.Forms.Timer { Interval = 1000 };
            _reportEndTimer.Tick += ReportEndTimer_Tick;
            // Runs the handlers once by hand so the enabled state of dependent controls matches
            // the designer defaults before any user change raises an event.
            chkCorruptRandomByte_CheckedChanged(chkCorruptRandomByte, EventArgs.Empty);
            cbUpdatePosition_CheckedChanged(cbUpdatePosition, EventArgs.Empty);
            chkTOSUseSystemTime_CheckedChanged(chkTOSUseSystemTime, EventArgs.Empty);
            UpdateEndReportsState();
            UpdateIe02State();
            UpdateIe03State();
        }

        private void chkIllegalSize_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the size-mode combo only while the illegal-size option is checked.
            // GetSelectedIllegalSizeModeKey still returns a mode when nothing is selected.
            cmbIllegalSizeMode.Enabled = chkIllegalSize.Checked;
        }

        private void chkCorruptRandomByte_CheckedChanged(object sender, EventArgs e)
        {
            nudCorruptBytesAmmount.Enabled = chkCorruptRandomByte.Checked;
        }

        private void cbEndReports_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEndReportsState();
        }

        /// <summary>
        /// If the end time is moved into the past while running, reporting stops at once instead of
        /// waiting for the next poll.
        /// </summary>
        private void dtPickerEnd_ValueChanged(object sender, EventArgs e)
        {
            if (_running)
                StopSendingReportsIfEndTimeReached();

            UpdateReportEndTimerState();
        }

        private void cbUpdatePosition_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the cached position on both branches makes the next tick re-read the text
            // boxes. This picks up any edits made while updating was off.
            if (cbUpdatePosition.Checked)
            {
                ResetPrecisePosition();
                if (_positionTimer != null)
                    _positionTimer.Start();
            }
            else
            {
                if (_positionTimer != null)
                    _positionTimer.Stop();
                ResetPrecisePosition();
            }
        }

        /// <summary>
        /// A user edit to either position box throws away the precise cache, so the next timer tick
        /// restarts from the typed value.
        /// </summary>
        private void PositionTextBox_TextChanged(object sender, EventArgs e)
        {
            // Ignores the timer's own writes to the boxes. Without this guard every tick would
            // discard the precise position, and rounding to 0.01 minutes would freeze slow
            // movement.
            if (_updatingPositionText)
                return;

            ResetPrecisePosition();
        }

        /// <summary>
        /// Checked again here because a tick may already be queued when the box is cleared.
        /// </summary>
        private void PositionTimer_Tick(object sender, EventArgs e)
        {
            if (!cbUpdatePosition.Checked)
                return;

            UpdatePositionFromSpeedHeading();
        }

        private void ReportEndTimer_Tick(object sender, EventArgs e)
        {
            StopSendingReportsIfEndTimeReached();
        }

        /// <summary>
        /// Advances the position by one second of travel on a sphere. For example, 10 knots on
        /// course 0 gives 5.14444 m, so latitude grows by 5.14444 / 6371000 rad, about 4.63e-5
        /// degrees or 0.0028 minutes. That change is below the two-decimal display, so movement
        /// accumulates in the precise doubles and shows up in the text only after several ticks.
        /// </summary>
        private void UpdatePositionFromSpeedHeading()
        {
            // Returns without moving if either text box fails to parse. The cache stays invalid,
            // so each later tick parses again.
            if (!EnsurePrecisePosition())
                return;

            double lat = _preciseLatitudeDegrees;
            double lon = _preciseLongitudeDegrees;
            double speedKnots = (double)numSpeed.Value;
            double courseDeg = (double)numCourse.Value;

            // Meters covered in one 1000 ms tick.
            double distance = speedKnots * KnotsToMetersPerSecond;

            double latRad = lat * Math.PI / 180.0;
            double courseRad = courseDeg * Math.PI / 180.0;

            // The north component of the distance, turned into an angle. Course 90 gives cos = 0,
            // so latitude does not change.
            double deltaLatRad = (distance * Math.Cos(courseRad) / EarthRadiusMeters);
            double cosLat = Math.Cos(latRad);
            double deltaLonRad = 0.0;
            // A degree of longitude shrinks with cos(latitude). At ±90° the divisor would be near
            // zero, so longitude is left unchanged there instead of blowing up.
            if (Math.Abs(cosLat) > 1e-10)
                deltaLonRad = (distance * Math.Sin(courseRad)) / (EarthRadiusMeters * cosLat);

            double deltaLatDeg = deltaLatRad * 180.0 / Math.PI;
            double deltaLonDeg = deltaLonRad * 180.0 / Math.PI;

            double newLat = lat + deltaLatDeg;
            double newLon = lon + deltaLonDeg;

            // Latitude is clamped at the poles, not reflected. A track that reaches 90° stays
            // there.
            if (newLat > 90.0) newLat = 90.0;
            if (newLat < -90.0) newLat = -90.0;
            // Longitude wraps, so a track heading east across 180 continues from -180.
            newLon = WrapLongitude180(newLon);

            // Stores the new position before writing the text, so the guarded text update cannot
            // clear it.
            _preciseLatitudeDegrees = newLat;
            _preciseLongitudeDegrees = newLon;
            UpdatePositionTextBoxes(newLat, newLon);
        }

        private bool EnsurePrecisePosition()
        {
            if (_hasPrecisePosition)
                return true;

            // Both parses must succeed. If latitude parses but longitude does not,
            // _hasPrecisePosition stays false and both are parsed again next time.
            if (!TryParseLatLong(txtLatitude.Text, true, out _preciseLatitudeDegrees))
                return false;
            if (!TryParseLatLong(txtLongitude.Text, false, out _preciseLongitudeDegrees))
                return false;

            _hasPrecisePosition = true;
            return true;
        }

        private void ResetPrecisePosition()
        {
            _hasPrecisePosition = false;
        }

        /// <summary>
        /// Writes both boxes under the _updatingPositionText guard. The finally clears the flag
        /// even if a setter throws, so later user edits still reset the cache.
        /// </summary>
        private void UpdatePositionTextBoxes(double latitudeDegrees, double longitudeDegrees)
        {
            _updatingPositionText = true;
            try
            {
                txtLatitude.Text = FormatLatLong(latitudeDegrees, true);
                txtLongitude.Text = FormatLatLong(longitudeDegrees, false);
            }
            finally
            {
                _updatingPositionText = false;
            }
        }

        /// <summary>
        /// Maps any longitude into [-180, 180). C# % keeps the sign of the dividend, so a negative
        /// result is moved up by 360. For example, 181 → 361 % 360 = 1 → -179, and -181 → -1 → 359
        /// → 179. Exactly 180 comes out as -180.
        /// </summary>
        private static double WrapLongitude180(double lonDeg)
        {
            lonDeg = (lonDeg + 180.0) % 360.0;
            if (lonDeg < 0.0)
                lonDeg += 360.0;
            return lonDeg - 180.0;
        }

        /// <summary>
        /// Produces the "degrees minutes hemisphere" text that TryParseLatLong reads back. For
        /// example, -34.0466667 as a latitude gives abs 34.0466667, deg 34, minutes 2.80, and "34
        /// 02.80 S".
        /// </summary>
        private static string FormatLatLong(double degrees, bool isLatitude)
        {
            char hemisphere;
            double abs = Math.Abs(degrees);
            if (isLatitude)
                hemisphere = degrees >= 0.0 ? 'N' : 'S';
            else
                hemisphere = degrees >= 0.0 ? 'E' : 'W';

            int deg = (int)Math.Floor(abs);
            double minutes = (abs - deg) * 60.0;
            // Minutes of 59.995 or more would round to "60.00" in the format below. The degree is
            // carried instead, so 12.99995 becomes "13 00.00" rather than "12 60.00".
            if (minutes >= 59.995)
            {
                deg++;
                minutes = 0.0;
            }
            // The invariant culture keeps '.' as the decimal separator, which is what
            // TryParseLatLong expects.
            string mins = minutes.ToString("00.00", CultureInfo.InvariantCulture);
            return string.Format("{0} {1} {2}", deg, mins, hemisphere);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Each setting is read through ReadSetting. A missing, null or unreadable value falls
            // back to the default shown instead of aborting the load.
            txtDestIP.Text = ReadSetting(() => Properties.Settings.Default.DestIP, "");
            int port = ReadSetting(() => Properties.Settings.Default.DestPort, 0);
            string savedSender = ReadSetting(() => Properties.Settings.Default.Sender, DefaultPayloadCir);
            // Setting Checked here can run chkPayloadUseSystemTime_CheckedChanged and set the
            // picker to now. The saved timestamp is applied next, and the explicit handler call at
            // the end decides which value is kept.
            chkPayloadUseSystemTime.Checked = ReadSetting(() => Properties.Settings.Default.UseSystemTime, true);
            DateTime timestamp = ReadSetting(() => Properties.Settings.Default.Timestamp, DateTime.Now);
            // DateTimePicker throws when Value is outside its MinDate/MaxDate range. A bad saved
            // date falls back to now.
            try { dtpTimestamp.Value = timestamp; } catch { dtpTimestamp.Value = DateTime.Now; }
            txtLatitude.Text = ReadSetting(() => Properties.Settings.Default.Latitude, "34 02.80 S");
            txtLongitude.Text = ReadSetting(() => Properties.Settings.Default.Longitude, "57 31.92 W");
            decimal speed = ReadSetting(() => Properties.Settings.Default.Speed, 0m);
            int course = ReadSetting(() => Properties.Settings.Default.Course, 0);
            int interval = ReadSetting(() => Properties.Settings.Default.Interval, 10);
            txtImei.Text = ReadSetting(() => Properties.Settings.Default.Imei, "");
            // The client id must be loaded before NormalizePayloadCir, which uses it as the second
            // fallback for the payload CIR.
            txtClientId.Text = ReadSetting(() => Properties.Settings.Default.ClientId, DefaultPayloadCir);
            int ackTimeout = ReadSetting(() => Properties.Settings.Default.AckTimeout, 5000);
            int connections = ReadSetting(() => Properties.Settings.Default.Connections, 1);

            int sessionStatus = ReadSetting(() => Properties.Settings.Default.SessionStatus, 0);
            int momsn = ReadSetting(() => Properties.Settings.Default.MOMSN, 1);
            int mtmsn = ReadSetting(() => Properties.Settings.Default.MTMSN, 0);
            bool tosUseSystemTime = ReadSetting(() => Properties.Settings.Default.TOSUseSystemTime, true);
            DateTime tosDate = ReadSetting(() => Properties.Settings.Default.SessionTimestamp, DateTime.Now);

            bool includeIE02 = ReadSetting(() => Properties.Settings.Default.IncludeIE02, true);
            bool includeIE03 = ReadSetting(() => Properties.Settings.Default.IncludeIE03, false);
            bool ie03UseSameAsPayload = ReadSetting(() => Properties.Settings.Default.IE03UseSameAsPayload, true);
            string ie03Lat = ReadSetting(() => Properties.Settings.Default.IE03Latitude, "34 02.80 S");
            string ie03Lon = ReadSetting(() => Properties.Settings.Default.IE03Longitude, "57 31.92 W");
            int ie03CepRadius = ReadSetting(() => Properties.Settings.Default.IE03CepRadius, 10);

            // Every numeric value is clamped into its control's range before assignment, because
            // NumericUpDown throws when Value is outside Minimum/Maximum. A stored port of 0
            // becomes 1.
            numPort.Value = port > 0 ? Math.Min(65535, Math.Max(1, port)) : 1;
            // 51 matches the Maximum that ConfigureIe02Ui set during construction, which runs
            // before Load.
            numSpeed.Value = Math.Max(0, Math.Min(51, speed));
            numCourse.Value = Math.Max(0, Math.Min(359, course));
            numInterval.Value = Math.Max(5, Math.Min(3600, interval > 0 ? interval : 10));
            numAckTimeout.Value = Math.Max(100, Math.Min(120000, ackTimeout > 0 ? ackTimeout : 5000));
            numConnections.Value = Math.Max(1, Math.Min(100, connections > 0 ? connections : 1));
            // A saved CIR such as "007" is normalized to "7". If the saved text does not parse,
            // the client id text is used, and if that fails too, "0".
            txtSender.Text = NormalizePayloadCir(savedSender, txtClientId.Text);
            nudMOMSN.Value = Math.Max(nudMOMSN.Minimum, Math.Min(nudMOMSN.Maximum, momsn > 0 ? momsn : 1));
            nudMTMSN.Value = Math.Max(nudMTMSN.Minimum, Math.Min(nudMTMSN.Maximum, mtmsn >= 0 ? mtmsn : 0));
            chkTOSUseSystemTime.Checked = tosUseSystemTime;
            try { dtPickerIE01.Value = tosDate; } catch { dtPickerIE01.Value = DateTime.Now; }

            cbIncludeIE02.Checked = includeIE02;
            cbIncludeIE03.Checked = includeIE03;
            cbIE03UseSameAsPayload.Checked = ie03UseSameAsPayload;
            tbIE03Lat.Text = ie03Lat;
            tbIE03Lon.Text = ie03Lon;
            nudCEPRadius.Value = Math.Max(nudCEPRadius.Minimum, Math.Min(nudCEPRadius.Maximum, ie03CepRadius > 0 ? ie03CepRadius : 10));

            // Turns the saved status byte into a combo index through ValidSessionStatuses. For
            // example, 13 maps to index 5. Values not in the table select index 0.
            int sessionStatusIdx = Array.IndexOf(ValidSessionStatuses, (byte)sessionStatus);
            cbSessionStatus.SelectedIndex = sessionStatusIdx >= 0 ? sessionStatusIdx : 0;

            // Called directly with null arguments because assigning Checked the value it already
            // has raises no event. These handlers ignore both arguments.
            chkPayloadUseSystemTime_CheckedChanged(null, null);
            chkTOSUseSystemTime_CheckedChanged(null, null);
            UpdateIe02State();
            UpdateIe03State();
        }

        /// <summary>
        /// A fixed payload time can be typed only when system time is off. Turning it on also shows
        /// the current time, although TryBuildSendConfiguration reads DateTime.UtcNow at send time
        /// regardless.
        /// </summary>
        private void chkPayloadUseSystemTime_CheckedChanged(object sender, EventArgs e)
        {
            dtpTimestamp.Enabled = !chkPayloadUseSystemTime.Checked;
            if (chkPayloadUseSystemTime.Checked)
                dtpTimestamp.Value = DateTime.Now;
        }

        /// <summary>
        /// Same rule for the IE 0x01 session time. When checked, DoSendCycle reads the clock per
        /// connection at send time, not the picker.
        /// </summary>
        private void chkTOSUseSystemTime_CheckedChanged(object sender, EventArgs e)
        {
            dtPickerIE01.Enabled = !chkTOSUseSystemTime.Checked;
            if (chkTOSUseSystemTime.Checked)
                dtPickerIE01.Value = DateTime.Now;
        }

        /// <summary>
        /// Enabling the end option while running with a past end time stops reporting at once. Then
        /// the end poll timer is started or stopped to match.
        /// </summary>
        private void UpdateEndReportsState()
        {
            dtPickerEnd.Enabled = cbEndReports.Checked;
            if (_running)
                StopSendingReportsIfEndTimeReached();
            UpdateReportEndTimerState();
        }

        /// <summary>
        /// The null check covers calls after FormClosing has disposed the timer and set the field
        /// to null.
        /// </summary>
        private void UpdateReportEndTimerState()
        {
            if (_reportEndTimer == null)
                return;

            if (_running && cbEndReports.Checked)
                _reportEndTimer.Start();
            else
                _reportEndTimer.Stop();
        }

        /// <summary>
        /// Both sides are local times: DateTime.Now compared with the picker's value. An end time
        /// equal to now already counts as reached.
        /// </summary>
        private bool HasReachedReportEndTime()
        {
            return cbEndReports.Checked && DateTime.Now >= dtPickerEnd.Value;
        }

        /// <summary>
        /// Returns true when it stopped, so Start and Timer_Tick can skip the send they were about
        /// to queue.
        /// </summary>
        private bool StopSendingReportsIfEndTimeReached()
        {
            if (!HasReachedReportEndTime())
                return false;

            StopSendingReports("Detenido: se alcanzó la fecha/hora límite de reportes.");
            return true;
        }

        /// <summary>
        /// IE 0x03 depends on IE 0x02 state, because it can reuse the payload position only when a
        /// structured IE 0x02 is built. So the IE 0x03 controls are refreshed here too.
        /// </summary>
        private void cbIncludeIE02_CheckedChanged(object sender, EventArgs e)
        {
            UpdateIe02State();
            UpdateIe03State();
        }

        private void cbIncludeIE03_CheckedChanged(object sender, EventArgs e)
        {
            UpdateIe03State();
        }

        private void cbIE03UseSameAsPayload_CheckedChanged(object sender, EventArgs e)
        {
            UpdateIe03State();
        }

        private void Ie02PayloadMode_CheckedChanged(object sender, EventArgs e)
        {
            UpdateIe02State();
            UpdateIe03State();
        }

        /// <summary>
        /// Adjusts designer controls at run time. It adds the format label, makes sure a payload
        /// mode and a header are selected, and sets new limits.
        /// </summary>
        private void ConfigureIe02Ui()
        {
            _ie02FormatLabel.AutoSize = false;
            _ie02FormatLabel.Location = new System.Drawing.Point(157, 43);
            _ie02FormatLabel.Name = "lblIE02Format";
            _ie02FormatLabel.Size = new System.Drawing.Size(216, 32);
            _ie02FormatLabel.Text = "Formato fijo: 17 bytes, big-endian, header=0, 7 bits finales reservados = 0.";
            // The Contains check keeps a repeated call from adding the label twice. BringToFront
            // draws it above overlapping controls in the group.
            if (!gbIE02.Controls.Contains(_ie02FormatLabel))
                gbIE02.Controls.Add(_ie02FormatLabel);
            _ie02FormatLabel.BringToFront();

            if (!rbIE02CustomPayload.Checked && !rbIE02StringPayload.Checked)
                rbIE02CustomPayload.Checked = true;

            if (cmbPayloadHeader.SelectedIndex < 0)
                cmbPayloadHeader.SelectedIndex = 0;

            // This counts characters, not bytes, so separators fit. For example, 340 bytes written
            // as "XX " take about 1020 characters. The 340-byte limit itself is checked by
            // TryParseHexPayload.
            tbIE02StringPayload.MaxLength = 2048;
            grpMessage.Text = "Identificación y fecha";
            // Ten characters is enough for 4294967295, the largest value TryParsePayloadCir
            // accepts.
            txtSender.MaxLength = 10;
            numSpeed.Maximum = 51;
            // Replaces the designer list with items that line up with GetSelectedIllegalFieldKey:
            // index 0 → "Header", 1 → "Course", 2 → "Latitude", 3 → "Longitude", 4 → "Timestamp".
            cmbIllegalField.Items.Clear();
            cmbIllegalField.Items.AddRange(new object[] { "Encabezado", "Rumbo", "Latitud", "Longitud", "Fecha" });
            if (cmbIllegalField.SelectedIndex < 0)
                cmbIllegalField.SelectedIndex = 0;
        }

        /// <summary>
        /// The structured-payload groups and the hex text box are mutually exclusive. Each is
        /// enabled only when IE 0x02 is included and its own mode is selected.
        /// </summary>
        private void UpdateIe02State()
        {
            bool ie02Enabled = cbIncludeIE02.Checked;
            bool stringPayload = rbIE02StringPayload.Checked;

            rbIE02CustomPayload.Enabled = ie02Enabled;
            rbIE02StringPayload.Enabled = ie02Enabled;
            _ie02FormatLabel.Enabled = ie02Enabled && !stringPayload;
            grpMessage.Enabled = ie02Enabled && !stringPayload;
            grpPosition.Enabled = ie02Enabled && !stringPayload;
            grpMotion.Enabled = ie02Enabled && !stringPayload;
            gbIE02Flags.Enabled = ie02Enabled && !stringPayload;
            tbIE02StringPayload.Enabled = ie02Enabled && stringPayload;
        }

        private void UpdateIe03State()
        {
            bool ie03Enabled = cbIncludeIE03.Checked;
            // Reusing the payload position is possible only when IE 0x02 is included and built
            // from the structured fields. TryBuildSendConfiguration applies the same rule when it
            // computes usePayloadLocationForIe03.
            bool ie03UseIe02Position = ie03Enabled && cbIncludeIE02.Checked && !rbIE02StringPayload.Checked;

            // Unchecking raises CheckedChanged, which calls this method again. The inner call sees
            // the box unchecked and skips this branch, so the recursion ends after one level.
            if (!ie03UseIe02Position && cbIE03UseSameAsPayload.Checked)
                cbIE03UseSameAsPayload.Checked = false;

            cbIE03UseSameAsPayload.Enabled = ie03UseIe02Position;
            // The manual IE 0x03 latitude and longitude are editable only when IE 0x03 is included
            // and not taken from the payload. The CEP radius depends only on inclusion.
            bool useManualPosition = ie03Enabled && !cbIE03UseSameAsPayload.Checked;

            lblCEPRadius.Enabled = ie03Enabled;
            lblIE03Lat.Enabled = useManualPosition;
            lblIE03Lon.Enabled = useManualPosition;
            tbIE03Lat.Enabled = useManualPosition;
            tbIE03Lon.Enabled = useManualPosition;
            nudCEPRadius.Enabled = ie03Enabled;
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the report timer first. Sends already in flight keep running, and their Log
            // and status calls return early once the controls are disposed.
            StopSendingReports();
            if (_positionTimer != null)
            {
                _positionTimer.Stop();
                _positionTimer.Dispose();
                // Setting the fields to null makes the null checks in the handlers and in
                // UpdateReportEndTimerState skip these timers after disposal.
                _positionTimer = null;
            }
            if (_reportEndTimer != null)
            {
                _reportEndTimer.Stop();
                _reportEndTimer.Dispose();
                _reportEndTimer = null;
            }
            // Saves the current UI state. MainForm_Load reads these same keys with ReadSetting on
            // the next start.
            Properties.Settings.Default.DestIP = txtDestIP.Text ?? "";
            Properties.Settings.Default.DestPort = (int)numPort.Value;
            Properties.Settings.Default.Sender = txtSender.Text ?? "";
            Properties.Settings.Default.UseSystemTime = chkPayloadUseSystemTime.Checked;
            Properties.Settings.Default.Timestamp = dtpTimestamp.Value;
            Properties.Settings.Default.Latitude = txtLatitude.Text ?? "";
            Properties.Settings.Default.Longitude = txtLongitude.Text ?? "";
            Properties.Settings.Default.Speed = numSpeed.Value;
            Properties.Settings.Default.Course = (int)numCourse.Value;
            Properties.Settings.Default.Interval = (int)numInterval.Value;
            Properties.Settings.Default.Imei = txtImei.Text ?? "";
            Properties.Settings.Default.ClientId = txtClientId.Text ?? DefaultPayloadCir;
            Properties.Settings.Default.AckTimeout = (int)numAckTimeout.Value;
            Properties.Settings.Default.Connections = (int)numConnections.Value;
            // Stores the byte value, not the combo index, so Load can map it back even if the list
            // order changes.
            Properties.Settings.Default.SessionStatus = GetSelectedSessionStatus();
            Properties.Settings.Default.MOMSN = (int)nudMOMSN.Value;
            Properties.Settings.Default.MTMSN = (int)nudMTMSN.Value;
            Properties.Settings.Default.TOSUseSystemTime = chkTOSUseSystemTime.Checked;
            Properties.Settings.Default.SessionTimestamp = dtPickerIE01.Value;

            Properties.Settings.Default.IncludeIE02 = cbIncludeIE02.Checked;
            Properties.Settings.Default.IncludeIE03 = cbIncludeIE03.Checked;
            Properties.Settings.Default.IE03UseSameAsPayload = cbIE03UseSameAsPayload.Checked;
            Properties.Settings.Default.IE03Latitude = tbIE03Lat.Text ?? "";
            Properties.Settings.Default.IE03Longitude = tbIE03Lon.Text ?? "";
            Properties.Settings.Default.IE03CepRadius = (int)nudCEPRadius.Value;

            // Nothing persists until Save is called. Any exception from the earlier assignments
            // would skip it.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Parses "degrees minutes hemisphere", for example "34 02.80 S" → 34 + 2.80/60 = 34.04667
        /// → -34.04667. Tokens may be split by spaces or tabs, and tokens after the third are
        /// ignored. The hemisphere letter must match the axis, so "E" for a latitude returns false.
        /// </summary>
        private static bool TryParseLatLong(string s, bool isLatitude, out double degrees)
        {
            degrees = 0;
            if (string.IsNullOrWhiteSpace(s))
                return false;
            string[] parts = s.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 3)
                return false;
            double deg;
            // The invariant culture means '.' is the only decimal separator, whatever the system
            // locale.
            if (!double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out deg))
                return false;
            double minutes;
            if (!double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out minutes))
                return false;
            string hem = parts[2].ToUpperInvariant();
            if (isLatitude && (hem == "S" || hem == "N"))
            {
                degrees = deg + minutes / 60.0;
                if (hem == "S") degrees = -degrees;
                // The range check runs after the sign is applied. "91 00 N" fails, and "180 00 W"
                // → -180 passes.
                return degrees >= -90 && degrees <= 90;
            }
            if (!isLatitude && (hem == "W" || hem == "E"))
            {
                degrees = deg + minutes / 60.0;
                if (hem == "W") degrees = -degrees;
                return degrees >= -180 && degrees <= 180;
            }
            return false;
        }

        /// <summary>
        /// Everything is validated with dialogs before any state changes. The configuration built
        /// here is then discarded, because each tick builds a fresh one from the current fields.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (!TryGetDestination(true, out _destIP, out _destPort))
                return;

            SendConfiguration config;
            if (!TryBuildSendConfiguration(_destIP, _destPort, true, out config))
                return;

            if (HasReachedReportEndTime())
            {
                Log("No iniciado: la fecha/hora límite de reportes ya fue alcanzada.");
                return;
            }

            _running = true;
            // Interval in seconds times 1000. For example, 10 → 10000 ms. A new timer is created
            // on each start, since StopSendingReports disposes the old one.
            _timer = new System.Windows.Forms.Timer { Interval = (int)numInterval.Value * 1000 };
            _timer.Tick += Timer_Tick;
            _timer.Start();
            UpdateReportEndTimerState();
            btnStart.Enabled = false;
            btnStop.Enabled = true;
            int connections = (int)numConnections.Value;
            Log("Iniciado. SBD cada " + numInterval.Value.ToString() + " s hacia " + _destIP + ":"
                + _destPort.ToString() + ", " + connections.ToString() + " conexión(es), 1 mensaje/conexión, tiempo de espera del socket " + numAckTimeout.Value.ToString() + " ms");

            // Checks the end time again just before the first send. If it has passed, reporting
            // stops and nothing is queued.
            if (StopSendingReportsIfEndTimeReached())
                return;

            // The first batch goes out right away instead of one interval later. Dialogs are off
            // because the configuration was already validated above.
            TryQueueSend(_destIP, _destPort, connections, false);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            StopSendingReports("Detenido.");
        }

        /// <summary>
        /// Sends a single one-connection batch with dialogs, without touching the running state. If
        /// a batch is already in flight, TryQueueSend returns false and nothing happens.
        /// </summary>
        private void btnSendOne_Click(object sender, EventArgs e)
        {
            string destIP;
            int port;
            if (!TryGetDestination(true, out destIP, out port))
                return;

            TryQueueSend(destIP, port, 1, true);
        }

        /// <summary>
        /// A tick that arrives while the previous batch is still in flight is skipped, not
        /// deferred. The next send then comes one full interval later.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (!_running || _sending)
                return;
            if (StopSendingReportsIfEndTimeReached())
                return;

            // Passes showDialogs false so a field that became invalid while running is logged on
            // each tick instead of popping a dialog every interval.
            TryQueueSend(_destIP, _destPort, (int)numConnections.Value, false);
        }

        /// <summary>
        /// Safe to call when already stopped. The message is logged only if reporting was running,
        /// so FormClosing and repeated stops add nothing to the log.
        /// </summary>
        private void StopSendingReports(string logMessage = null)
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
            if (_reportEndTimer != null)
                _reportEndTimer.Stop();
            bool wasRunning = _running;
            _running = false;
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            if (wasRunning && !string.IsNullOrWhiteSpace(logMessage))
                Log(logMessage);
        }

        /// <summary>
        /// Runs on a thread-pool task for one simulated connection. It connects, sends exactly one
        /// message, waits for the server to close, and reports progress by index. Every parameter
        /// comes from one shared SendConfiguration snapshot, so no control is read from this
        /// thread.
        /// </summary>
        private void DoSendCycle(
            string destIP,
            int destPort,
            DateTime baseTimestampUtc,
            double lat,
            double lon,
            double speed,
            int course,
            uint payloadCir,
            byte payloadHeader,
            bool fishing,
            bool ack,
            string imei,
            uint clientId,
            byte sessionStatus,
            ushort momsn,
            ushort mtmsn,
            DateTime configuredSessionTimeUtc,
            bool useSystemSessionTime,
            int socketTimeoutMs,
            bool includeIe02,
            bool useHexIe02Payload,
            byte[] ie02HexPayload,
            bool includeIe03,
            bool usePayloadLocationForIe03,
            SbdMessageBuilder.MoLocationInformation? ie03Location,
            bool corruptRandomByte,
            int corruptBytesAmount,
            bool illegalData,
            string illegalField,
            bool illegalSize,
            string illegalSizeMode,
            int connectionIndex)
        {
            try
            {
                SetConnectionStatus(connectionIndex, "conectando");
                using (var client = new TcpClient())
                {
                    // Both socket timeouts are at least 1000 ms, even if the configured value is
                    // lower. The connect wait below uses the raw value, whose control minimum is
                    // 100 ms.
                    client.ReceiveTimeout = Math.Max(socketTimeoutMs, 1000);
                    client.SendTimeout = Math.Max(socketTimeoutMs, 1000);

                    try
                    {
                        var connectTask = client.ConnectAsync(destIP, destPort);
                        // A connect that is still pending when the wait ends counts as a timeout.
                        // The TcpClient is disposed by the using block, which abandons that
                        // attempt.
                        if (!connectTask.Wait(socketTimeoutMs))
                        {
                            Log(DateTime.Now.ToString("HH:mm:ss") + " - Conex. #" + (connectionIndex + 1).ToString() + " error: tiempo de espera agotado al conectar con " + destIP + ":" + destPort.ToString());
                            SetConnectionStatus(connectionIndex, "error");
                            return;
                        }
                    }
                    catch (AggregateException)
                    {
                        Log(DateTime.Now.ToString("HH:mm:ss") + " - Conex. #" + (connectionIndex + 1).ToString() + " error: tiempo de espera agotado o fallo al conectar con " + destIP + ":" + destPort.ToString());
                        SetConnectionStatus(connectionIndex, "error");
                        return;
                    }

                    if (!client.Connected)
                    {
                        Log(DateTime.Now.ToString("HH:mm:ss") + " - Conex. #" + (connectionIndex + 1).ToString() + " error: tiempo de espera agotado al conectar con " + destIP + ":" + destPort.ToString());
                        SetConnectionStatus(connectionIndex, "error");
                        return;
                    }

                    using (var stream = client.GetStream())
                    {
                        Log(DateTime.Now.ToString("HH:mm:ss") + " - Conex. #" + (connectionIndex + 1).ToString() + " conexión TCP abierta con " + destIP + ":" + destPort.ToString());
                        SetConnectionStatus(connectionIndex, "conectada");
                        // Each connection gets a timestamp shifted by its index. With three
                        // connections, the payloads carry base, base+1 s and base+2 s.
                        DateTime timestampUtc = baseTimestampUtc.AddSeconds(connectionIndex);
                        DateTime sessionTimeUtc = useSystemSessionTime ? DateTime.UtcNow : configuredSessionTimeUtc;
                        byte[] ie02Payload = null;

                        if (includeIe02)
                        {
                            if (useHexIe02Payload)
                            {
                                // Gives each connection its own copy of the shared parsed array,
                                // so nothing done to this connection's payload can reach the
                                // config array the other tasks are reading.
                                ie02Payload = (byte[])ie02HexPayload.Clone();
                            }
                            else
                            {
                                ie02Payload = MessagePacker.Pack(
                                    payloadCir, timestampUtc, lat, lon, speed, course, fishing, ack, payloadHeader);
                                // Field mutation applies only to the structured payload. A hex
                                // payload is sent as typed.
                                if (illegalData)
                                    ApplyIllegalPayloadFieldMutation(ie02Payload, illegalField);
                            }
                        }

                        // Gives each connection a distinct client id. For example, base 100 with
                        // three connections gives 100, 101 and 102.
                        uint connectionClientId = clientId + (uint)connectionIndex;
                        // ie02Payload stays null when IE 0x02 is not included. ie03Location is
                        // null when IE 0x03 is not included.
                        byte[] message = SbdMessageBuilder.BuildSbdMessage(
                            imei, connectionClientId, sessionStatus, momsn, mtmsn, sessionTimeUtc, ie02Payload, ie03Location);

                        // The size change is applied before byte corruption, so corruption can
                        // also hit the random bytes appended in "Too long" mode.
                        if (illegalSize)
                        {
                            int mutatedBytes;
                            message = ApplyIllegalSizeMutation(message, illegalSizeMode, out mutatedBytes);
                            // The keys come from GetSelectedIllegalSizeModeKey, which returns "Too
                            // short" or "Too long".
                            if (illegalSizeMode == "Too short")
                                Log($"Conex. #{connectionIndex + 1}: Recorté {mutatedBytes} bytes del mensaje");
                            else
                                Log($"Conex. #{connectionIndex + 1}: Agregué {mutatedBytes} bytes aleatorios al final del mensaje");
                        }

                        // The before and after dumps give the exact bytes changed, since
                        // CorruptMessageBytes changes the array in place.
                        if (corruptRandomByte && message.Length != 0)
                        {
                            Log($"Conex. #{connectionIndex + 1}: Mensaje antes de corromper: {FormatMessageBytes(message)}");
                            CorruptMessageBytes(message, corruptBytesAmount);
                            Log($"Conex. #{connectionIndex + 1}: Mensaje corrupto: {FormatMessageBytes(message)}");
                        }

                        SetConnectionStatus(connectionIndex, "enviando");
                        // The whole message is written in one call and flushed before waiting for
                        // the server.
                        stream.Write(message, 0, message.Length);
                        stream.Flush();

                        Log(DateTime.Now.ToString("HH:mm:ss") + " - Conex. #" + (connectionIndex + 1).ToString()
                            + " envió 1 mensaje SBD (" + message.Length.ToString() + " bytes), esperando que el servidor cierre la conexión");
                        SetConnectionStatus(connectionIndex, "esperando cierre del servidor");

                        int serverCloseBytesReceived;
                        // Both outcomes end the exchange. A graceful close returns true, and a
                        // read timeout or I/O error returns false and is logged as a timeout.
                        if (!WaitForServerClose(stream, out serverCloseBytesReceived))
                        {
                            Log(DateTime.Now.ToString("HH:mm:ss") + " - Conex. #" + (connectionIndex + 1).ToString()
                                + " se agotó el tiempo esperando que el servidor cierre la conexión");
                            SetConnectionStatus(connectionIndex, "espera agotada");
                            return;
                        }

                        // A non-zero count shows the server sent data, for example a reply, before
                        // it closed.
                        string serverCloseDetails = serverCloseBytesReceived > 0
                            ? " después de recibir " + serverCloseBytesReceived.ToString() + " byte(s)"
                            : "";

                        Log(DateTime.Now.ToString("HH:mm:ss") + " - Conex. #" + (connectionIndex + 1).ToString()
                            + " cerrada por el servidor" + serverCloseDetails);
                    }
                }
                Log(DateTime.Now.ToString("HH:mm:ss") + " - Conex. #" + (connectionIndex + 1).ToString()
                    + " finalizada. Se envió 1 mensaje SBD en su propia conexión TCP.");
                SetConnectionStatus(connectionIndex, "finalizada (1 mensaje)");
            }
            catch (Exception ex)
            {
                Log(DateTime.Now.ToString("HH:mm:ss") + " - Conex. #" + (connectionIndex + 1).ToString()
                    + " error: " + ex.Message);
                SetConnectionStatus(connectionIndex, "error");
            }
        }

        /// <summary>
        /// Reads the host and the port control and checks both. With showDialogs it warns the user;
        /// otherwise it only logs, so timer-driven calls do not block on a dialog.
        /// </summary>
        private bool TryGetDestination(bool showDialogs, out string destIP, out int port)
        {
            string rawDestination = txtDestIP.Text.Trim();
            destIP = "";
            port = (int)numPort.Value;

            if (!TryNormalizeDestinationHost(rawDestination, out destIP))
            {
                if (showDialogs)
                    MessageBox.Show("Ingresa una direccion o URL de destino valida.", "Destino invalido",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    Log(DateTime.Now.ToString("HH:mm:ss") + " - Omitido: direccion o URL de destino invalida");
                return false;
            }
            if (port < 1 || port > 65535)
            {
                if (showDialogs)
                    MessageBox.Show("El puerto debe estar entre 1 y 65535.", "Puerto inválido",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    Log(DateTime.Now.ToString("HH:mm:ss") + " - Omitido: puerto inválido");
                return false;
            }
            return true;
        }

        private static bool TryNormalizeDestinationHost(string rawDestination, out string host)
        {
            host = "";
            string value = (rawDestination ?? "").Trim();
            if (value.Length == 0)
                return false;

            Uri uri;
            if (Uri.TryCreate(value, UriKind.Absolute, out uri) && !string.IsNullOrWhiteSpace(uri.Host))
            {
                host = uri.Host;
                return true;
            }

            // Text that is not a URI with a host is used as typed, unless it contains a slash, a
            // backslash or a space.
            if (value.Contains("/") || value.Contains("\\") || value.Contains(" "))
                return false;

            host = value;
            return true;
        }

        /// <summary>
        /// Validates the form on the UI thread and copies every value into a SendConfiguration, so
        /// the background tasks never read controls. Checks run in this order: IMEI, client id,
        /// CIR, payload position, hex payload, IE 0x03 position. The first failure warns or logs
        /// and returns false with config null.
        /// </summary>
        private bool TryBuildSendConfiguration(string destIP, int destPort, bool showDialogs, out SendConfiguration config)
        {
            config = null;

            string imei = (txtImei.Text ?? "").Trim();
            if (!IsValidMoImei(imei))
            {
                if (showDialogs)
                    MessageBox.Show("El IMEI debe tener exactamente 15 dígitos decimales para el IE 0x01 del SBD MO.", "SBD",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    Log(DateTime.Now.ToString("HH:mm:ss") + " - Omitido: IMEI inválido para IE 0x01");
                return false;
            }

            uint clientId;
            if (!TryGetClientId(out clientId))
            {
                if (showDialogs)
                    MessageBox.Show("El ID de cliente debe ser un valor decimal entre 0 y 4294967295 para la referencia CDR de 4 bytes del SBD MO.", "SBD",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    Log(DateTime.Now.ToString("HH:mm:ss") + " - Omitido: ID de cliente inválido para IE 0x01");
                return false;
            }

            bool includeIe02 = cbIncludeIE02.Checked;
            bool includeIe03 = cbIncludeIE03.Checked;
            // Hex mode counts only when IE 0x02 is included. Leftover radio state cannot change a
            // message that has no IE 0x02.
            bool useHexIe02Payload = includeIe02 && rbIE02StringPayload.Checked;
            bool usePayloadLocationForIe03 = includeIe03 && cbIE03UseSameAsPayload.Checked && includeIe02 && !useHexIe02Payload;

            uint payloadCir = 0;
            // The CIR is needed only for the structured payload. In hex mode or without IE 0x02 it
            // stays 0 and the text is not checked.
            if (includeIe02 && !useHexIe02Payload && !TryParsePayloadCir(txtSender.Text, out payloadCir))
            {
                if (showDialogs)
                    MessageBox.Show("El CIR del payload debe ser un entero sin signo entre 0 y 4294967295.", "CIR inválido",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    Log(DateTime.Now.ToString("HH:mm:ss") + " - Omitido: CIR inválido en IE 0x02");
                return false;
            }

            // The picker holds local time and is converted to UTC. DoSendCycle then adds one
            // second per connection index.
            DateTime baseTimestampUtc = chkPayloadUseSystemTime.Checked
                ? DateTime.UtcNow : dtpTimestamp.Value.ToUniversalTime();

            double lat = 0;
            double lon = 0;
            // The payload text boxes are parsed only when something uses them: the structured IE
            // 0x02, or IE 0x03 reusing the payload position.
            if ((includeIe02 && !useHexIe02Payload) || usePayloadLocationForIe03)
            {
                if (!TryParseLatLong(txtLatitude.Text, true, out lat))
                {
                    if (showDialogs)
                        MessageBox.Show("La latitud de la carga útil es inválida. Usa el formato: grados minutosDecimales N/S (ej.: 34 02.80 S)", "Latitud inválida",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        Log(DateTime.Now.ToString("HH:mm:ss") + " - Omitido: latitud inválida en la carga útil (usa p. ej. 34 02.80 S)");
                    return false;
                }
                if (!TryParseLatLong(txtLongitude.Text, false, out lon))
                {
                    if (showDialogs)
                        MessageBox.Show("La longitud de la carga útil es inválida. Usa el formato: grados minutosDecimales E/W (ej.: 57 31.92 W)", "Longitud inválida",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        Log(DateTime.Now.ToString("HH:mm:ss") + " - Omitido: longitud inválida en la carga útil (usa p. ej. 57 31.92 W)");
                    return false;
                }
            }

            byte[] ie02HexPayload = null;
            if (useHexIe02Payload && !TryParseHexPayload(tbIE02StringPayload.Text, out ie02HexPayload, out string ie02HexError))
            {
                if (showDialogs)
                    MessageBox.Show(ie02HexError, "Carga útil IE 0x02 inválida",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    Log(DateTime.Now.ToString("HH:mm:ss") + " - Omitido: " + ie02HexError);
                return false;
            }

            SbdMessageBuilder.MoLocationInformation? location = null;
            if (includeIe03)
            {
                // When reusing the payload position, IE 0x03 takes the lat/lon parsed above from
                // the text boxes, which are rounded to 0.01 minutes, not the timer's precise
                // doubles.
                double ie03Lat = lat;
                double ie03Lon = lon;
                if (!usePayloadLocationForIe03)
                {
                    if (!TryParseLatLong(tbIE03Lat.Text, true, out ie03Lat))
                    {
                        if (showDialogs)
                            MessageBox.Show("La latitud del IE 0x03 es inválida. Usa el formato: grados minutosDecimales N/S (ej.: 34 02.80 S)", "Latitud inválida",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            Log(DateTime.Now.ToString("HH:mm:ss") + " - Omitido: latitud inválida en IE 0x03 (usa p. ej. 34 02.80 S)");
                        return false;
                    }
                    if (!TryParseLatLong(tbIE03Lon.Text, false, out ie03Lon))
                    {
                        if (showDialogs)
                            MessageBox.Show("La longitud del IE 0x03 es inválida. Usa el formato: grados minutosDecimales E/W (ej.: 57 31.92 W)", "Longitud inválida",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            Log(DateTime.Now.ToString("HH:mm:ss") + " - Omitido: longitud inválida en IE 0x03 (usa p. ej. 57 31.92 W)");
                        return false;
                    }
                }
                location = new SbdMessageBuilder.MoLocationInformation(ie03Lat, ie03Lon, (uint)nudCEPRadius.Value);
            }

            bool corruptRandomByte = chkCorruptRandomByte.Checked;
            // 0 when corruption is off, so DoSendCycle never corrupts bytes because of a stale
            // count.
            int corruptBytesAmount = corruptRandomByte ? (int)nudCorruptBytesAmmount.Value : 0;
            bool illegalData = chkIllegalData.Checked;
            bool illegalSize = chkIllegalSize.Checked;

            config = new SendConfiguration
            {
                DestIP = destIP,
                DestPort = destPort,
                BaseTimestampUtc = baseTimestampUtc,
                PayloadLat = lat,
                PayloadLon = lon,
                Speed = (double)numSpeed.Value,
                Course = (int)numCourse.Value,
                PayloadCir = payloadCir,
                PayloadHeader = GetSelectedPayloadHeader(),
                Fishing = cbIE02FlagFishing.Checked,
                Ack = cbIE02FlagACK.Checked,
                Imei = imei,
                ClientId = clientId,
                SessionStatus = GetSelectedSessionStatus(),
                Momsn = (ushort)nudMOMSN.Value,
                Mtmsn = (ushort)nudMTMSN.Value,
                ConfiguredSessionTimeUtc = dtPickerIE01.Value.ToUniversalTime(),
                UseSystemSessionTime = chkTOSUseSystemTime.Checked,
                SocketTimeoutMs = (int)numAckTimeout.Value,
                IncludeIe02 = includeIe02,
                UseHexIe02Payload = useHexIe02Payload,
                Ie02HexPayload = ie02HexPayload,
                IncludeIe03 = includeIe03,
                UsePayloadLocationForIe03 = usePayloadLocationForIe03,
                Ie03Location = location,
                CorruptRandomByte = corruptRandomByte,
                CorruptBytesAmount = corruptBytesAmount,
                IllegalData = illegalData,
                IllegalField = GetSelectedIllegalFieldKey(),
                IllegalFieldLabel = cmbIllegalField.SelectedItem?.ToString() ?? "Encabezado",
                IllegalSize = illegalSize,
                IllegalSizeMode = GetSelectedIllegalSizeModeKey()
            };
            return true;
        }

        /// <summary>
        /// Queues one batch of connections for the given destination. It returns false, without
        /// side effects, if a batch is still in flight or the configuration does not validate.
        /// </summary>
        private bool TryQueueSend(string destIP, int destPort, int connections, bool showDialogs)
        {
            if (_sending)
                return false;

            SendConfiguration config;
            if (!TryBuildSendConfiguration(destIP, destPort, showDialogs, out config))
                return false;

            // Resets the status list to one "queued" row per connection. SetConnectionStatus
            // writes into these rows by index.
            lstConnectionStatus.Items.Clear();
            for (int i = 0; i < connections; i++)
                lstConnectionStatus.Items.Add(string.Format("Conex. #{0}: en cola", i + 1));

            if (config.IllegalData)
                Log("Dato erróneo: campo=" + config.IllegalFieldLabel);

            // Set before the tasks start, on the UI thread. Timer_Tick and the next TryQueueSend
            // see it immediately.
            _sending = true;
            // The outer task waits for all connection tasks, which run in parallel and each open
            // their own TCP connection.
            Task.Run(async () =>
            {
                var sendTasks = new List<Task>();
                for (int i = 0; i < connections; i++)
                {
                    // Copies the loop variable so each task keeps its own index.
                    int capturedIndex = i;
                    sendTasks.Add(Task.Run(() =>
                    {
                        try
                        {
                            DoSendCycle(
                                config.DestIP, config.DestPort, config.BaseTimestampUtc,
                                config.PayloadLat, config.PayloadLon, config.Speed, config.Course,
                                config.PayloadCir, config.PayloadHeader,
                                config.Fishing, config.Ack, config.Imei,
                                config.ClientId, config.SessionStatus, config.Momsn, config.Mtmsn,
                                config.ConfiguredSessionTimeUtc, config.UseSystemSessionTime, config.SocketTimeoutMs,
                                config.IncludeIe02, config.UseHexIe02Payload, config.Ie02HexPayload,
                                config.IncludeIe03, config.UsePayloadLocationForIe03, config.Ie03Location,
                                config.CorruptRandomByte, config.CorruptBytesAmount,
                                config.IllegalData, config.IllegalField,
                                config.IllegalSize, config.IllegalSizeMode, capturedIndex
                            );
                        }
                        catch (Exception ex)
                        {
                            Log(DateTime.Now.ToString("HH:mm:ss") + " - Conex. #" + (capturedIndex + 1).ToString() + " error: " + ex.Message);
                            SetConnectionStatus(capturedIndex, "error");
                        }
                    }));
                }
                await Task.WhenAll(sendTasks);
                // _sending is cleared on the UI thread. BeginInvoke throws once the form's handle
                // is gone, and the empty catch covers that.
                try { BeginInvoke(new Action(() => { _sending = false; })); } catch { }
            });
            return true;
        }

        /// <summary>
        /// A snapshot of one batch's settings. A single instance is shared by every connection task
        /// of the batch and is only read after construction.
        /// </summary>
        private sealed class SendConfiguration
        {
            public string DestIP;
            public int DestPort;
            public DateTime BaseTimestampUtc;
            public double PayloadLat;
            public double PayloadLon;
            public double Speed;
            public int Course;
            public uint PayloadCir;
            public byte PayloadHeader;
            public bool Fishing;
            public bool Ack;
            public string Imei;
            public uint ClientId;
            public byte SessionStatus;
            public ushort Momsn;
            public ushort Mtmsn;
            public DateTime ConfiguredSessionTimeUtc;
            public bool UseSystemSessionTime;
            public int SocketTimeoutMs;
            public bool IncludeIe02;
            public bool UseHexIe02Payload;
            public byte[] Ie02HexPayload;
            public bool IncludeIe03;
            public bool UsePayloadLocationForIe03;
            public SbdMessageBuilder.MoLocationInformation? Ie03Location;
            public bool CorruptRandomByte;
            public int CorruptBytesAmount;
            public bool IllegalData;
            public string IllegalField;
            public string IllegalFieldLabel;
            public bool IllegalSize;
            public string IllegalSizeMode;
        }

        /// <summary>
        /// Reads and throws away data until Read returns 0, which signals that the server closed
        /// the connection in order. The bytes received are counted for the log. The socket's
        /// ReceiveTimeout makes a silent server raise IOException, which returns false.
        /// </summary>
        private static bool WaitForServerClose(NetworkStream stream, out int bytesReceivedBeforeClose)
        {
            bytesReceivedBeforeClose = 0;
            var buffer = new byte[256];

            try
            {
                while (true)
                {
                    int bytesRead = stream.Read(buffer, 0, buffer.Length);
                    if (bytesRead == 0)
                        return true;

                    bytesReceivedBeforeClose += bytesRead;
                }
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
        }

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            txtLog.Clear();
        }

        /// <summary>
        /// Can be called from any thread; off the UI thread it re-posts itself with BeginInvoke. An
        /// index outside the current rows is ignored instead of throwing.
        /// </summary>
        private void SetConnectionStatus(int index, string status)
        {
            if (this.InvokeRequired) { this.BeginInvoke(new Action(() => SetConnectionStatus(index, status))); return; }
            if (index < 0 || index >= lstConnectionStatus.Items.Count) return;
            lstConnectionStatus.Items[index] = string.Format("Conex. #{0}: {1}", index + 1, status);
        }

        /// <summary>
        /// Appends a line from any thread. The IsDisposed check comes first so calls arriving after
        /// the form closes do nothing, and the catch covers disposal between the check and the
        /// append.
        /// </summary>
        private void Log(string message)
        {
            if (txtLog.IsDisposed) return;
            if (this.InvokeRequired) { this.BeginInvoke(new Action(() => Log(message))); return; }
            try
            {
                string line = message + Environment.NewLine;
                // Caps the log at 1,048,576 characters. When the next line would pass the cap, the
                // older half is dropped; for example, 1,048,000 characters plus a 1,000-character
                // line keeps the last 524,000 and then appends.
                const int maxLogLength = 1048576;
                if (txtLog.Text.Length + line.Length > maxLogLength)
                    txtLog.Text = txtLog.Text.Substring(txtLog.Text.Length / 2);
                txtLog.AppendText(line);
                txtLog.ScrollToCaret();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Turns loosely formatted hex into bytes. Whitespace, '-', ':' and ',' are skipped, and
        /// "0x"/"0X" prefixes are dropped, so "0x54-4B:69" and "54 4B 69" both give three bytes.
        /// Any other character fails with a message suited to the user.
        /// </summary>
        private static bool TryParseHexPayload(string text, out byte[] payload, out string error)
        {
            payload = null;
            error = null;

            if (string.IsNullOrWhiteSpace(text))
            {
                error = "La carga útil del IE 0x02 debe contener entre 1 y 340 bytes en formato hexadecimal.";
                return false;
            }

            var sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c) || c == '-' || c == ':' || c == ',')
                    continue;

                if (c == '0' && i + 1 < text.Length && (text[i + 1] == 'x' || text[i + 1] == 'X'))
                {
                    i++;
                    continue;
                }

                if (!Uri.IsHexDigit(c))
                {
                    error = "La carga útil del IE 0x02 debe usar bytes hexadecimales, por ejemplo: 54 4B 69 56 4D 53.";
                    return false;
                }

                sb.Append(c);
            }

            // An odd digit count such as "ABC" is rejected, not padded, and so is input made only
            // of separators.
            if (sb.Length == 0 || sb.Length % 2 != 0)
            {
                error = "La carga útil del IE 0x02 debe contener bytes hexadecimales completos.";
                return false;
            }

            int length = sb.Length / 2;
            if (length < 1 || length > 340)
            {
                error = "La carga útil del IE 0x02 debe contener entre 1 y 340 bytes.";
                return false;
            }

            payload = new byte[length];
            for (int i = 0; i < length; i++)
            {
                // Each pair of collected digits becomes one byte, in input order.
                string hex = sb.ToString(i * 2, 2);
                payload[i] = byte.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            }
            return true;
        }

        /// <summary>
        /// NumberStyles.None allows only plain decimal digits after trimming. Signs, separators and
        /// values above 4294967295 fail.
        /// </summary>
        private static bool TryParsePayloadCir(string text, out uint payloadCir)
        {
            return uint.TryParse((text ?? string.Empty).Trim(), NumberStyles.None,
                CultureInfo.InvariantCulture, out payloadCir);
        }

        /// <summary>
        /// Returns canonical digits for the CIR box. Fallbacks in order: the saved value, the
        /// client id text, then "0".
        /// </summary>
        private static string NormalizePayloadCir(string savedValue, string fallbackClientId)
        {
            uint payloadCir;
            if (TryParsePayloadCir(savedValue, out payloadCir))
                return payloadCir.ToString(CultureInfo.InvariantCulture);
            if (TryParsePayloadCir(fallbackClientId, out payloadCir))
                return payloadCir.ToString(CultureInfo.InvariantCulture);
            return DefaultPayloadCir;
        }

        /// <summary>
        /// Writes fixed bit patterns into chosen bytes of a structured payload, in place. Any
        /// length other than MessagePacker.PayloadLength leaves the array unchanged. The keys come
        /// from GetSelectedIllegalFieldKey, and "Header" takes the default branch.
        /// </summary>
        private static void ApplyIllegalPayloadFieldMutation(byte[] payload, string illegalField)
        {
            if (payload == null || payload.Length != MessagePacker.PayloadLength)
                return;

            switch (illegalField)
            {
                case "Course":
                    // Sets the low two bits of byte 10 and the upper seven bits of byte 11,
                    // leaving bit 0 of byte 11 as it was.
                    payload[10] = (byte)((payload[10] & 0xFC) | 0x03);
                    payload[11] = (byte)((payload[11] & 0x01) | 0xFE);
                    break;
                case "Latitude":
                    // Keeps the top bit of byte 4 and writes 0x5F below it, clears byte 5, and
                    // keeps only the low five bits of byte 6.
                    payload[4] = (byte)((payload[4] & 0x80) | 0x5F);
                    payload[5] = 0x00;
                    payload[6] = (byte)(payload[6] & 0x1F);
                    break;
                case "Longitude":
                    // Keeps the high nibble of byte 6 and writes 0x0B below it, sets byte 7 to
                    // 0xE0, and keeps only bit 0 of byte 8.
                    payload[6] = (byte)((payload[6] & 0xF0) | 0x0B);
                    payload[7] = 0xE0;
                    payload[8] = (byte)(payload[8] & 0x01);
                    break;
                case "Timestamp":
                    // Clears the low four bits of byte 13.
                    payload[13] = (byte)(payload[13] & 0xF0);
                    break;
                default:
                    // Used for "Header" and for any unknown key: sets bit 0 of byte 8.
                    payload[8] = (byte)(payload[8] | 0x01);
                    break;
            }
        }

        /// <summary>
        /// Returns a new array rather than changing the input. "Too long" appends four random
        /// bytes; any other mode trims from the end.
        /// </summary>
        private byte[] ApplyIllegalSizeMutation(byte[] message, string illegalSizeMode, out int mutatedBytes)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));

            if (illegalSizeMode == "Too long")
            {
                mutatedBytes = IllegalSizeMutationBytes;
                var expanded = new byte[message.Length + mutatedBytes];
                Buffer.BlockCopy(message, 0, expanded, 0, message.Length);
                FillRandomBytes(expanded, message.Length, mutatedBytes);
                return expanded;
            }

            // Trims up to four bytes but keeps at least one byte when the message has two or more.
            // For example, 10 bytes → 4 trimmed → 6 left, and 3 bytes → min(4, 2) = 2 trimmed → 1
            // left.
            mutatedBytes = Math.Min(IllegalSizeMutationBytes, Math.Max(1, message.Length - 1));
            var truncated = new byte[message.Length - mutatedBytes];
            Buffer.BlockCopy(message, 0, truncated, 0, truncated.Length);
            return truncated;
        }

        /// <summary>
        /// Changes exactly min(requested, length) distinct positions in place. For example, 5 on a
        /// 30-byte message changes 5 bytes, and 1024 on the same message changes all 30.
        /// </summary>
        private void CorruptMessageBytes(byte[] message, int requestedCorruptBytes)
        {
            if (message == null || message.Length == 0 || requestedCorruptBytes <= 0)
                return;

            int corruptBytes = Math.Min(requestedCorruptBytes, message.Length);
            var indexes = new HashSet<int>();
            lock (_rngLock)
            {
                // A HashSet ignores repeated draws, so the loop keeps drawing until it has the
                // required number of distinct indexes.
                while (indexes.Count < corruptBytes)
                    indexes.Add(_rng.Next(message.Length));
            }

            foreach (int idx in indexes)
            {
                byte original = message[idx];
                byte corrupted = original;

                lock (_rngLock)
                {
                    // Draws again until the value differs, so every chosen position really
                    // changes.
                    while (corrupted == original)
                        corrupted = (byte)_rng.Next(0, 256);
                }

                message[idx] = corrupted;
            }
        }

        /// <summary>
        /// Writes count random bytes starting at offset, under the shared lock because connection
        /// tasks call it concurrently.
        /// </summary>
        private void FillRandomBytes(byte[] buffer, int offset, int count)
        {
            lock (_rngLock)
            {
                for (int i = 0; i < count; i++)
                    buffer[offset + i] = (byte)_rng.Next(0, 256);
            }
        }

        /// <summary>
        /// Uppercase hex separated by spaces. For example, {0x01, 0xAB} → "01 AB". The capacity is
        /// three characters per byte minus the last space.
        /// </summary>
        private static string FormatMessageBytes(byte[] message)
        {
            if (message == null || message.Length == 0)
                return "(vacío)";

            var sb = new StringBuilder(message.Length * 3 - 1);
            for (int i = 0; i < message.Length; i++)
            {
                if (i > 0)
                    sb.Append(' ');
                sb.Append(message[i].ToString("X2", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Turns the combo index into the key used by ApplyIllegalPayloadFieldMutation, following
        /// the item order set in ConfigureIe02Ui. No selection (-1) falls to "Header".
        /// </summary>
        private string GetSelectedIllegalFieldKey()
        {
            switch (cmbIllegalField.SelectedIndex)
            {
                case 1: return "Course";
                case 2: return "Latitude";
                case 3: return "Longitude";
                case 4: return "Timestamp";
                default: return "Header";
            }
        }

        /// <summary>
        /// An index outside the table, including no selection, yields header 0.
        /// </summary>
        private byte GetSelectedPayloadHeader()
        {
            int idx = cmbPayloadHeader.SelectedIndex;
            if (idx < 0 || idx >= PayloadHeaderValues.Length)
                return 0;
            return PayloadHeaderValues[idx];
        }

        private string GetSelectedIllegalSizeModeKey()
        {
            // Index 1 ("Muy largo") means "Too long". Anything else, including no selection, means
            // "Too short".
            return cmbIllegalSizeMode.SelectedIndex == 1 ? "Too long" : "Too short";
        }

        /// <summary>
        /// Returns the fallback when the read throws or gives null. Because value types are never
        /// null, only a failed read triggers the fallback for them.
        /// </summary>
        private static T ReadSetting<T>(Func<T> readValue, T fallback)
        {
            try
            {
                T value = readValue();
                return value == null ? fallback : value;
            }
            catch
            {
                return fallback;
            }
        }

        /// <summary>
        /// Requires exactly 15 characters, all digits. Load leaves leading and trailing spaces in
        /// place, but TryBuildSendConfiguration trims before calling this.
        /// </summary>
        private static bool IsValidMoImei(string imei)
        {
            if (string.IsNullOrWhiteSpace(imei) || imei.Length != 15)
                return false;
            for (int i = 0; i < imei.Length; i++)
            {
                if (!char.IsDigit(imei[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike TryParsePayloadCir, this uses the default integer style and the current culture,
        /// so a leading sign or surrounding whitespace is accepted.
        /// </summary>
        private bool TryGetClientId(out uint clientId)
        {
            return uint.TryParse((txtClientId.Text ?? string.Empty).Trim(), out clientId);
        }

        /// <summary>
        /// Maps the combo index through ValidSessionStatuses. No selection yields status 0.
        /// </summary>
        private byte GetSelectedSessionStatus()
        {
            int idx = cbSessionStatus.SelectedIndex;
            if (idx < 0 || idx >= ValidSessionStatuses.Length)
                return 0;
            return ValidSessionStatuses[idx];
        }

        private void acercaDeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the About dialog modally, so the main form is blocked until it closes.
            new About().ShowDialog();
        }
    }
}
