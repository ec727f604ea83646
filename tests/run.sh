#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono, inside Xvfb for the forms.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build D_Scil.sln -v q -nologo
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
out=$(mktemp)
for essai in 1 2; do
  set +e
  # -noreset: Mono opens and closes a first X connection; a server reset then can refuse the next one
  xvfb-run -a -s "-screen 0 1280x1024x24 -noreset" mono "$runner" tests/bin/Debug/net48/D_Scil.Tests.dll -parallel none -noshadow 2>&1 | tee "$out"
  rc=${PIPESTATUS[0]}
  set -e
  # a summary means the tests ran; without one Mono itself died (a native crash), so run them once more
  grep -q 'Total: [0-9]' "$out" && break
  echo "no test summary (exit $rc): running the tests again"
done
total=$(grep -oE 'Total: [0-9]+' "$out" | tail -1 | grep -oE '[0-9]+' || echo 0)
failed=$(grep -oE 'Failed: [0-9]+' "$out" | tail -1 | grep -oE '[0-9]+' || echo 0)
errors=$(grep -oE 'Errors: [0-9]+' "$out" | tail -1 | grep -oE '[0-9]+' || echo 0)
echo "$((total - failed)) passed, $((failed + errors)) failed"
[ "$rc" = 0 ] && [ "$total" -gt 0 ]
