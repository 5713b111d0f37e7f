#!/usr/bin/env bash
# Builds both programs and the tests, then runs the tests under Mono inside a virtual X display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build 001_ProjectAuxProcessingImagesGameRe
dotnet build 002_ProjetoAmazonia
dotnet build tests
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
ALSA_CONFIG_PATH="$PWD/stubs/asound.conf" xvfb-run -a mono "$runner" tests/bin/Debug/net48/Testes.dll
