#!/usr/bin/env python3
"""Stand-in for the USB weather stick, a device that can't be had here.

Makes a pseudo-terminal, links it as a serial port name (default /dev/ttyUSB0, another by
argument, for a second station) and once a second writes an MDA sentence with its checksum from
the latest values read on standard input: temperature (C), pressure (hPa), humidity (%) and dew
point (C), one line of four, '-' for a missing one. After the end of its input it goes on sending
the latest values until it is stopped. Run as root; USBWS opens it with stubs/ptyserial.so
preloaded."""
import os, pty, signal, sys, termios, threading, time, tty

link = sys.argv[1] if len(sys.argv) > 1 else "/dev/ttyUSB0"


def readValues():
    for line in sys.stdin:
        try:
            current[0] = sentence(*line.split())
        except (TypeError, ValueError):
            print("expected: temperature pressure humidity dewpoint", file=sys.stderr)


def sentence(temperature, pressure, humidity, dewpoint):
    field = lambda v, scale=1.0: "" if v == "-" else "%.4f" % (float(v) * scale)
    body = "WIMDA,%s,I,%s,B,%s,C,,C,%s,,%s,C,,T,,M,,N,,M" % (
        field(pressure, 0.0295300), field(pressure, 0.001), field(temperature), field(humidity), field(dewpoint))
    checksum = 0
    for c in body:
        checksum ^= ord(c)
    return "$%s*%02X\r\n" % (body, checksum)


current = [sentence("-", "-", "-", "-")]
master, slave = pty.openpty()
tty.setraw(slave)
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)
signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
threading.Thread(target=readValues, daemon=True).start()
try:
    while True:
        # Drops what no one read, so that a port opened later gets the latest values first.
        termios.tcflush(slave, termios.TCIFLUSH)
        os.write(master, current[0].encode())
        time.sleep(1)
except KeyboardInterrupt:
    pass
finally:
    os.remove(link)
