#!/usr/bin/env python3
"""Stand-in for explorer.exe, Windows Explorer, which the screens start to open a folder: it shows the folder it is
given on the program's console, its path and the names of its files. The build copies it into the output as
explorer.exe, where Mono finds it in the working folder."""
import os, sys


def find(folder, rest):
    """Mono reads the backslashes of the code's paths as escapes and drops them: the folders whose names, one after
    another below folder, make up rest."""
    rest = rest.lstrip("/")
    if not rest:
        return folder
    try:
        names = sorted(os.listdir(folder), key=len, reverse=True)
    except OSError:
        return None
    for name in names:
        path = os.path.join(folder, name)
        if rest.startswith(name) and os.path.isdir(path):
            found = find(path, rest[len(name):])
            if found:
                return found
    return None


given = " ".join(sys.argv[1:])
folder = given if os.path.isdir(given) else find("/" if given.startswith("/") else os.getcwd(), given)
if folder is None:
    print("explorer: 폴더가 없습니다: " + given)
    sys.exit(1)
print("explorer: " + folder)
for name in sorted(os.listdir(folder)):
    print("  " + name)
