#!/usr/bin/env bash
# Installs the Debian packages the build, the program and the tests need; safe to run again.
set -euo pipefail
pkgs="mono-devel libgdiplus xvfb xauth libsqlite3-0 fonts-wqy-microhei fonts-arphic-uming metacity gcc imagemagick xdotool"
missing=""
for p in $pkgs; do
    dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    sudo=""; [ "$(id -u)" -ne 0 ] && sudo="sudo"
    $sudo apt-get update -qq
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq $missing
fi
