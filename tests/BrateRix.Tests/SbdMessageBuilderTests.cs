/*
 * Checks SbdMessageBuilder.BuildSbdMessage byte by byte for a message with only the header
 * element, then the order and contents of the payload and location elements. Every call passes the
 * same IMEI, CDR reference 7, session status 0, MOMSN 1, MTMSN 0 and a fixed UTC session time, so
 * only the last two arguments change.
 */
using System;
using System.Linq;
using Xunit;

namespace BrateRix.Tests
{
    public class SbdMessageBuilderTests
    {
        private static readonly DateTime SessionTime = new DateTime(2026, 12, 15, 10, 20, 30, DateTimeKind.Utc);

        [Fact]
        public void Header_only_message_matches_the_hand_worked_bytes()
        {
            // A null payload and a null location leave out elements 0x02 and 0x03 entirely.
            byte[] message = SbdMessageBuilder.BuildSbdMessage("000059894149990", 7, 0, 1, 0, SessionTime, null, null);

            // The overall length counts everything after the first three bytes: the element's own
            // 3-byte header plus its 28 bytes gives 31, for 34 bytes in all.
            byte[] expected =
            {
                0x01, 0x00, 0x1F,                                   // revision 1, overall length 31
                0x01, 0x00, 0x1C,                                   // IE 0x01, length 28
                0x00, 0x00, 0x00, 0x07,                             // CDR reference
                0x30, 0x30, 0x30, 0x30, 0x35, 0x39, 0x38, 0x39, 0x34, 0x31, 0x34, 0x39, 0x39, 0x39, 0x30,
                0x00,                                               // session status
                0x00, 0x01, 0x00, 0x00,                             // MOMSN 1, MTMSN 0
                0x6B, 0x21, 0x14, 0x6E,                             // 1797330030 s since 1970
            };
            Assert.Equal(expected, message);
        }

        [Fact]
        public void Payload_and_south_west_location_follow_the_header()
        {
            // Degrees are negative for south and west; the last argument is the radius, 10.
            var location = new SbdMessageBuilder.MoLocationInformation(-(34 + 2.80 / 60), -(57 + 31.92 / 60), 10);
            byte[] payload = Enumerable.Range(1, 17).Select(i => (byte)i).ToArray();

            byte[] message = SbdMessageBuilder.BuildSbdMessage("000059894149990", 7, 0, 1, 0, SessionTime, payload, location);

            // The announced length is always the total minus the first three bytes, whatever
            // elements follow.
            Assert.Equal(message.Length - 3, Decode.ReadUInt16(message, 1));
            // Elements must appear in ascending order: header, payload, location.
            Assert.Equal(new byte[] { 0x01, 0x02, 0x03 }, Decode.Ies(message).Select(ie => ie.Key));
            Assert.Equal(payload, Decode.Ie(message, 0x02));
            byte[] ie03 = Decode.Ie(message, 0x03);
            // Element 0x03 is 11 bytes: a flags byte, latitude degrees, latitude minutes in
            // thousandths on two bytes, longitude degrees, longitude thousandths on two bytes,
            // then a 4-byte radius.
            Assert.Equal(11, ie03.Length);
            // Both hemispheres negative gives 0x03 here, while the north-east case below gives
            // 0x00.
            Assert.Equal(0x03, ie03[0]);
            Assert.Equal(new[] { 34, 2800, 57, 31920 }, new[] { ie03[1], Decode.ReadUInt16(ie03, 2), ie03[4], Decode.ReadUInt16(ie03, 5) });
            Assert.Equal(10u, Decode.ReadUInt32(ie03, 7));
        }

        [Fact]
        public void North_east_minutes_that_round_to_sixty_roll_into_the_next_degree()
        {
            // 59.99995 minutes rounds to 60.000 in thousandths, so the element must carry 11
            // degrees 0 instead; 20.5 degrees is 20 degrees and 30 minutes, stored as 30000.
            var location = new SbdMessageBuilder.MoLocationInformation(10 + 59.99995 / 60, 20.5, 1);

            byte[] ie03 = Decode.Ie(SbdMessageBuilder.BuildSbdMessage("000059894149990", 7, 0, 1, 0, SessionTime, null, location), 0x03);

            Assert.Equal(0x00, ie03[0]);
            Assert.Equal(new[] { 11, 0, 20, 30000 }, new[] { ie03[1], Decode.ReadUInt16(ie03, 2), ie03[4], Decode.ReadUInt16(ie03, 5) });
        }
    }
}
