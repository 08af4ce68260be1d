#!/usr/bin/env python3
"""Stand-in for a network logger on 127.0.0.1.
  tcp: listens on PORT, sends the given lines to the first client that connects, then keeps the
       connection open until the client closes it or the script is killed.
  udp: sends each line as one datagram to PORT.
usage: net_sender.py tcp|udp PORT [--interval S] LINE...
  LINE  text with backslash escapes ('$1;2;3\\r\\n') or 'hex:...'"""
import argparse
import socket
import sys
import time

from framepty import frame

parser = argparse.ArgumentParser()
parser.add_argument("proto", choices=["tcp", "udp"])
parser.add_argument("port", type=int)
parser.add_argument("lines", nargs="*")
parser.add_argument("--interval", type=float, default=0.05)
args = parser.parse_args()

if args.proto == "udp":
    s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    for line in args.lines:
        s.sendto(frame(line), ("127.0.0.1", args.port))
        time.sleep(args.interval)
    sys.exit(0)

server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
server.bind(("127.0.0.1", args.port))
server.listen(1)
print("ready", flush=True)
conn, _ = server.accept()
for line in args.lines:
    conn.sendall(frame(line))
    time.sleep(args.interval)
while conn.recv(4096):
    pass
