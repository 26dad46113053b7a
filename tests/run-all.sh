#!/usr/bin/env bash
# Builds everything and runs every test: the net10.0 projects with dotnet test, the permit stack's
# net48 tests under Mono against the running permit web app and Enterprise app. Needs the database up (db/setup.sh).
# Ends with one line "Tests: N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
# Many test hosts each watch their settings files; polling keeps clear of the inotify limit.
export DOTNET_USE_POLLING_FILE_WATCHER=1
passed=0; failed=0; status=0
dotnet build VehiclePermit.slnx -nologo -v q || exit 1
for proj in tests/Enterprise.Tests tests/FeeCalc.Tests; do
  [ -d "$proj" ] || continue
  out=$(dotnet test "$proj" --no-build -nologo 2>&1); rc=$?
  echo "$out"
  line=$(echo "$out" | grep -E "Passed!|Failed!" | tail -n 1)
  p=$(echo "$line" | sed -nE 's/.*Passed: *([0-9]+).*/\1/p'); f=$(echo "$line" | sed -nE 's/.*Failed: *([0-9]+).*/\1/p')
  passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0}))
  [ $rc -eq 0 ] || status=1
done
if [ -f tests/run-permit-tests.sh ]; then
  # The permit tests enter the permit web app through the Enterprise app's home page link, as a user does:
  # the Enterprise app runs at ENTERPRISE_BASE_URL while they run.
  export ENTERPRISE_BASE_URL=${ENTERPRISE_BASE_URL:-http://127.0.0.1:5080}
  enterprise_log=${PERMIT_RUN_DIR:-/tmp/permit-web}/enterprise.log
  mkdir -p "$(dirname "$enterprise_log")"
  dotnet run --no-build --project 003_EntMvcCoreControllers -- --urls "$ENTERPRISE_BASE_URL" >"$enterprise_log" 2>&1 &
  enterprise_pid=$!
  for _ in $(seq 1 60); do curl -s -f -o /dev/null "$ENTERPRISE_BASE_URL/" && break; sleep 1; done
  curl -s -f -o /dev/null "$ENTERPRISE_BASE_URL/" || { echo "Enterprise app did not answer; see $enterprise_log" >&2; status=1; }
  bash 009_WebApp/permit-web.sh start || status=1
  out=$(bash tests/run-permit-tests.sh 2>&1); rc=$?
  bash 009_WebApp/permit-web.sh stop
  kill "$enterprise_pid" 2>/dev/null; wait "$enterprise_pid" 2>/dev/null
  echo "$out"
  line=$(echo "$out" | grep -E "Total: *[0-9]+" | tail -n 1)
  t=$(echo "$line" | sed -nE 's/.*Total: *([0-9]+).*/\1/p'); e=$(echo "$line" | sed -nE 's/.*Errors: *([0-9]+).*/\1/p')
  f=$(echo "$line" | sed -nE 's/.*Failed: *([0-9]+).*/\1/p'); s=$(echo "$line" | sed -nE 's/.*Skipped: *([0-9]+).*/\1/p')
  passed=$((passed + ${t:-0} - ${e:-0} - ${f:-0} - ${s:-0})); failed=$((failed + ${e:-0} + ${f:-0}))
  [ $rc -eq 0 ] && [ -n "$line" ] || status=1
fi
echo "Tests: $passed passed, $failed failed"
[ $failed -eq 0 ] || status=1
exit $status
