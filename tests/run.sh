#!/usr/bin/env bash
# Builds both programs and the tests, then runs the tests under Mono inside a virtual X display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build 001_ProjectAuxProcessingImagesGameRe
dotnet build 002_ProjetoAmazonia
dotnet build tests
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
resultado=tests/bin/resultado.xml
rm -f "$resultado"
setsid xvfb-run -a mono "$runner" tests/bin/Debug/net48/Testes.dll -noappdomain -xml "$resultado" &
pid=$!
# Mono's WinForms may hang at exit after the last test; the results file is written before that.
while kill -0 $pid 2>/dev/null && [ ! -s "$resultado" ]; do sleep 1; done
for i in $(seq 20); do kill -0 $pid 2>/dev/null || break; sleep 1; done
kill -- -$pid 2>/dev/null || true
passed=$(grep -o '<assembly [^>]* passed="[0-9]*"' "$resultado" | grep -o 'passed="[0-9]*"' | tr -dc 0-9)
failed=$(grep -o '<assembly [^>]* failed="[0-9]*"' "$resultado" | grep -o 'failed="[0-9]*"' | tr -dc 0-9)
echo "$passed passed, $failed failed"
grep -q '<assembly .* failed="0" .* errors="0"' "$resultado"
