#!/usr/bin/env bash
# Builds the program and the tests, starts MariaDB on loopback with a scratch base, runs every test.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
export MONO_IOMAP=all
dotnet build "$root/tests/DeltaGestion.Tests/DeltaGestion.Tests.csproj" -nologo -v q -clp:ErrorsOnly
DB_TEST_BASE=delta_test "$root/scripts/db-start.sh" --fresh delta_test
export DB_TEST_BASE=delta_test
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
set +e
xvfb-run -a mono "$runner" "$root/tests/DeltaGestion.Tests/bin/Debug/net48/DeltaGestion.Tests.dll" -noappdomain 2>&1 | tee /tmp/deltagestion-tests.log
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/deltagestion-tests.log | tail -1 || true)
[ -n "$summary" ] && echo "$summary" | awk -F'[:,] *' '{print $2-$4-$6-$8 " passed, " $4+$6 " failed, " $8 " skipped"}'
exit $rc
