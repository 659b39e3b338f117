#!/usr/bin/env bash
# Builds everything and runs all the tests; leaves nothing running. Its last line is
# "N passed, N failed"; it exits non-zero when the build fails, a test fails or no test ran.
# The host runs on the test port (RALVORIX_TEST_PORT, default 8481) from a copy of the web root
# (build/test/www) with a fresh App_Data, so that a site started by scripts/start.sh is left alone.
# The tests get RALVORIX_URL, RALVORIX_DB (the .sdf file) and RALVORIX_UPDATE_SERVER (served by
# the tests themselves on PORT+1); they also run on their own against a started host (README).
set -uo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
cd "$ROOT"
export DOTNET_NOLOGO=1 DOTNET_CLI_TELEMETRY_OPTOUT=1

export RALVORIX_PORT=${RALVORIX_TEST_PORT:-8481}
export RALVORIX_WEBROOT=$ROOT/build/test/www
export RALVORIX_RUN=$ROOT/build/test/run
# Addresses of other machines point at this one: the tests serve the update server on PORT+1.
export RALVORIX_UPDATE_SERVER=${RALVORIX_UPDATE_SERVER:-http://127.0.0.1:$((RALVORIX_PORT + 1))/}
export RALVORIX_URL=http://127.0.0.1:$RALVORIX_PORT/
export RALVORIX_DB=$RALVORIX_WEBROOT/App_Data/ralvorix.sdf

fail() { echo "$1" >&2; echo "0 passed, 0 failed"; exit 1; }

dotnet build Ralvorix.sln -nologo -v q || fail "build failed"

"$ROOT/scripts/stop.sh" >/dev/null
rm -rf "$RALVORIX_WEBROOT"
mkdir -p "$(dirname "$RALVORIX_WEBROOT")"
cp -a build/www "$RALVORIX_WEBROOT"
rm -f "$RALVORIX_WEBROOT"/App_Data/ralvorix.sdf*

trap '"$ROOT/scripts/stop.sh" >/dev/null' EXIT
"$ROOT/scripts/start.sh" || fail "the host did not start"

LOG=$ROOT/build/test/dotnet-test.log
dotnet test tests/Ralvorix.Tests/Ralvorix.Tests.csproj --no-build -nologo 2>&1 | tee "$LOG"
status=${PIPESTATUS[0]}

# VSTest prints "Passed!  - Failed: 0, Passed: 12, Skipped: 0, Total: 12, ..." per test assembly.
read -r passed failed < <(grep -aoE 'Failed: +[0-9]+, Passed: +[0-9]+' "$LOG" |
    awk '{ gsub(",", ""); f += $2; p += $4 } END { print p + 0, f + 0 }')
echo "$passed passed, $failed failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
