#!/usr/bin/env bash
# Builds the program if needed, starts MariaDB on loopback, then runs DeltaGestion.exe under Mono
# (inside xvfb-run when there is no display).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
export MONO_IOMAP=all
dotnet build "$root/src/DeltaGestion.csproj" -nologo -v q
"$root/scripts/db-start.sh" delta_genesis
# The vendor's activation and invoicing services and its data API are a stand-in on 127.0.0.1:8081/8082/8084
# (stubs/VendorServices); AFIP's WSAA, WSFEv1 and padrón A5 are a stand-in on 127.0.0.1:8085 (stubs/AfipServices).
if ! (exec 3<>/dev/tcp/127.0.0.1/8081) 2>/dev/null; then
  dotnet build "$root/stubs/VendorServices/VendorServices.csproj" -nologo -v q
  nohup mono "$root/stubs/VendorServices/bin/Debug/net48/VendorServices.exe" >/tmp/deltagestion-vendorservices.log 2>&1 &
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/8085) 2>/dev/null; then
  dotnet build "$root/stubs/AfipServices/AfipServices.csproj" -nologo -v q
  nohup mono "$root/stubs/AfipServices/bin/Debug/net48/AfipServices.exe" >/tmp/deltagestion-afipservices.log 2>&1 &
fi
exe="$root/src/bin/Debug/net48/DeltaGestion.exe"
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe" "$@"; else exec xvfb-run -a mono "$exe" "$@"; fi
