using System;
using System.Collections.Generic;
using System.Text;

namespace BrateRix
{
    /// <summary>
    /// Builds an Iridium SBD DirectIP Mobile-Originated message: protocol revision 1, the overall
    /// length of what follows, then IE 0x01 (header), IE 0x02 (payload) and IE 0x03 (location) in
    /// that order. Every integer is big-endian.
    /// </summary>
    public static class SbdMessageBuilder
    {
        private const byte ProtocolRevision = 1;
        private const byte MoHeaderIei = 0x01;
        private const byte MoPayloadIei = 0x02;
        private const byte MoLocationIei = 0x03;
        private const ushort MoHeaderLength = 28;
        private const ushort MoLocationLength = 11;
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public struct MoLocationInformation
        {
            public MoLocationInformation(double latitude, double longitude, uint cepRadius)
            {
                Latitude = latitude;
                Longitude = longitude;
                CepRadius = cepRadius;
            }

            public double Latitude { get; }
            public double Longitude { get; }
            /// <summary>Kilometres.</summary>
            public uint CepRadius { get; }
        }

        /// <summary>
        /// The IMEI is written as 15 ASCII characters; the caller validates it. IE 0x02 is left out
        /// when ie02Payload is null and IE 0x03 when location has no value.
        /// </summary>
        public static byte[] BuildSbdMessage(
            string imei,
            uint clientId,
            byte sessionStatus,
            ushort momsn,
            ushort mtmsn,
            DateTime sessionTimeUtc,
            byte[] ie02Payload,
            MoLocationInformation? location)
        {
            var body = new List<byte>();

            body.Add(MoHeaderIei);
            AddUInt16(body, MoHeaderLength);
            AddUInt32(body, clientId);
            body.AddRange(Encoding.ASCII.GetBytes(imei));
            body.Add(sessionStatus);
            AddUInt16(body, momsn);
            AddUInt16(body, mtmsn);
            AddUInt32(body, (uint)((sessionTimeUtc.Ticks - UnixEpoch.Ticks) / TimeSpan.TicksPerSecond));

            if (ie02Payload != null)
            {
                body.Add(MoPayloadIei);
                AddUInt16(body, (ushort)ie02Payload.Length);
                body.AddRange(ie02Payload);
            }

            if (location.HasValue)
            {
                MoLocationInformation value = location.Value;
                body.Add(MoLocationIei);
                AddUInt16(body, MoLocationLength);
                // Bits 7-4 reserved and bits 3-2 format code are 0; bit 1 marks south, bit 0 west.
                body.Add((byte)((value.Latitude < 0 ? 0x02 : 0) | (value.Longitude < 0 ? 0x01 : 0)));
                AddCoordinate(body, value.Latitude);
                AddCoordinate(body, value.Longitude);
                AddUInt32(body, value.CepRadius);
            }

            var message = new List<byte>(body.Count + 3);
            message.Add(ProtocolRevision);
            AddUInt16(message, (ushort)body.Count);
            message.AddRange(body);
            return message.ToArray();
        }

        /// <summary>
        /// Whole degrees (1 byte) and thousandths of a minute (2 bytes) of the absolute value.
        /// 59.9996 minutes rounds to 60000 thousandths and rolls over into the next degree.
        /// </summary>
        private static void AddCoordinate(List<byte> buffer, double degrees)
        {
            double abs = Math.Abs(degrees);
            int wholeDegrees = (int)Math.Floor(abs);
            int minuteThousandths = (int)Math.Round((abs - wholeDegrees) * 60000.0);
            if (minuteThousandths >= 60000)
            {
                wholeDegrees++;
                minuteThousandths -= 60000;
            }
            buffer.Add((byte)wholeDegrees);
            AddUInt16(buffer, (ushort)minuteThousandths);
        }

        private static void AddUInt16(List<byte> buffer, ushort value)
        {
            buffer.Add((byte)(value >> 8));
            buffer.Add((byte)value);
        }

        private static void AddUInt32(List<byte> buffer, uint value)
        {
            buffer.Add((byte)(value >> 24));
            buffer.Add((byte)(value >> 16));
            buffer.Add((byte)(value >> 8));
            buffer.Add((byte)value);
        }
    }
}
