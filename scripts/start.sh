#!/usr/bin/env bash
# Builds the program if needed, starts MariaDB on loopback, then runs DeltaGestion.exe under Mono
# (inside xvfb-run when there is no display).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
export MONO_IOMAP=all
dotnet build "$root/src/DeltaGestion.csproj" -nologo -v q
"$root/scripts/db-start.sh" delta_genesis
exe="$root/src/bin/Debug/net48/DeltaGestion.exe"
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe" "$@"; else exec xvfb-run -a mono "$exe" "$@"; fi
