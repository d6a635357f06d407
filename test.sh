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
FONTCONFIG_FILE="$PWD/../../../fonts.conf" TZ=Asia/Shanghai MONO_IOMAP=all xvfb-run -a -s "-screen 0 1400x900x24" \
    sh -c 'metacity >/dev/null 2>&1 & sleep 1; mono xunit.console.exe IELTS.Tests.dll -parallel none -noshadow' 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
set -e
# The plain closing line: N passed, N failed.
awk '/Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+/ { gsub(",", ""); t=$3; e=$5; f=$7; s=$9; printf "%d passed, %d failed\n", t-e-f-s, e+f }' "$out"
rm -f "$out"
exit $rc
