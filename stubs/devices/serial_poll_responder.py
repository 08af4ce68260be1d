#!/usr/bin/env python3
"""Stand-in for a polled serial charger (Welvoria Polaron EX / AC/DC / PRO), written for this project.

It opens a pseudo-terminal, links its device end to --link and answers every poll the plug-in
writes (00 01 FE 00 00 00 99 90 12) with one 289-byte frame built from the values given in a
JSON file. The frame layout is the one PolaronEx reads: bytes 0 and 5 are 0, byte 6 is 1; every
field is a 16-bit little-endian word; channel 2 lies 114 bytes after channel 1.

values file: a list of frames, each {"ch1": {...}, "ch2": {...}, "bytes": {"index": value}}.
Channel keys (all optional, missing ones are 0): input, voltage, current (V/A, sent in
thousandths), capacity (mAh), temperature (degrees, sent in tenths), sign (0 = negative), unit
(1 = Fahrenheit), mode, status, cycle, cells (list of up to 7 volts). "bytes" overwrites single
bytes after the words are set (e.g. {"6": 0} for a frame the plug-in must reject).

Frames are answered in order, one per poll; after the last one the stand-in stays silent
(or starts again with --repeat).

usage: serial_poll_responder.py --link /tmp/polaron --values frames.json [--repeat]
"""
import argparse
import json
import os
import pty
import select
import signal
import sys
import tty

POLL = bytes([0x00, 0x01, 0xFE, 0x00, 0x00, 0x00, 0x99, 0x90, 0x12])
FRAME_LENGTH = 289
CHANNEL_SHIFT = 114
# byte offset of each channel-1 word, as read by PolaronEx
WORDS = {"input": 11, "mode": 13, "status": 15, "cycle": 17, "voltage": 31, "current": 33,
         "capacity": 35, "temperature": 37, "sign": 39, "unit": 41}
CELLS = 45
SCALE = {"input": 1000, "voltage": 1000, "current": 1000, "temperature": 10}


def put_word(frame, offset, value):
    value = int(round(value)) & 0xFFFF
    frame[offset] = value & 0xFF
    frame[offset + 1] = value >> 8


def build_frame(values):
    frame = bytearray(FRAME_LENGTH)
    frame[6] = 1
    for channel, base in (("ch1", 0), ("ch2", CHANNEL_SHIFT)):
        fields = values.get(channel, {})
        for name, offset in WORDS.items():
            put_word(frame, base + offset, fields.get(name, 0) * SCALE.get(name, 1))
        for i, cell in enumerate(fields.get("cells", [])[:7]):
            put_word(frame, base + CELLS + 2 * i, cell * 1000)
    for index, value in values.get("bytes", {}).items():
        frame[int(index)] = value
    return bytes(frame)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--link", required=True, help="path linked to the device end of the pty")
    parser.add_argument("--values", required=True, help="JSON file with the frame values")
    parser.add_argument("--repeat", action="store_true", help="start again after the last frame")
    args = parser.parse_args()

    with open(args.values) as f:
        frames = [build_frame(v) for v in json.load(f)]

    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.link):
        os.unlink(args.link)
    os.symlink(os.ttyname(slave), args.link)
    print("device end: %s -> %s" % (args.link, os.ttyname(slave)), flush=True)

    received = b""
    sent = 0
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 1.0)
            if not ready:
                continue
            try:
                data = os.read(master, 1024)
            except OSError:
                continue
            received += data
            while POLL in received:
                received = received[received.index(POLL) + len(POLL):]
                if sent >= len(frames):
                    if not args.repeat:
                        continue
                    sent = 0
                os.write(master, frames[sent])
                print("poll -> frame %d" % (sent + 1), flush=True)
                sent += 1
            received = received[-len(POLL):]
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(args.link):
            os.unlink(args.link)


if __name__ == "__main__":
    sys.exit(main())
