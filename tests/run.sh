#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono, inside Xvfb for the forms.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build D_Scil.sln -v q -nologo
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
out=$(mktemp)
set +e
xvfb-run -a mono "$runner" tests/bin/Debug/net48/D_Scil.Tests.dll -parallel none -noshadow 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
set -e
total=$(grep -oE 'Total: [0-9]+' "$out" | tail -1 | grep -oE '[0-9]+' || echo 0)
failed=$(grep -oE 'Failed: [0-9]+' "$out" | tail -1 | grep -oE '[0-9]+' || echo 0)
errors=$(grep -oE 'Errors: [0-9]+' "$out" | tail -1 | grep -oE '[0-9]+' || echo 0)
echo "$((total - failed)) passed, $((failed + errors)) failed"
[ "$rc" = 0 ] && [ "$total" -gt 0 ]
