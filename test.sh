#!/usr/bin/env bash
# Builds the stand-ins, the library, the tests and the example, then runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/UltraWinTree.Tests.csproj -c Release -nologo -v q
dotnet build example/Example.csproj -c Release -nologo -v q
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
set +e
xvfb-run -a mono "$runner" tests/bin/Release/net48/UltraWinTree.Tests.dll -noshadow 2>&1 | tee /tmp/ultrawintree-tests.log
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -E "Total: [0-9]+" /tmp/ultrawintree-tests.log | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed)) passed, $((failed + errors)) failed"
exit $rc
