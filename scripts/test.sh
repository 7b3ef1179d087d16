#!/usr/bin/env bash
# Build and test on a clean checkout: installs what is missing (Debian packages, NuGet, npm), builds,
# starts the services on a fresh test database, runs all tests and stops what it started.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
cd "$top"

need=""
for p in mono-complete mariadb-server nginx-light mono-fastcgi-server4; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
command -v npm >/dev/null 2>&1 || need="$need nodejs npm"
if [ -n "$need" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi

dotnet build CRM.sln -nologo -v q

# The services of a running start command are stopped: the tests use the same ports.
scripts/stop.sh
export CRM_DATA="$top/.data/test"
rm -rf "$CRM_DATA"
trap 'scripts/stop.sh' EXIT
scripts/start.sh

set +e
mono tests/bin/xunit.console.exe tests/bin/Tests.dll -appdomains denied -noshadow -nologo 2>&1 | tee "$CRM_DATA/tests.log"
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -E "Total: [0-9]+" "$CRM_DATA/tests.log" | tail -1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
if [ -n "$total" ]; then
  echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
fi

# The Mono host now and then raises a finished request's thread abort again in a later request,
# where a page's own catch can swallow it (see README). Each failed test is run once more; a
# second failure fails the run.
rerun=$(grep -oE "^ +Tests\.[A-Za-z0-9_.]+ \[FAIL\]" "$CRM_DATA/tests.log" | awk '{print "-method " $1}' | sort -u)
if [ "$rc" -ne 0 ] && [ -n "$rerun" ] && [ "$errors" = 0 ]; then
  echo "running the failed tests once more:"
  set +e
  mono tests/bin/xunit.console.exe tests/bin/Tests.dll -appdomains denied -noshadow -nologo $rerun 2>&1 | tee "$CRM_DATA/rerun.log"
  rc=${PIPESTATUS[0]}
  set -e
  grep -E "Total: [0-9]+" "$CRM_DATA/rerun.log" | tail -1
fi
exit $rc
