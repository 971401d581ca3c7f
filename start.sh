#!/usr/bin/env bash
# Builds HomeTaxMaster and runs it under Mono, on the desktop's display or else under Xvfb.
set -e
cd "$(dirname "$0")"
# Under Mono a named mutex is seen by its own process only, so Program.cs's mutex cannot stop a
# second start here: this lock does, and a second start ends without a second window.
exec 9>"${TMPDIR:-/tmp}/HomeTaxMaster.lock"
flock -n 9 || { echo "HomeTaxMaster is already running."; exit 0; }
dotnet build HomeTaxMaster.csproj -c Release -v q -nologo
cd bin/Release
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1400x900x24" mono HomeTaxMaster.exe
fi
exec mono HomeTaxMaster.exe
