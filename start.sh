#!/usr/bin/env bash
# Builds HomeTaxMaster, starts the site stand-in (stubs/sites) and runs the program under Mono, on the
# desktop's display or else under Xvfb.
set -e
cd "$(dirname "$0")"
# Under Mono a named mutex is seen by its own process only, so Program.cs's mutex cannot stop a
# second start here: this lock does, and a second start ends without a second window.
exec 9>"${TMPDIR:-/tmp}/HomeTaxMaster.lock"
flock -n 9 || { echo "HomeTaxMaster is already running."; exit 0; }
dotnet build HomeTaxMaster.csproj -c Release -v q -nologo
# The stand-ins run on Debian's python3, which has python3-xlrd.
export PATH="/usr/bin:$PATH"
# The sites' data: the run's own folder, seeded with the examples in stubs/sites/example.
export SITES_PORT="${SITES_PORT:-8443}" SITES_DATA="${SITES_DATA:-$PWD/bin/sites-data}"
mkdir -p "$SITES_DATA" && cp -rn stubs/sites/example/. "$SITES_DATA"/
python3 stubs/sites/server.py 9>&- &
trap 'kill $! 2>/dev/null' EXIT
# The office API (SALibrary.RestApi, setting apiurl) is served by the site stand-in as well.
sed -i -e 's|<add key="apiurl"[^>]*>||' -e "s|<appSettings>|&<add key=\"apiurl\" value=\"https://127.0.0.1:$SITES_PORT\" />|" \
  bin/Release/HomeTaxMaster.exe.config
# The serial keyboard / mouse device stand-in (stubs/serialhid) on the port name $SERIAL_HID, when set
# (the setting `serialport` names the same).
if [ -n "$SERIAL_HID" ]; then
  cc -shared -fPIC -o bin/libptyserial.so stubs/serialhid/ptyserial.c -ldl
  SITES_PID=$!
  python3 stubs/serialhid/serialhid.py "$SERIAL_HID" 9>&- &
  trap "kill $SITES_PID $! 2>/dev/null" EXIT
  export LD_PRELOAD="$PWD/bin/libptyserial.so"
fi
cd bin/Release
export MONO_IOMAP=all
# FormWoncheon's e-file folders (C:\Douzone\Wehago\ersData, C:\ersData): Mono maps a lookup of them to
# C:/... here but would create a folder of the whole name, so they are made here first.
mkdir -p C:/Douzone/Wehago/ersData C:/ersData
# FormGani finds HomeTax's file-password dialog on the screen by images\hometax_file_*.png: here the stand-in dialog's pictures.
mkdir -p images
for name in password confirm; do
  cp ../../stubs/sites/www/www.hometax.go.kr/gani/file_$name.png images/hometax_file_$name.png
done
if [ -z "$DISPLAY" ]; then
  xvfb-run -a -s "-screen 0 1400x900x24" mono HomeTaxMaster.exe
else
  mono HomeTaxMaster.exe
fi
