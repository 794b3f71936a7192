#!/usr/bin/env python3
# Stand-in for the OMR scanner device on a COM port (the Renvivik USB, Renvivik ET1 and Apperson 3000
# scanners that clsScan and ComPortStatus talk to). It opens a pseudo-terminal, links it as a serial
# port name that Mono's SerialPort.GetPortNames lists (default /dev/ttyUSB9), answers the command
# protocol of one scanner model as clsScan speaks it, and feeds the sheets of a data file:
#
#   scanner 2                       <- model: 1 Renvivik USB, 2 Renvivik ET1, 3 Apperson 3000
#   # type      student test judge marks (comma separated, one a question; "-" = none)
#   objective   1001    07   -     A,B,C,D,A,B,C,D,A,B
#   essay       1001    -    2     4,3,2,4,3,2,4,3,2,4
#
# The file is read again when it changes, and its whole stack is fed again at the start of each scan
# session (model 1: THR=, models 2/3: R1), so another stack or model is loaded by editing it between runs. Mono 6.8 can only open a pty with ptyserial.so preloaded
# (see ptyserial.c). Usage: scanner_device.py SHEETS_FILE [--port /dev/ttyUSB9]
import argparse, ctypes, os, pty, select, signal, sys, time, tty

ESC, CR, BEL = 0x1b, b"\r", b"\x07"
ROWS = {"objective": 50}  # answer rows on a form; the other forms have 20
p = argparse.ArgumentParser()
p.add_argument("sheets")
p.add_argument("--port", default="/dev/ttyUSB9")
args = p.parse_args()


def load():
    global mtime
    model, sheets, mtime = 1, [], os.stat(args.sheets).st_mtime
    for line in open(args.sheets):
        f = line.split("#")[0].split()
        if len(f) == 2 and f[0] == "scanner":
            model = int(f[1])
        elif len(f) >= 4:
            marks = f[4].split(",") if len(f) > 4 else []
            sheets.append((f[0].lower(), f[1], f[2], f[3], marks))
    return model, sheets


def record(model, binary, n, sheet):
    """The bytes the scanner sends for one sheet, laid out as clsScan.StartFunction reads them."""
    kind, student, test, judge, marks = sheet
    judged = kind != "objective"
    if kind == "speech" and model == 2:
        marks = marks[:7] + ["0"] + marks[7:]  # the ET1 speech form has an unused eighth column
    marks = marks + [" " if not judged else "0"] * (ROWS.get(kind, 20) - len(marks))
    if model == 1:
        ident = [student, judge] if kind == "essay" else [student, "0", judge] if judged else [student + "-" + test]
        return ",".join([str(n)] + ident + marks).encode() + CR
    if model == 2 and binary:
        head = [ord(c) for c in student[:4]] + [0] * 5 + [ord(judge[0])] + [0] * 5
        body = head + [int(m or 0) for m in marks]
        body += [0] * (27 - len(body))
        return bytes(b | 0x80 for b in body) + b"\r\n"
    if model == 2:
        fields = [student + "  " + test, str(n)] + marks
    elif judged:
        fields = [student, "0", "0", "0", "0", judge, "0", "0", "0", "0"] + marks
    else:
        fields = [student, "0", "0", "0", " " + test, "0", "0", "0", "0", "0"] + marks
    return ",".join(fields).encode() + b"\r\n"


master, slave = pty.openpty()
tty.setraw(slave)  # the device keeps the slave open so the line survives the program's open/close
if os.path.lexists(args.port):
    os.remove(args.port)
os.symlink(os.ttyname(slave), args.port)
signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
ctypes.CDLL(None).prctl(1, signal.SIGTERM)  # end with the program that started us (PR_SET_PDEATHSIG)
print("scanner stand-in on", args.port, "->", os.ttyname(slave), flush=True)

model, sheets = load()
buf, hopper, in_def, binary, locked, feed_at, last_cmd = b"", [], False, False, True, None, 0.0
try:
    while True:
        ready, _, _ = select.select([master], [], [], 0.05)
        if ready:
            buf += os.read(master, 4096)
            last_cmd = time.time()
            if os.stat(args.sheets).st_mtime != mtime:
                model, sheets = load()
        while buf:
            if buf[0] == ESC:  # Renvivik: ESC command CR, WriteLine adds LF
                if CR not in buf:
                    break
                cmd, buf = buf[1:buf.index(CR)].decode("latin-1"), buf[buf.index(CR) + 1:].lstrip(b"\n")
                if model != 1:
                    continue
                reply = CR
                if cmd.startswith("THR="):
                    hopper = list(sheets)
                elif cmd.startswith("FRM=FS"):
                    in_def = True
                elif cmd == "FRM=LS":  # ends a form definition, else asks "ready?"
                    reply, in_def = (CR, False) if in_def else (BEL + CR, False)
                elif cmd.startswith("READ"):
                    reply = record(1, False, len(sheets) - len(hopper) + 1, hopper.pop(0)) if hopper else b""
                os.write(master, reply)
            elif buf[:1] in (b"\r", b"\n"):
                buf = buf[1:]
            elif buf[:1] == b"V":  # Apperson identify
                buf = buf[1:]
                if model != 1:
                    os.write(master, b"V%d.0\r\n" % model)
            elif len(buf) >= 2:  # Apperson two-letter command
                cmd, buf = buf[:2].decode("latin-1"), buf[2:]
                if model == 1:
                    continue
                if cmd == "R1":
                    hopper, binary, locked, feed_at = list(sheets), False, True, None
                binary = True if cmd == "M4" else False if cmd == "M0" else binary
                if cmd == "A1":
                    locked = True
                if cmd == "A2" or (cmd == "Q9" and model == 3):  # motor runs: feed a sheet soon
                    locked, feed_at = False, time.time() + 0.5
                os.write(master, b"OK\r\n")
            else:
                break
        # Models 2/3 feed sheets by themselves while the motor runs: the ET1 one sheet each unlock (A2),
        # the 3000 one every two seconds once the line has been quiet for half a second.
        now = time.time()
        if model in (2, 3) and hopper and not locked and feed_at and now >= feed_at and now - last_cmd >= 0.5:
            os.write(master, record(model, binary, len(sheets) - len(hopper) + 1, hopper.pop(0)))
            feed_at = None if model == 2 else now + 2.0
finally:
    if os.path.islink(args.port):
        os.remove(args.port)
