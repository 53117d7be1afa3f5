/*
 * Calls the form's parsing, formatting and fault helpers by name through FormDriver and checks
 * their edges: hemisphere letters and ranges for positions, minute rollover and longitude
 * wrapping, hex payload separators and size, destination host extraction, and size and corruption
 * faults on one- to three-byte messages. The last test gives a new form saved settings that are
 * out of range.
 */
using System.Linq;
using System.Windows.Forms;
using BrateRix.Properties;
using Xunit;

namespace BrateRix.Tests
{
    /// <summary>The parsing, formatting and fault rules that the sending jobs rest on.</summary>
    public class RulesTests
    {
        /// <summary>
        /// Passes the argument array itself so the out value can be read back from args[2] after
        /// the call.
        /// </summary>
        private static bool TryParseLatLong(string text, bool isLatitude, out double degrees)
        {
            var args = new object[] { text, isLatitude, null };
            bool ok = (bool)FormDriver.CallStatic("TryParseLatLong", args);
            degrees = (double)args[2];
            return ok;
        }

        [Fact]
        public void Positions_parse_only_with_their_own_hemisphere_and_range()
        {
            // Outer spaces, a tab, a double space and a lower-case s are accepted; S makes the
            // result negative, -(34 + 2.80 / 60) ≈ -34.04667.
            Assert.True(TryParseLatLong(" 34\t02.80  s ", true, out double south));
            Assert.Equal(-(34 + 2.80 / 60), south, 9);
            Assert.True(TryParseLatLong("57 31.92 W", false, out double west));
            Assert.Equal(-(57 + 31.92 / 60), west, 9);

            // Refused: the other axis's hemisphere letter, values just past 90 or 180, a comma as
            // decimal mark, and a missing minutes part.
            Assert.False(TryParseLatLong("34 02.80 E", true, out _));
            Assert.False(TryParseLatLong("57 31.92 N", false, out _));
            Assert.False(TryParseLatLong("90 00.01 N", true, out _));
            Assert.False(TryParseLatLong("180 00.01 E", false, out _));
            Assert.False(TryParseLatLong("34 02,80 S", true, out _));
            Assert.False(TryParseLatLong("34 S", true, out _));
        }

        [Fact]
        public void Positions_format_with_rolled_over_minutes_and_wrapped_longitude()
        {
            // 34.99999 is 34° 59.9994', which rounds to 60.00 minutes, so the minutes must carry
            // into the degrees as 35 00.00.
            Assert.Equal("35 00.00 N", FormDriver.CallStatic("FormatLatLong", 34.99999, true));
            Assert.Equal("57 31.92 W", FormDriver.CallStatic("FormatLatLong", -(57 + 31.92 / 60), false));
            // Results fall in [-180, 180): 181 becomes -179, -181 becomes 179, and 180 itself
            // becomes -180.
            Assert.Equal(-179.0, (double)FormDriver.CallStatic("WrapLongitude180", 181.0), 9);
            Assert.Equal(179.0, (double)FormDriver.CallStatic("WrapLongitude180", -181.0), 9);
            Assert.Equal(-180.0, (double)FormDriver.CallStatic("WrapLongitude180", 180.0), 9);
        }

        [Fact]
        public void Hex_payload_skips_separators_and_refuses_bad_digits_and_sizes()
        {
            // Arguments are the text, the parsed bytes and an error message. Both 0x and 0X
            // prefixes, commas, dashes, colons and spaces are skipped, and a pair split by a space
            // still joins, so "5 4" gives 0x54.
            var args = new object[] { "0x54, 0X4b-69:5 4", null, null };
            Assert.True((bool)FormDriver.CallStatic("TryParseHexPayload", args));
            Assert.Equal(new byte[] { 0x54, 0x4B, 0x69, 0x54 }, (byte[])args[1]);

            // Empty text, a non-hex digit and 341 bytes (682 digits) are each refused, leave no
            // bytes and give the IE 0x02 error message; 341 bytes is already over the size limit.
            foreach (var bad in new[] { "", "54 4G", string.Concat(Enumerable.Repeat("AB", 341)) })
            {
                args = new object[] { bad, null, null };
                Assert.False((bool)FormDriver.CallStatic("TryParseHexPayload", args));
                Assert.Null(args[1]);
                Assert.StartsWith("La carga útil del IE 0x02 debe", (string)args[2]);
            }
        }

        [Fact]
        public void Destination_takes_the_host_of_a_url_and_refuses_paths_and_spaces()
        {
            // Outer spaces, the scheme, the port and the path of a URL are all dropped, leaving
            // only the host.
            var args = new object[] { " tcp://receiver.example:9999/mo ", null };
            Assert.True((bool)FormDriver.CallStatic("TryNormalizeDestinationHost", args));
            Assert.Equal("receiver.example", args[1]);

            // Blank text, a path without a scheme and an inner space are each refused.
            foreach (var bad in new[] { "   ", "receiver.example/mo", "receiver example" })
                Assert.False((bool)FormDriver.CallStatic("TryNormalizeDestinationHost", new object[] { bad, null }));
        }

        [Fact]
        public void Size_and_corruption_faults_hold_on_tiny_messages()
        {
            using (var driver = new FormDriver())
            {
                // Three bytes cut too short leave one, and the third argument reports the 2 bytes
                // removed.
                var args = new object[] { new byte[] { 1, 2, 3 }, "Too short", null };
                Assert.Equal(new byte[] { 1 }, driver.Call("ApplyIllegalSizeMutation", args));
                Assert.Equal(2, args[2]);
                // A single byte is cut to an empty array rather than refused.
                Assert.Empty((byte[])driver.Call("ApplyIllegalSizeMutation", new byte[] { 1 }, "Too short", null));

                // Asking for more bytes than the message has changes every byte, and ends.
                var message = new byte[] { 7, 7, 7 };
                // The array is changed in place, so the bytes are checked after the call.
                driver.Call("CorruptMessageBytes", message, 10);
                Assert.DoesNotContain((byte)7, message);
            }
        }

        [Fact]
        public void Load_brings_saved_values_out_of_range_back_into_the_controls()
        {
            // Starts from defaults so that only the values below are out of range.
            FormDriver.RestoreDefaultSettings();
            // Port 0 is raised to 1, a radius of 5000 is lowered to 2000, a stored session status
            // of 3 is shown as index 0, and a Sender of -1 gives way to the ClientId 42.
            Settings.Default.DestPort = 0;
            Settings.Default.IE03CepRadius = 5000;
            Settings.Default.SessionStatus = 3;
            Settings.Default.Sender = "-1";
            Settings.Default.ClientId = "42";
            using (var driver = new FormDriver(keepSavedSettings: true))
            {
                Assert.Equal(1m, driver.Get<NumericUpDown>("numPort").Value);
                Assert.Equal(2000m, driver.Get<NumericUpDown>("nudCEPRadius").Value);
                Assert.Equal(0, driver.Get<ComboBox>("cbSessionStatus").SelectedIndex);
                Assert.Equal("42", driver.Get<TextBox>("txtSender").Text);
            }
        }
    }
}
