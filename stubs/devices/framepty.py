"""Shared part of the pseudo-terminal device stand-ins: a raw pty linked at a path, frame parsing."""
import codecs
import os
import sys
import tty


def frame(arg):
    """'hex:0c31320d' gives those bytes; any other text is taken with backslash escapes (\\r, \\x06)."""
    if arg.startswith("hex:"):
        return bytes.fromhex(arg[4:].replace(":", "").replace(" ", ""))
    return codecs.decode(arg, "unicode_escape").encode("latin-1")


def open_pty(link):
    """Opens a pty pair, makes the device side raw and links it at link; returns the (master, slave) fd pair.
    The device side stays open here so data written before a reader opens it is kept."""
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    print("ready " + os.ttyname(slave), flush=True)
    return master, slave


def dump(master):
    """Prints every chunk the program under test writes to the device, as hex."""
    while True:
        try:
            data = os.read(master, 4096)
        except OSError:
            return
        if not data:
            return
        sys.stdout.write("rx " + data.hex() + "\n")
        sys.stdout.flush()
