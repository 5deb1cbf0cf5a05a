#!/usr/bin/env bash
# Builds everything and runs all tests under Mono and Xvfb; ends with "N passed, N failed".
set -o pipefail
cd "$(dirname "$0")" || exit 2
dotnet build ../001_melravo/example -nologo -v q && dotnet build tests.csproj -nologo -v q || exit 2
cd bin/Debug/net48 || exit 2
# The runner sits beside the tests, so that Application.StartupPath is this folder, as for the scripter.
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* . || exit 2
xvfb-run -a mono xunit.console.exe tests.dll -noshadow -parallel none -appdomains denied | tee xunit.out
status=$?
awk -F'[:,]' '/Total:/ { print $2 - $6 - $4 - $8 " passed, " $6 + $4 " failed" }' xunit.out
exit $status
