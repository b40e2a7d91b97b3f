#!/bin/sh
# Builds the program if needed and starts it under Mono, with the stand-in server for the
# program's fixed web addresses and mail (under Xvfb where there is no display).
cd "$(dirname "$0")"
dotnet build ELLADOR.KeepMoney/KeepMoney.csproj -nodeReuse:false -v q -nologo || exit 1
python3 stubs/server/server.py 8089 2525 &
SERVER=$!
trap 'kill $SERVER' EXIT INT TERM
export http_proxy=http://127.0.0.1:8089 MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then X="xvfb-run -a"; else X=""; fi
$X mono ELLADOR.KeepMoney/bin/Debug/net48/KeepMoney.exe "$@"
