#!/usr/bin/env python3
"""Stand-in for the Iridium SBD DirectIP receiving server, the outside part that BrateRix sends to.

It is not the real server. It accepts Mobile-Originated messages over TCP, several connections at
once, prints each one decoded from its bytes, and then closes the connection, which is what the
simulator waits for ("cerrada por el servidor").

Usage: python3 stubs/directip_receiver.py [host] [port]    (default: 127.0.0.1 10800)
"""
import socket
import socketserver
import struct
import sys
import threading
from datetime import datetime, timezone

IDLE_TIMEOUT = 2.0       # seconds without data before a short message is given up on
EXTRA_TIMEOUT = 0.3      # seconds to wait for bytes past the announced length
PRINT_LOCK = threading.Lock()

# The structured IE 0x02 payload (MessagePacker): name, width in bits, most significant bit first.
PAYLOAD_FIELDS = [('cir', 32), ('fishing', 1), ('lat', 18), ('ack', 1), ('lon', 19), ('header', 8),
                  ('speed', 7), ('course', 9), ('year', 8), ('month', 4), ('day', 5), ('hour', 5),
                  ('minute', 6), ('second', 6), ('reserved', 7)]
VALID_HEADERS = [0] + list(range(64, 73))


def read_message(sock):
    """Reads the 3-byte preamble and the overall length it announces, then any bytes past it."""
    data = b''
    sock.settimeout(IDLE_TIMEOUT)
    try:
        while len(data) < 3 or len(data) < 3 + struct.unpack('>H', data[1:3])[0]:
            chunk = sock.recv(4096)
            if not chunk:
                return data
            data += chunk
        sock.settimeout(EXTRA_TIMEOUT)
        while True:
            chunk = sock.recv(4096)
            if not chunk:
                return data
            data += chunk
    except socket.timeout:
        return data


def decode_payload(payload):
    bits = int.from_bytes(payload, 'big')
    offset = 0
    f = {}
    for name, width in PAYLOAD_FIELDS:
        f[name] = (bits >> (len(payload) * 8 - offset - width)) & ((1 << width) - 1)
        offset += width

    def mark(ok):
        return '' if ok else '  <- OUT OF RANGE'
    return [
        f'    CIR: {f["cir"]}',
        f'    fishing: {f["fishing"]}  ack: {f["ack"]}',
        f'    latitude: {f["lat"] / 1000 - 90:.3f} (raw {f["lat"]}){mark(f["lat"] <= 180000)}',
        f'    longitude: {f["lon"] / 1000 - 180:.3f} (raw {f["lon"]}){mark(f["lon"] <= 360000)}',
        f'    header: {f["header"]}{mark(f["header"] in VALID_HEADERS)}',
        f'    speed: {f["speed"]} kn',
        f'    course: {f["course"]}{mark(f["course"] <= 359)}',
        f'    time: {2000 + f["year"]:04d}-{f["month"]:02d}-{f["day"]:02d} '
        f'{f["hour"]:02d}:{f["minute"]:02d}:{f["second"]:02d} UTC'
        f'{mark(1 <= f["month"] <= 12 and 1 <= f["day"] <= 31 and f["hour"] <= 23 and f["minute"] <= 59 and f["second"] <= 59)}',
        f'    reserved: {f["reserved"]}{mark(f["reserved"] == 0)}',
    ]


def decode_coordinate(data):
    return data[0] + struct.unpack('>H', data[1:3])[0] / 60000


def decode_ie(iei, data):
    if iei == 0x01 and len(data) == 28:
        cdr, imei, status, momsn, mtmsn, tos = struct.unpack('>I15sBHHI', data)
        when = datetime.fromtimestamp(tos, timezone.utc).strftime('%Y-%m-%d %H:%M:%S')
        return [f'    CDR reference: {cdr}', f'    IMEI: {imei.decode("ascii", "replace")}',
                f'    session status: {status}  MOMSN: {momsn}  MTMSN: {mtmsn}',
                f'    time of session: {when} UTC ({tos})']
    if iei == 0x02:
        lines = [f'    payload ({len(data)} bytes): {data.hex(" ").upper()}']
        return lines + (decode_payload(data) if len(data) == 17 else [])
    if iei == 0x03 and len(data) == 11:
        flags = data[0]
        lat = decode_coordinate(data[1:4]) * (-1 if flags & 0x02 else 1)
        lon = decode_coordinate(data[4:7]) * (-1 if flags & 0x01 else 1)
        return [f'    flags: 0x{flags:02X} (format code {(flags >> 2) & 0x03})',
                f'    latitude: {lat:.5f} ({data[1]} deg {struct.unpack(">H", data[2:4])[0]} thousandths of a minute)',
                f'    longitude: {lon:.5f} ({data[4]} deg {struct.unpack(">H", data[5:7])[0]} thousandths of a minute)',
                f'    CEP radius: {struct.unpack(">I", data[7:11])[0]} km']
    return [f'    unexpected IE or length: {data.hex(" ").upper()}']


def describe(message, peer):
    lines = [f'--- {len(message)} bytes from {peer[0]}:{peer[1]}', f'  hex: {message.hex(" ").upper()}']
    if len(message) < 3:
        return lines + ['  message shorter than the 3-byte preamble']
    announced = struct.unpack('>H', message[1:3])[0]
    lines.append(f'  protocol revision: {message[0]}  overall length: {announced}')
    if len(message) - 3 != announced:
        lines.append(f'  LENGTH MISMATCH: announced {announced} bytes, received {len(message) - 3}')
    pos = 3
    while pos < len(message):
        if pos + 3 > len(message):
            lines.append(f'  IE header runs past the end at byte {pos}')
            break
        iei = message[pos]
        length = struct.unpack('>H', message[pos + 1:pos + 3])[0]
        lines.append(f'  IE 0x{iei:02X}, length {length}')
        data = message[pos + 3:pos + 3 + length]
        if len(data) < length:
            lines.append(f'    IE runs past the end: {len(data)} of {length} bytes present')
            break
        lines += decode_ie(iei, data)
        pos += 3 + length
    return lines


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        message = read_message(self.request)
        with PRINT_LOCK:
            print('\n'.join(describe(message, self.client_address)), flush=True)


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    host = sys.argv[1] if len(sys.argv) > 1 else '127.0.0.1'
    port = int(sys.argv[2]) if len(sys.argv) > 2 else 10800
    with Server((host, port), Handler) as server:
        print(f'DirectIP receiver stand-in listening on {host}:{port}', flush=True)
        server.serve_forever()


if __name__ == '__main__':
    main()
