#!/usr/bin/env bash
# Builds the launcher and runs its tests: installs Mono and Xvfb where missing, starts Xvfb when no
# DISPLAY is set, and runs the xunit tests under Mono with MONO_IOMAP=all.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v Xvfb >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb
fi
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    trap 'kill $!' EXIT
    export DISPLAY=:99
    sleep 2
fi
export MONO_IOMAP=all
dotnet test tests/ModLauncher.Tests/ModLauncher.Tests.csproj
