#!/usr/bin/env bash
# Starts the program: installs what is missing, starts MariaDB and the CUPS-PDF printer, creates the database
# "prirator" (schema, seed) on the first start and (re)loads its stored procedures, builds, then runs the exe (under
# Xvfb when there is no DISPLAY).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1
bash .ci/install
bash .ci/mariadb-start
bash .ci/printer-start
if mariadb -uroot -e "USE prirator" 2>/dev/null; then
  for f in 002_clsPRIRATORScannerDAL/sql/procedures/*.sql; do mariadb -uroot prirator < "$f"; done
else
  bash 002_clsPRIRATORScannerDAL/sql/load.sh prirator
fi
dotnet build PRIRATORScanner.sln -nologo -v q >/dev/null
exe=011_winPRIRATORScannerDesktopApplica/bin/Debug/net48/winPRIRATORScannerDesktopApplication.exe
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe"; else exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe"; fi
