#!/usr/bin/env bash
# Builds everything and runs all tests on the stand-ins; prints "N passed, N failed" last.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build MiveDor.sln -nologo -v q || exit 1
source stubs/services.sh
start_services test || exit 1
trap stop_services EXIT
TEST_FOLDER="$RUN" mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe tests/bin/Debug/net48/MiveDor.Tests.dll -noshadow | tee "$RUN/xunit.txt"
summary=$(grep -E "Total: [0-9]+" "$RUN/xunit.txt" | tail -1)
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
count() { sed -E "s/.*$1: ([0-9]+).*/\1/" <<<"$summary"; }
failed=$(( $(count Failed) + $(count Errors) ))
echo "$(( $(count Total) - $(count Failed) - $(count Skipped) )) passed, $failed failed"
[ "$failed" -eq 0 ]
