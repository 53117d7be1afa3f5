using System;

namespace BrateRix
{
    /// <summary>
    /// Packs the fixed 17-byte structured IE 0x02 payload. Fields follow one another without
    /// padding, each written most significant bit first, and the 7 bits left at the end are
    /// reserved and stay 0. ApplyIllegalPayloadFieldMutation in MainForm writes into the same bit
    /// ranges, so the two must change together.
    /// </summary>
    public static class MessagePacker
    {
        internal const int PayloadLength = 17;

        public static byte[] Pack(
            uint payloadCir,
            DateTime timestampUtc,
            double latitude,
            double longitude,
            double speedKnots,
            int courseDegrees,
            bool fishing,
            bool ack,
            byte payloadHeader)
        {
            var payload = new byte[PayloadLength];
            int bitOffset = 0;
            WriteBits(payload, ref bitOffset, payloadCir, 32);
            WriteBits(payload, ref bitOffset, fishing ? 1u : 0u, 1);
            // Latitude -90..90 becomes 0..180000 and longitude -180..180 becomes 0..360000, both
            // in thousandths of a degree.
            WriteBits(payload, ref bitOffset, (uint)Math.Round((latitude + 90.0) * 1000.0), 18);
            WriteBits(payload, ref bitOffset, ack ? 1u : 0u, 1);
            WriteBits(payload, ref bitOffset, (uint)Math.Round((longitude + 180.0) * 1000.0), 19);
            WriteBits(payload, ref bitOffset, payloadHeader, 8);
            WriteBits(payload, ref bitOffset, (uint)Math.Round(speedKnots), 7);
            WriteBits(payload, ref bitOffset, (uint)courseDegrees, 9);
            WriteBits(payload, ref bitOffset, (uint)(timestampUtc.Year - 2000), 8);
            WriteBits(payload, ref bitOffset, (uint)timestampUtc.Month, 4);
            WriteBits(payload, ref bitOffset, (uint)timestampUtc.Day, 5);
            WriteBits(payload, ref bitOffset, (uint)timestampUtc.Hour, 5);
            WriteBits(payload, ref bitOffset, (uint)timestampUtc.Minute, 6);
            WriteBits(payload, ref bitOffset, (uint)timestampUtc.Second, 6);
            return payload;
        }

        /// <summary>
        /// Bit 0 is the most significant bit of byte 0. Only the low bitCount bits of value are
        /// written.
        /// </summary>
        private static void WriteBits(byte[] buffer, ref int bitOffset, uint value, int bitCount)
        {
            for (int i = bitCount - 1; i >= 0; i--, bitOffset++)
            {
                if (((value >> i) & 1u) != 0)
                    buffer[bitOffset / 8] |= (byte)(0x80 >> (bitOffset % 8));
            }
        }
    }
}
