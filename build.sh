#!/bin/sh
# Builds every project and runs the tests under Mono (through xvfb-run where there is no display).
set -e
cd "$(dirname "$0")"
dotnet build KeepMoney.sln -nodeReuse:false -v q -nologo
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
if [ -z "$DISPLAY" ]; then X="xvfb-run -a"; else X=""; fi
MONO_IOMAP=all timeout 1200 $X mono "$RUNNER" tests/KeepMoney.Tests/bin/Debug/net48/KeepMoney.Tests.dll -parallel none -noshadow
