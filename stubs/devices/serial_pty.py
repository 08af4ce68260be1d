#!/usr/bin/env python3
"""Stand-in for a serial charger or logger: a pseudo-terminal linked at LINK that sends the given
frames (built by the caller from the device's documented layout; nothing is canned here) and
prints what the program writes to it as 'rx <hex>' lines.

usage: serial_pty.py [--delay S] [--interval S] [--repeat N] LINK FRAME...
  FRAME   'hex:0c3132...0d' or text with backslash escapes ('$1;2;3\\r\\n')
  --repeat N  send the frame list N times (0 = until stopped); default 1
Runs until killed; removes LINK on exit."""
import argparse
import os
import signal
import sys
import threading
import time

from framepty import dump, frame, open_pty

parser = argparse.ArgumentParser()
parser.add_argument("link")
parser.add_argument("frames", nargs="*")
parser.add_argument("--delay", type=float, default=0.0)
parser.add_argument("--interval", type=float, default=0.05)
parser.add_argument("--repeat", type=int, default=1)
args = parser.parse_args()

master, slave = open_pty(args.link)
signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
try:
    threading.Thread(target=dump, args=(master,), daemon=True).start()
    time.sleep(args.delay)
    n = 0
    while args.repeat == 0 or n < args.repeat:
        for f in args.frames:
            os.write(master, frame(f))
            time.sleep(args.interval)
        n += 1
    while True:
        time.sleep(1)
finally:
    os.remove(args.link)
