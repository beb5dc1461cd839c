#!/bin/bash
# Builds the program and its tests, starts MariaDB with a fresh copy of db/, and runs the tests on
# Mono (under Xvfb when there is no display). Ends with a line "N passed, N failed".
set -e
cd "$(dirname "$0")"
bash db/up.sh --reset
dotnet build tests/Tests.csproj -nologo -v q
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :97 -screen 0 1280x1024x24 >/dev/null 2>&1 &
  export DISPLAY=:97
  sleep 2
fi
mkdir -p TestResults
cd bin
status=0
MONO_IOMAP=all LANG=ja_JP.UTF-8 mono "$runner" ../tests/bin/Debug/Tests.dll -noshadow -xml ../TestResults/results.xml || status=$?
grep -o '<assembly [^>]*' ../TestResults/results.xml | sed -E 's/.* passed="([0-9]+)" failed="([0-9]+)".*/\1 passed, \2 failed/'
exit $status
