/*
 * Checks that MessagePacker.Pack lays every field out in a hand-worked 17-byte array, and that
 * each illegal-field fault changes only its own field. Both tests pack the same inputs: CIR
 * 123456, the south-west position below, speed 10, course 90, both flags true and header 64.
 */
using System;
using System.Linq;
using Xunit;

namespace BrateRix.Tests
{
    public class MessagePackerTests
    {
        // 34 02.80 S / 57 31.92 W, as the form parses it.
        private const double Latitude = -(34 + 2.80 / 60);
        private const double Longitude = -(57 + 31.92 / 60);
        private static readonly DateTime Time = new DateTime(2026, 12, 15, 10, 20, 30, DateTimeKind.Utc);

        [Fact]
        public void Pack_lays_out_every_field_big_endian()
        {
            // Argument order follows the existing comment: CIR, time, latitude, longitude, speed,
            // course, fishing, ack, header.
            byte[] payload = MessagePacker.Pack(123456, Time, Latitude, Longitude, 10, 90, true, true, 64);

            // CIR 0x0001E240 | fishing 1 | lat 55953 | ack 1 | lon 122468 | header 64 | speed 10 |
            // course 90 | 26-12-15 10:20:30 | 7 reserved zero bits.
            byte[] expected = { 0x00, 0x01, 0xE2, 0x40, 0x9B, 0x52, 0x33, 0xBC, 0xC8, 0x80, 0x28, 0xB4, 0x35, 0x8F, 0x52, 0x8F, 0x00 };
            Assert.Equal(expected, payload);
        }

        [Fact]
        public void Each_illegal_field_case_puts_only_its_own_field_out_of_range()
        {
            // Each case gives the fault name passed to the form, the decoded field expected to
            // change, and the value it must then hold; Header gets 64 + 128 = 192, and Day 0 is
            // not a calendar day.
            var cases = new[]
            {
                Tuple.Create("Header", "Header", 64L + 128),
                Tuple.Create("Course", "Course", 511L),
                Tuple.Create("Latitude", "Latitude", 194560L),
                Tuple.Create("Longitude", "Longitude", 389120L),
                Tuple.Create("Timestamp", "Day", 0L),
            };
            // Decoded once as the baseline every mutated payload is compared with.
            var valid = Decode.Payload(MessagePacker.Pack(123456, Time, Latitude, Longitude, 10, 90, true, true, 64));

            foreach (var c in cases)
            {
                // A fresh payload each pass, because the mutation works in place: its result is
                // read from this same array.
                byte[] payload = MessagePacker.Pack(123456, Time, Latitude, Longitude, 10, 90, true, true, 64);
                FormDriver.CallStatic("ApplyIllegalPayloadFieldMutation", payload, c.Item1);
                var mutated = Decode.Payload(payload);

                Assert.Equal(c.Item3, mutated[c.Item2]);
                // Collects every decoded field that differs from the baseline; the list must be
                // exactly the targeted field.
                Assert.Equal(new[] { c.Item2 }, Decode.PayloadFields.Where(f => mutated[f] != valid[f]));
            }
        }
    }
}
