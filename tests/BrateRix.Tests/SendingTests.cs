/*
 * Drives MainForm through its own controls against a local Receiver and decodes what arrives: one
 * send, a timed batch started and stopped, an end time, position stepping along the course, IE
 * 0x02 hex payloads, IE 0x03 contents, fault options and refused input. Each test sets controls,
 * then calls SendOne, Click or Call; WaitFor is used wherever the form finishes work after the
 * call has returned, such as logging the server's close or stopping at the end time.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace BrateRix.Tests
{
    /// <summary>
    /// Each sending job, started from the form's own controls, against a local receiver. Every form
    /// starts from the default settings: IE 0x02 structured, IE 0x03 off, 34 02.80 S / 57 31.92 W.
    /// </summary>
    public class SendingTests
    {
        [Fact]
        public void Enviar_1_sends_one_message_with_the_form_values()
        {
            using (var receiver = new Receiver())
            using (var driver = new FormDriver())
            {
                // Aims the form's destination at this receiver before any send.
                driver.PointAt(receiver);
                // ClientId becomes the CDR reference in the header element, checked below as 7.
                driver.Get<TextBox>("txtClientId").Text = "7";
                // Sender becomes the CIR in the payload, checked below as 123456.
                driver.Get<TextBox>("txtSender").Text = "123456";
                driver.Get<TextBox>("txtLatitude").Text = "34 02.80 S";
                driver.Get<TextBox>("txtLongitude").Text = "57 31.92 W";
                driver.Get<NumericUpDown>("numSpeed").Value = 10;
                driver.Get<NumericUpDown>("numCourse").Value = 90;
                driver.Get<CheckBox>("cbIE02FlagFishing").Checked = true;
                // Header list index 1 is packed as the header value 64.
                driver.Get<ComboBox>("cmbPayloadHeader").SelectedIndex = 1;
                // One second of slack, so that a payload time kept to whole seconds still falls
                // inside the range checked below.
                DateTime before = DateTime.UtcNow.AddSeconds(-1);

                byte[] message = driver.SendOne(receiver);

                // Waits until the log shows the server closed the connection, so the exchange has
                // ended before anything is checked.
                driver.WaitFor(() => driver.Log.Contains("cerrada por el servidor"));
                Assert.Equal(message.Length - 3, Decode.ReadUInt16(message, 1));
                byte[] header = Decode.Ie(message, 0x01);
                Assert.Equal(7u, Decode.ReadUInt32(header, 0));
                Assert.Equal("000059894149990", Encoding.ASCII.GetString(header, 4, 15));
                var payload = Decode.Payload(Decode.Ie(message, 0x02));
                // Latitude 55953 and longitude 122468 are the same values MessagePackerTests packs
                // for this position; ack goes out as 0 here.
                Assert.Equal(new long[] { 123456, 1, 55953, 0, 122468, 64, 10, 90 },
                    new[] { "Cir", "Fishing", "Latitude", "Ack", "Longitude", "Header", "Speed", "Course" }.Select(f => payload[f]));
                Assert.InRange(Decode.PayloadTime(payload), before, DateTime.UtcNow);
            }
        }

        [Fact]
        public void Iniciar_sends_a_batch_per_connection_and_Detener_stops()
        {
            using (var receiver = new Receiver())
            using (var driver = new FormDriver())
            {
                driver.PointAt(receiver);
                // With ClientId 100 and two connections, the batch must carry references 100 and
                // 101.
                driver.Get<TextBox>("txtClientId").Text = "100";
                driver.Get<NumericUpDown>("numConnections").Value = 2;

                driver.Click("btnStart");
                // The two messages may arrive in either order, so they are sorted by CDR reference
                // first.
                var batch = new[] { receiver.Next(), receiver.Next() }
                    .OrderBy(m => Decode.ReadUInt32(Decode.Ie(m, 0x01), 0)).ToArray();
                driver.Click("btnStop");

                Assert.Equal(new[] { 100u, 101u }, batch.Select(m => Decode.ReadUInt32(Decode.Ie(m, 0x01), 0)));
                var times = batch.Select(m => Decode.PayloadTime(Decode.Payload(Decode.Ie(m, 0x02)))).ToArray();
                // Within a batch, each message's payload time is one second later than the one
                // before.
                Assert.Equal(TimeSpan.FromSeconds(1), times[1] - times[0]);
                // After Detener the _timer field is null.
                Assert.Null(driver.Get<Timer>("_timer"));
                Assert.EndsWith("Detenido." + Environment.NewLine, driver.Log);
            }
        }

        [Fact]
        public void Finalizar_rep_refuses_a_past_end_and_stops_when_the_end_is_reached()
        {
            using (var receiver = new Receiver())
            using (var driver = new FormDriver())
            {
                driver.PointAt(receiver);
                driver.Get<CheckBox>("cbEndReports").Checked = true;
                // An end a minute in the past must refuse to start, log the reason and leave
                // _running false.
                driver.Get<DateTimePicker>("dtPickerEnd").Value = DateTime.Now.AddMinutes(-1);

                driver.Click("btnStart");
                Assert.Contains("No iniciado: la fecha/hora límite de reportes ya fue alcanzada.", driver.Log);
                Assert.False(driver.Get<bool>("_running"));

                // An end three seconds ahead lets the run start, then stop on its own, log why and
                // enable Iniciar again.
                driver.Get<DateTimePicker>("dtPickerEnd").Value = DateTime.Now.AddSeconds(3);
                driver.Click("btnStart");
                Assert.True(driver.Get<bool>("_running"));
                driver.WaitFor(() => !driver.Get<bool>("_running"));
                Assert.Contains("Detenido: se alcanzó la fecha/hora límite de reportes.", driver.Log);
                Assert.True(driver.Get<Button>("btnStart").Enabled);
            }
        }

        [Fact]
        public void Actualizar_posicion_moves_the_position_along_the_course()
        {
            using (var driver = new FormDriver())
            {
                driver.Get<TextBox>("txtLatitude").Text = "34 02.80 S";
                driver.Get<TextBox>("txtLongitude").Text = "57 31.92 W";
                driver.Get<NumericUpDown>("numSpeed").Value = 50;
                driver.Get<NumericUpDown>("numCourse").Value = 45;

                // Checking the box starts position updates; the test waits up to 5000 ms for both
                // fields to change, then unchecks it so the text stops moving before the checks.
                driver.Get<CheckBox>("cbUpdatePosition").Checked = true;
                driver.WaitFor(() => driver.Get<TextBox>("txtLatitude").Text != "34 02.80 S"
                    && driver.Get<TextBox>("txtLongitude").Text != "57 31.92 W", 5000);
                driver.Get<CheckBox>("cbUpdatePosition").Checked = false;

                // North-east from the southern and western hemispheres: both minute values shrink.
                Assert.Matches(@"^34 02\.[67]\d S$", driver.Get<TextBox>("txtLatitude").Text);
                // The patterns allow latitude minutes from 02.60 to 02.79 and longitude minutes
                // from 31.80 to 31.91, so a few steps may have passed.
                Assert.Matches(@"^57 31\.(9[01]|8\d) W$", driver.Get<TextBox>("txtLongitude").Text);
            }
        }

        [Fact]
        public void Ie02_hex_payload_goes_out_as_typed_odd_digits_are_refused_and_off_sends_none()
        {
            using (var receiver = new Receiver())
            using (var driver = new FormDriver())
            {
                driver.PointAt(receiver);
                // In hex string mode the typed bytes are the whole IE 0x02 element, with no packed
                // fields.
                driver.Get<RadioButton>("rbIE02StringPayload").Checked = true;
                driver.Get<TextBox>("tbIE02StringPayload").Text = "54 4B 69";

                Assert.Equal(new byte[] { 0x54, 0x4B, 0x69 }, Decode.Ie(driver.SendOne(receiver), 0x02));

                // A timer tick takes the same path without dialogs and logs the reason.
                driver.Get<TextBox>("tbIE02StringPayload").Text = "54 4B 6";
                // An odd digit count makes the call return false and log the skip with the hex
                // error text; nothing is queued.
                Assert.False((bool)driver.Call("TryQueueSend", "127.0.0.1", receiver.Port, 1, false));
                Assert.Contains("Omitido: La carga útil del IE 0x02 debe contener bytes hexadecimales completos.", driver.Log);

                driver.Get<CheckBox>("cbIncludeIE02").Checked = false;
                // With IE 0x02 off, only the header element is present.
                Assert.Equal(new byte[] { 0x01 }, Decode.Ies(driver.SendOne(receiver)).Select(ie => ie.Key));
                // No message is left waiting at the receiver, so the refused hex payload sent
                // nothing.
                Assert.Equal(0, receiver.Count);
            }
        }

        [Fact]
        public void Ie03_carries_a_manual_position_or_the_payload_position()
        {
            using (var receiver = new Receiver())
            using (var driver = new FormDriver())
            {
                driver.PointAt(receiver);
                driver.Get<CheckBox>("cbIncludeIE03").Checked = true;
                driver.Get<CheckBox>("cbIE03UseSameAsPayload").Checked = false;
                driver.Get<TextBox>("tbIE03Lat").Text = "10 30.00 N";
                driver.Get<TextBox>("tbIE03Lon").Text = "20 15.50 E";
                driver.Get<NumericUpDown>("nudCEPRadius").Value = 25;

                byte[] manual = Decode.Ie(driver.SendOne(receiver), 0x03);
                driver.Get<CheckBox>("cbIE03UseSameAsPayload").Checked = true;
                byte[] same = Decode.Ie(driver.SendOne(receiver), 0x03);

                // Manual 10 30.00 N / 20 15.50 E gives flags 0x00, 10 degrees, 0x7530 = 30000
                // thousandths, 20 degrees, 0x3C8C = 15500, radius 25. The payload position 34
                // 02.80 S / 57 31.92 W gives flags 0x03, 0x0AF0 = 2800 and 0x7CB0 = 31920.
                Assert.Equal(new byte[] { 0x00, 10, 0x75, 0x30, 20, 0x3C, 0x8C, 0, 0, 0, 25 }, manual);
                Assert.Equal(new byte[] { 0x03, 34, 0x0A, 0xF0, 57, 0x7C, 0xB0, 0, 0, 0, 25 }, same);
            }
        }

        [Fact]
        public void Faults_corrupt_resize_or_put_a_field_out_of_range()
        {
            using (var receiver = new Receiver())
            using (var driver = new FormDriver())
            {
                driver.PointAt(receiver);
                driver.Get<NumericUpDown>("numCourse").Value = 90;

                driver.Get<CheckBox>("chkCorruptRandomByte").Checked = true;
                // Three bytes are corrupted; the log holds hex dumps of the message before and
                // after.
                driver.Get<NumericUpDown>("nudCorruptBytesAmmount").Value = 3;
                byte[] corrupted = driver.SendOne(receiver);
                driver.WaitFor(() => driver.Log.Contains("Mensaje corrupto: "));
                string[] dumps = driver.Log.Split('\n')
                    .Where(l => l.Contains("antes de corromper: ") || l.Contains("Mensaje corrupto: "))
                    .Select(l => l.Substring(l.LastIndexOf(": ") + 2).Trim()).ToArray();
                // Exactly three byte pairs differ between the two logged dumps, and the later dump
                // is what the receiver got.
                Assert.Equal(3, dumps[0].Split(' ').Zip(dumps[1].Split(' '), (a, b) => a != b).Count(d => d));
                Assert.Equal(dumps[1], BitConverter.ToString(corrupted).Replace('-', ' '));
                driver.Get<CheckBox>("chkCorruptRandomByte").Checked = false;

                driver.Get<CheckBox>("chkIllegalSize").Checked = true;
                // Index 0 trims and index 1 appends; either way the length changes by 4 while the
                // announced length stays 51.
                driver.Get<ComboBox>("cmbIllegalSizeMode").SelectedIndex = 0;
                byte[] tooShort = driver.SendOne(receiver);
                driver.Get<ComboBox>("cmbIllegalSizeMode").SelectedIndex = 1;
                byte[] tooLong = driver.SendOne(receiver);
                driver.Get<CheckBox>("chkIllegalSize").Checked = false;
                // A valid message here is 54 bytes and announces 51.
                Assert.Equal(new[] { 50, 51 }, new[] { tooShort.Length, Decode.ReadUInt16(tooShort, 1) });
                Assert.Equal(new[] { 58, 51 }, new[] { tooLong.Length, Decode.ReadUInt16(tooLong, 1) });
                Assert.Contains("Recorté 4 bytes del mensaje", driver.Log);
                Assert.Contains("Agregué 4 bytes aleatorios al final del mensaje", driver.Log);

                driver.Get<CheckBox>("chkIllegalData").Checked = true;
                // Index 1 is the Rumbo fault: course becomes 511 while latitude keeps its valid
                // 55953.
                driver.Get<ComboBox>("cmbIllegalField").SelectedIndex = 1;
                var payload = Decode.Payload(Decode.Ie(driver.SendOne(receiver), 0x02));
                Assert.Equal(new long[] { 511, 55953 }, new[] { payload["Course"], payload["Latitude"] });
                Assert.Contains("Dato erróneo: campo=Rumbo", driver.Log);
            }
        }

        [Fact]
        public void Bad_input_is_refused_with_its_warning_and_nothing_is_sent()
        {
            using (var receiver = new Receiver())
            using (var driver = new FormDriver())
            {
                driver.PointAt(receiver);
                driver.Get<TextBox>("txtDestIP").Text = "";
                // Each click must raise a warning, identified by the string ClickExpectingWarning
                // returns.
                Assert.Equal("Destino invalido", driver.ClickExpectingWarning("btnSendOne"));

                // Restores the destination cleared above, so only the 14-digit IMEI, one digit
                // short, is wrong.
                driver.PointAt(receiver);
                driver.Get<TextBox>("txtImei").Text = "00005989414999";
                Assert.Equal("SBD", driver.ClickExpectingWarning("btnSendOne"));

                // Neither refused click started a send, and nothing reached the receiver.
                Assert.False(driver.Get<bool>("_sending"));
                Assert.Equal(0, receiver.Count);
            }
        }

        [Fact]
        public void Limpiar_empties_the_log()
        {
            using (var driver = new FormDriver())
            {
                // Log is called by name to put a line in the log, so the click below has something
                // to clear.
                driver.Call("Log", "línea");
                driver.Click("btnClearLog");
                Assert.Equal("", driver.Log);
            }
        }
    }
}
