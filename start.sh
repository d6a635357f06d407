#!/usr/bin/env bash
# Starts the program with its stand-ins (stubs/): builds bin/ when bin/IELTS.exe is missing, runs the
# client API stand-in on 127.0.0.1 and sends the program's HTTP through it (http_proxy), puts
# stubs/explorer.exe on PATH, uses $DISPLAY or else starts an Xvfb, runs `mono bin/IELTS.exe`, and
# stops the stand-ins when the program ends.   Usage: ./start.sh
# Settings (environment):
#   STUB_API_PORT      port of the client API stand-in (default 18080)
#   STUB_API_VERSION   latest version the API offers; newer than the program's, the start offers the
#                      upgrade (default none: no upgrade)
#   STUB_API_DOWNLOAD  file the upgrade names and serves (default bin/stubs/IELTSSetup.exe, the
#                      installer stand-in)
#   STUB_LOG_DIR       where the stand-ins keep what they were sent: api.log, explorer.log, setup.log
#                      (default bin/stubs/log)
#   DISPLAY            X display to use; when unset an Xvfb (1400x900) with a window manager (metacity:
#                      Mono needs one to maximize and minimize) is started and its name printed
set -euo pipefail
cd "$(dirname "$0")"
[ -f bin/IELTS.exe ] || dotnet build IELTS.slnx -nologo -v q
export STUB_API_PORT=${STUB_API_PORT:-18080} STUB_LOG_DIR=${STUB_LOG_DIR:-$PWD/bin/stubs/log}
export STUB_API_DOWNLOAD=${STUB_API_DOWNLOAD:-$PWD/bin/stubs/IELTSSetup.exe}
pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
mono bin/stubs/ApiServer.exe & pids+=($!)
if [ -z "${DISPLAY:-}" ]; then
    n=99; while [ -e /tmp/.X$n-lock ]; do n=$((n+1)); done
    Xvfb :$n -screen 0 1400x900x24 -nolisten tcp & pids+=($!)
    export DISPLAY=:$n; echo "DISPLAY=:$n"
    while [ ! -e /tmp/.X11-unix/X$n ]; do kill -0 $!; sleep 0.1; done
    metacity >/dev/null 2>&1 & pids+=($!)
fi
until (exec 3<>/dev/tcp/127.0.0.1/$STUB_API_PORT) 2>/dev/null; do kill -0 "${pids[0]}"; sleep 0.1; done
export http_proxy=http://127.0.0.1:$STUB_API_PORT HTTP_PROXY=http://127.0.0.1:$STUB_API_PORT no_proxy=localhost,127.0.0.1 NO_PROXY=localhost,127.0.0.1
export PATH="$PWD/stubs:$PATH" MONO_IOMAP=all FONTCONFIG_FILE="$PWD/fonts.conf"
mono bin/IELTS.exe "$@"
