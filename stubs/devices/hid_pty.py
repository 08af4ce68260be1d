#!/usr/bin/env python3
"""Stand-in for a USB HID charger polled by the program: a pseudo-terminal linked at LINK that reads
output reports of --length bytes and answers each one that starts with --poll (any, if not given)
with the next of the given REPLY reports (cycled), zero-padded to --length bytes. Requests are
printed as 'rx <hex>' lines.

usage: hid_pty.py LINK [--length 65] [--request-length N] [--poll HEX] REPLY...
  REPLY   'hex:000f2755...' or text with backslash escapes
  --request-length N  requests are N bytes long (default: --length), e.g. 7 for a program that
                      writes only the poll bytes
Runs until killed; removes LINK on exit."""
import argparse
import os
import signal
import sys

from framepty import frame, open_pty

parser = argparse.ArgumentParser()
parser.add_argument("link")
parser.add_argument("replies", nargs="+")
parser.add_argument("--length", type=int, default=65)
parser.add_argument("--poll", default="")
parser.add_argument("--request-length", type=int, default=0)
args = parser.parse_args()
request_length = args.request_length or args.length

poll = bytes.fromhex(args.poll)
replies = [frame(r).ljust(args.length, b"\0")[:args.length] for r in args.replies]
master, slave = open_pty(args.link)
signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
try:
    pending, sent = b"", 0
    while True:
        pending += os.read(master, 4096)
        while len(pending) >= request_length:
            request, pending = pending[:request_length], pending[request_length:]
            print("rx " + request.hex(), flush=True)
            if request.startswith(poll):
                os.write(master, replies[sent % len(replies)])
                sent += 1
finally:
    os.remove(args.link)
