#!/usr/bin/env bash
# Starts the program: installs what is missing, starts MariaDB and the CUPS-PDF printer, creates the database
# "prirator" (schema, seed) on the first start and (re)loads its stored procedures, builds, starts the sync service
# stand-in and, when SCANNER_SHEETS names a sheets file, the scanner stand-in, then runs the exe (under Xvfb when
# there is no DISPLAY).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
bash .ci/install
bash .ci/mariadb-start
bash .ci/printer-start
if mariadb -uroot -e "USE prirator" 2>/dev/null; then
  for f in clsPRIRATORScannerDAL/sql/procedures/*.sql; do mariadb -uroot prirator < "$f"; done
else
  bash clsPRIRATORScannerDAL/sql/load.sh prirator
fi
dotnet build PRIRATORScanner.sln -nologo -v q >/dev/null
exe=winPRIRATORScannerDesktopApplication/bin/Debug/net48/winPRIRATORScannerDesktopApplication.exe
# The cloud sync service stand-in (stubs/SyncDataServer) on 127.0.0.1:8733, unless it is already running.
pgrep -f stubs/SyncDataServer/bin/Debug/net48/SyncDataServer.exe >/dev/null ||
  nohup mono stubs/SyncDataServer/bin/Debug/net48/SyncDataServer.exe >/tmp/SyncDataServer.log 2>&1 &
# The scanner stand-in (stubs/ScannerDevice), only when SCANNER_SHEETS names a sheets file; it ends with the program.
if [ -n "${SCANNER_SHEETS:-}" ]; then
  command -v gcc >/dev/null || { apt-get update -qq; apt-get install -y -qq gcc >/dev/null; }
  mkdir -p stubs/ScannerDevice/bin
  gcc -shared -fPIC -O2 -o stubs/ScannerDevice/bin/ptyserial.so stubs/ScannerDevice/ptyserial.c -ldl
  python3 stubs/ScannerDevice/scanner_device.py "$SCANNER_SHEETS" &
  export LD_PRELOAD="$PWD/stubs/ScannerDevice/bin/ptyserial.so"
  sleep 1
fi
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe"; else exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe"; fi
