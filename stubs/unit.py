#!/usr/bin/env python3
"""Stand-in for the eight-channel LED light source on USB: a plain stand-in for the device, which
can't be had here. It speaks the serial protocol that FormMain uses over a pseudo-terminal.

Started, it is a unit plugged in: it opens a pseudo-terminal, queues two greeting lines on it and
writes its device file into the stand-in device folder (see stubs/Management.cs). Stopped (SIGINT or
SIGTERM), it is unplugged: its device file goes away. Its state is kept in <serial>.state (JSON)
beside the device file, so a unit plugged back comes back as it was; every line it receives is
appended to <serial>.log in the same folder.
"""
import argparse
import json
import os
import random
import signal
import sys
import tempfile
import time
import tty

CHANNELS = "ABCDEFGH"
LABELS = dict(zip(CHANNELS, ["740", "635", "580", "550", "500", "470", "435", "365"]))


class Unit:
    def __init__(self, folder, serial):
        self.folder, self.serial = folder, serial
        self.device = os.path.join(folder, serial + ".device")
        self.state_file = os.path.join(folder, serial + ".state")
        self.log = os.path.join(folder, serial + ".log")
        self.image = os.path.join(folder, serial + ".image")
        self.state = {"records": {c: "XF000" for c in CHANNELS}, "analog": {c: "F" for c in CHANNELS},
                      "windowtop": False, "version": "1.0.0", "model": "LB-8", "part": "LB8-0001"}
        if os.path.exists(self.state_file):
            with open(self.state_file) as f:
                self.state.update(json.load(f))
        self.passkey = None
        self.master = self.slave = None

    def save(self):
        with open(self.state_file, "w") as f:
            json.dump(self.state, f)

    def write_device(self, lines):
        with open(self.device + ".part", "w") as f:
            f.write("\n".join(lines) + "\n")
        os.replace(self.device + ".part", self.device)

    def unplug(self):
        if os.path.exists(self.device):
            os.remove(self.device)
        for fd in (self.master, self.slave):
            if fd is not None:
                os.close(fd)
        self.master = self.slave = None

    def plug(self):
        self.master, self.slave = os.openpty()
        tty.setraw(self.slave)
        path = os.ttyname(self.slave)
        self.send("LightBridge stand-in", "READY")
        self.write_device(["Class=Win32_PnPEntity", "DeviceID=USB\\VID_0483&PID_A080\\" + self.serial,
                           "Name=USB Serial Device (%s)" % path])

    def send(self, *lines):
        os.write(self.master, "".join(line + "\r\n" for line in lines).encode())

    def bootloader(self):
        """DFU: absent while USB re-enumerates, then a bootloader until an image is written."""
        self.unplug()
        time.sleep(1)
        self.write_device(["Class=Win32_USBHub", "DeviceID=USB\\VID_0483&PID_DF11\\" + self.serial,
                           "Description=STM Device in DFU Mode", "Image=" + self.image])
        while not os.path.exists(self.image):
            time.sleep(0.1)
        with open(self.image) as f:
            self.state["version"] = f.readline().strip()
        os.remove(self.image)
        self.save()
        os.remove(self.device)
        time.sleep(1)
        self.plug()

    def reply(self, line):
        s, records = self.state, self.state["records"]
        ch = line[1] if len(line) > 1 else ""
        if line == "SYSTEM?":
            return "SYSTEM1"
        if line == "PASSREQ":
            self.passkey = random.randrange(1, 2 ** 31)
            return "PASSKEY:%d" % self.passkey
        if line.startswith("PASSRTN:"):
            ok = self.passkey is not None and line[8:] == str(self.passkey * self.passkey % 2 ** 32)
            return "PASSED" if ok else "FAILED"
        if line == "WINDOWTOP?":
            return "WINDOWTOPON" if s["windowtop"] else "WINDOWTOPOFF"
        if line in ("WINDOWTOPON", "WINDOWTOPOFF"):
            s["windowtop"] = line == "WINDOWTOPON"
            return "OK"
        if line == "XMODEL":
            return "XMODEL=" + s["model"]
        if line == "XVER":
            return "XFW_VER=" + s["version"]
        if line == "XSERIAL":
            return "XSERIAL:" + self.serial
        if line == "XPART":
            return "XPART:" + s["part"]
        if line == "XM?":
            return "0" * 8
        if len(line) == 5 and line.startswith("XM0") and line[3] in CHANNELS and line[4] == "?":
            return "XM0%s,LED,FITTED,%s" % (line[3], LABELS[line[3]])
        for query in ("LAMSN", "LAMPN"):
            if len(line) == 8 and line.startswith(query + ":") and line[6] in CHANNELS and line[7] == "?":
                return "%s:%s=%s-%s-%s" % (query, line[6], query[3:], self.serial, line[6])
        if len(line) in (3, 4) and line.startswith("AN") and line[2] in CHANNELS:
            if line[3:] == "?":
                return "AN" + line[2] + s["analog"][line[2]]
            if line[3:] in ("N", "F"):
                s["analog"][line[2]] = line[3]
                return "OK"
        if line == "CSS?":
            return "CSS" + "".join(c + records[c] for c in CHANNELS)
        if line.startswith("CSS") and len(line) > 3 and (len(line) - 3) % 6 == 0:
            body = line[3:]
            chunks = [body[i:i + 6] for i in range(0, len(body), 6)]
            if all(r[0] in CHANNELS and r[1] in "SX" and r[2] in "NF012345678" and r[3:].isdigit() for r in chunks):
                for r in chunks:
                    records[r[0]] = r[1:]
                return "OK"
        if line in ("CSN", "CSF"):
            for c, r in records.items():
                if r[0] == "S" or r[1].isdigit():
                    records[c] = r[0] + line[2] + r[2:]
            return "OK"
        if len(line) == 3 and line[0] == "C" and ch in CHANNELS and line[2] in "NF":
            records[ch] = records[ch][0] + line[2] + records[ch][2:]
            return "OK"
        if len(line) == 8 and line[0] == "C" and ch in CHANNELS and line[2:4] == "IX" and line[4:].isdigit():
            records[ch] = records[ch][:2] + "%03d" % min(100, int(line[4:]) // 10)
            return "OK"
        return "ERR"

    def run(self):
        self.plug()
        pending = b""
        while True:
            data = os.read(self.master, 4096)
            pending += data
            while b"\n" in pending:
                raw, pending = pending.split(b"\n", 1)
                line = raw.decode(errors="replace").strip()
                if not line:
                    continue
                with open(self.log, "a") as f:
                    f.write(line + "\n")
                if line == "CURRENTS":
                    self.send(*("IMAX %s=%.1f" % (c, 1.0 + i / 10) for i, c in enumerate(CHANNELS)))
                elif line == "DFU":
                    self.send("OK")
                    time.sleep(0.2)
                    pending = b""
                    self.bootloader()
                else:
                    self.send(self.reply(line))
                    self.save()


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--dir", default=os.environ.get("STUB_DEVICES") or os.path.join(tempfile.gettempdir(), "stub-devices"))
    parser.add_argument("--serial", default="LB000001")
    args = parser.parse_args()
    os.makedirs(args.dir, exist_ok=True)
    unit = Unit(args.dir, args.serial)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    try:
        unit.run()
    except KeyboardInterrupt:
        pass
    finally:
        unit.unplug()


if __name__ == "__main__":
    main()
