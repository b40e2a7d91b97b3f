#!/bin/sh
# Builds every project and runs the tests under Mono (through xvfb-run where there is no display).
set -e
cd "$(dirname "$0")"
for p in 001_ELLADORKeepMoneyLibrary/ELLADOR.KeepMoneyLibrary.csproj ELLADOR/ELLADOR.csproj stubs/*/*.csproj \
         examples/LibraryExample/LibraryExample.csproj tests/KeepMoney.Tests/KeepMoney.Tests.csproj; do
  dotnet build "$p" -nodeReuse:false -v q -nologo
done
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
if [ -z "$DISPLAY" ]; then X="xvfb-run -a"; else X=""; fi
timeout 1200 $X mono "$RUNNER" tests/KeepMoney.Tests/bin/Debug/net48/KeepMoney.Tests.dll -parallel none -noshadow
