using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrateRix.Properties;
using Xunit;

// Every test drives Windows Forms on its own thread, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrateRix.Tests
{
    /// <summary>
    /// Shows a MainForm and reaches its controls and private members by name, pumping its
    /// messages while a test waits.
    /// </summary>
    internal sealed class FormDriver : IDisposable
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly MainForm Form;

        /// <summary>
        /// Each form saves its settings on closing, so by default a driver starts from the
        /// defaults rather than from what an earlier test left.
        /// </summary>
        public FormDriver(bool keepSavedSettings = false)
        {
            if (!keepSavedSettings)
                RestoreDefaultSettings();
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Puts every setting back to its default in memory. Mono's Settings.Reset() keeps the
        /// values that it loaded, so they are set one by one.
        /// </summary>
        public static void RestoreDefaultSettings()
        {
            foreach (SettingsProperty property in Settings.Default.Properties)
                Settings.Default[property.Name] = TypeDescriptor.GetConverter(property.PropertyType)
                    .ConvertFromInvariantString((string)property.DefaultValue);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Members).GetValue(owner);
        }

        public T Get<T>(string name) => Field<T>(Form, name);

        public object Call(string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, Members).Invoke(Form, args);
        }

        public static object CallStatic(string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, Members).Invoke(null, args);
        }

        public string Log => Get<TextBox>("txtLog").Text;

        public void Click(string button) => Get<Button>(button).PerformClick();

        public void WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < timeoutMs, "timed out; log:\n" + Log);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void PointAt(Receiver receiver)
        {
            Get<TextBox>("txtDestIP").Text = "127.0.0.1";
            Get<NumericUpDown>("numPort").Value = receiver.Port;
        }

        /// <summary>Clicks "Enviar 1" and returns what the receiver got, once the batch is over.</summary>
        public byte[] SendOne(Receiver receiver)
        {
            Click("btnSendOne");
            byte[] message = receiver.Next();
            WaitFor(() => !Get<bool>("_sending"));
            return message;
        }

        /// <summary>
        /// Clicks a button that is expected to show a modal warning, closes the warning, and
        /// returns its caption (null when none appeared).
        /// </summary>
        public string ClickExpectingWarning(string button)
        {
            string caption = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Visible);
                    if (dialog == null)
                        return;
                    timer.Stop();
                    caption = dialog.Text;
                    dialog.Close();
                };
                timer.Start();
                Click(button);
            }
            return caption;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }

    /// <summary>
    /// A receiving server of the test's own on 127.0.0.1: it reads each connection until the
    /// sender goes quiet, keeps the bytes, and closes the connection.
    /// </summary>
    internal sealed class Receiver : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly BlockingCollection<byte[]> _messages = new BlockingCollection<byte[]>();

        public Receiver()
        {
            _listener.Start();
            Task.Run(AcceptAll);
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        public int Count => _messages.Count;

        public byte[] Next()
        {
            Assert.True(_messages.TryTake(out byte[] message, 10000), "no message received");
            return message;
        }

        private async Task AcceptAll()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Read(client));
            }
        }

        private void Read(TcpClient client)
        {
            using (client)
            {
                // Up to 2 s of quiet until the announced length is in, then 300 ms for any extra.
                client.ReceiveTimeout = 2000;
                var data = new List<byte>();
                var buffer = new byte[4096];
                try
                {
                    int read;
                    while ((read = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                    {
                        data.AddRange(buffer.Take(read));
                        if (data.Count >= 3 && data.Count >= 3 + ((data[1] << 8) | data[2]))
                            client.ReceiveTimeout = 300;
                    }
                }
                catch (IOException)
                {
                }
                _messages.Add(data.ToArray());
            }
        }

        public void Dispose() => _listener.Stop();
    }

    /// <summary>Reads DirectIP messages and the structured IE 0x02 payload back.</summary>
    internal static class Decode
    {
        /// <summary>IE identifiers with their contents, in the order they stand.</summary>
        public static List<KeyValuePair<byte, byte[]>> Ies(byte[] message)
        {
            var ies = new List<KeyValuePair<byte, byte[]>>();
            for (int pos = 3; pos < message.Length; pos += 3 + ReadUInt16(message, pos + 1))
                ies.Add(new KeyValuePair<byte, byte[]>(message[pos], message.Skip(pos + 3).Take(ReadUInt16(message, pos + 1)).ToArray()));
            return ies;
        }

        public static byte[] Ie(byte[] message, byte iei) => Ies(message).Single(ie => ie.Key == iei).Value;

        public static int ReadUInt16(byte[] data, int offset) => (data[offset] << 8) | data[offset + 1];

        public static uint ReadUInt32(byte[] data, int offset) => ((uint)ReadUInt16(data, offset) << 16) | (uint)ReadUInt16(data, offset + 2);

        public static readonly string[] PayloadFields =
            { "Cir", "Fishing", "Latitude", "Ack", "Longitude", "Header", "Speed", "Course", "Year", "Month", "Day", "Hour", "Minute", "Second", "Reserved" };
        private static readonly int[] PayloadWidths = { 32, 1, 18, 1, 19, 8, 7, 9, 8, 4, 5, 5, 6, 6, 7 };

        public static Dictionary<string, long> Payload(byte[] payload)
        {
            var fields = new Dictionary<string, long>();
            int bit = 0;
            for (int f = 0; f < PayloadFields.Length; f++)
            {
                long value = 0;
                for (int i = 0; i < PayloadWidths[f]; i++, bit++)
                    value = (value << 1) | (long)((payload[bit / 8] >> (7 - bit % 8)) & 1);
                fields[PayloadFields[f]] = value;
            }
            return fields;
        }

        public static DateTime PayloadTime(Dictionary<string, long> f)
        {
            return new DateTime(2000 + (int)f["Year"], (int)f["Month"], (int)f["Day"], (int)f["Hour"], (int)f["Minute"], (int)f["Second"], DateTimeKind.Utc);
        }
    }
}
