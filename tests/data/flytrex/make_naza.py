#!/usr/bin/env python3
"""Writes naza_flight.bin, the Flytrex Core (NAZA) test log, from the packet layout Flytrex.Naza
reads: 55 AA type len payload ck1 ck2, a two-sum checksum over bytes 2..n-3, GPS and compass fields
XOR-masked (GPS: key in byte 59; compass: key derived from byte 8). A packet is only cut when the
next 55 AA follows, so the file ends with 55 AA."""
import struct

def checksum(pkt):
    a = b = 0
    for x in pkt[2:]:
        a += x
        b += a
    return bytes([a & 0xff, b & 0xff])

def packet(ptype, payload):
    pkt = bytes([0x55, 0xAA, ptype, len(payload)]) + bytes(payload)
    return pkt + checksum(pkt)

def gps(year, month, day, hour, minute, second, lon, lat, alt, vx, vy, vz, sats, fix, mask):
    # the parser adds 16 to an hour field up to 7; a field from 8 is that hour of the next day
    hh = hour - 16 if hour >= 16 else hour
    assert 0 <= hh <= 15
    word = ((year - 2000) << 25) | (month << 21) | (day << 16) | (hh << 12) | (minute << 6) | second
    body = bytearray((i * 37 + 11) & 0x7f for i in range(64))
    body[4:8] = struct.pack('<I', word)
    body[8:12] = struct.pack('<i', round(lon * 1e7))
    body[12:16] = struct.pack('<i', round(lat * 1e7))
    body[16:20] = struct.pack('<i', round(alt * 1000))
    body[32:36] = struct.pack('<i', round(vx * 100))
    body[36:40] = struct.pack('<i', round(vy * 100))
    body[40:44] = struct.pack('<i', round(vz * 100))
    body[54] = fix
    for i in range(4, 62):
        if i not in (52, 59):
            body[i] ^= mask
    body[52] = sats
    body[59] = mask
    return packet(0x10, body[4:62])

def compass_mask(dat):
    mb = [(dat ^ (dat >> 4)) & 1, ((dat >> 1) ^ (dat >> 5)) & 1, ((dat >> 2) ^ (dat >> 6)) & 1,
          ((dat >> 3) ^ (dat >> 7) ^ dat) & 1, (dat >> 1) & 1, (dat >> 2) & 1, (dat >> 3) & 1, ((dat >> 4) ^ dat) & 1]
    return sum(b << i for i, b in enumerate(mb))

def compass(x, y, dat):
    m = compass_mask(dat)
    body = bytearray(struct.pack('<hh', x, y))
    return packet(0x20, bytes(c ^ m for c in body) + bytes([dat, 0x21]))

def baro_calibration(words):
    return packet(0x85, b''.join(struct.pack('>H', w & 0xffff) for w in words))

def baro(up, ut, xlsb):
    return packet(0x86, struct.pack('>HH', up, ut) + bytes([xlsb]))

# BMP085 data sheet calibration: AC1..AC6, B1, B2, MB, MC, MD
CALIB = [408, -72, -14383, 32741, 32757, 23153, 6190, 4, -32768, -8711, 2868]

data = b''.join([
    gps(2014, 6, 15, 21, 53, 15, 8.5417, 47.3769, 408.0, 1.0, 2.0, -0.5, 8, 3, 0x5A),
    baro_calibration(CALIB),
    compass(100, -100, 0xB7),
    baro(27898, 23843, 0x80),
    bytearray(compass(50, 50, 0x3C))[:-1] + b'\x00',          # checksum broken: rejected
    gps(2014, 6, 15, 21, 53, 16, 8.5418, 47.3770, 410.5, 3.0, -4.0, 1.0, 9, 3, 0xC3),
    compass(-200, 0, 0x11),
    gps(2014, 6, 15, 21, 53, 17, 8.5420, 47.3772, 412.0, 0.0, 0.0, 0.0, 9, 3, 0x27),
    gps(2014, 6, 30, 8, 0, 0, 8.5421, 47.3773, 412.0, 0.0, 0.0, 0.0, 9, 3, 0x27),   # 1 July 08:00:00
    gps(2014, 6, 30, 8, 0, 1, 8.5421, 47.3773, 412.0, 0.0, 0.0, 0.0, 9, 3, 0x27),
    bytes([0x55, 0xAA]),
])
open('naza_flight.bin', 'wb').write(data)
