#!/usr/bin/env python3
"""Stand-in for the serial keyboard / mouse device that FormMain opens (setting `serialport`) and the screens
write to. It makes a pseudo-terminal, links its device name to LINK (the port name to set), and does what
the device does with the ASCII stream, here on the X display with xdotool (and xclip):
  mm{x},{y}  move the mouse to the screen point    mcl        left click
  ks{text}\\n type the text                         kf{key}\\n  press the key (enter, tab, esc, f4, ctrlv ...)
Usage: serialhid.py LINK
"""
import os, pty, re, subprocess, sys, time, tty

KEYS = {"enter": "Return", "tab": "Tab", "esc": "Escape", "ctrlc": "ctrl+c", "ctrlv": "ctrl+v"}
COMMAND = re.compile(rb"mm(\d+),(\d+)(?=m|k|$)|mcl|ks([^\n]*)\n|kf([^\n]*)\n")

master, slave = pty.openpty()
tty.setraw(slave)
link = sys.argv[1]
if os.path.lexists(link):
    os.remove(link)
os.symlink(os.ttyname(slave), link)
pending = b""
while True:
    pending += os.read(master, 4096)
    while True:
        m = COMMAND.match(pending)
        if not m or (m.group(1) and m.end() == len(pending)):
            break  # a command not whole yet (a move may still be getting digits)
        pending = pending[m.end():]
        if m.group(1):
            args = ["mousemove", m.group(1).decode(), m.group(2).decode()]
        elif m.group(0) == b"mcl":
            args = ["click", "1"]
        elif m.group(3) is not None:
            args = ["type", "--", m.group(3).decode()]
        else:
            key = m.group(4).decode()
            args = ["key", KEYS.get(key, key.upper() if re.fullmatch(r"f\d+", key) else key)]
        if args == ["key", "ctrl+v"]:
            # Windows keeps what is copied; under X the program that copied serves it, and only while its UI
            # thread is free: wait until it answers, as the pasted text is there at once on Windows.
            for _ in range(40):
                if subprocess.run(["xclip", "-o", "-selection", "clipboard"], stdout=subprocess.DEVNULL,
                                  stderr=subprocess.DEVNULL).returncode == 0:
                    break
                time.sleep(0.25)
        print(" ".join(args), flush=True)
        subprocess.run(["xdotool"] + args)
