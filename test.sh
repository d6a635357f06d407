#!/usr/bin/env bash
# Installs what is missing, builds the solution and runs the tests under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
./install.sh
dotnet build IELTS.slnx -nologo -v q
cd tests/IELTS.Tests/bin
out=$(mktemp)
set +e
# A window manager keeps the window states (maximize) as on a desktop.
FONTCONFIG_FILE="$PWD/../../../fonts.conf" TZ=Asia/Shanghai MONO_IOMAP=all timeout 1800 xvfb-run -a -s "-screen 0 1400x900x24" \
    sh -c 'metacity >/dev/null 2>&1 & sleep 1; mono xunit.console.exe IELTS.Tests.dll -parallel none -noshadow' 2>&1 | tee "$out"
set -e
# The plain closing line: N passed, N failed. The run passes when its summary counts no failure
# (Mono may linger after the summary; the timeout above ends it).
line=$(awk '/Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+/ { gsub(",", ""); t=$3; e=$5; f=$7; s=$9; printf "%d passed, %d failed\n", t-e-f-s, e+f }' "$out")
rm -f "$out"
echo "${line:-0 passed, 1 failed}"
case "$line" in *" 0 failed") exit 0;; *) exit 1;; esac
