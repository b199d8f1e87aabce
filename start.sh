#!/usr/bin/env bash
# Starts the launcher: builds it, lays out a game folder in ./game from the stand-in game
# (stubs/game) and the launcher's own mods files, and runs it there under Mono on the current
# DISPLAY. The exe and DLLs are copied anew each time; the rest only where missing, so an applied
# mod stays applied between runs. Arguments are handed on (./start.sh /createxml).
set -e
cd "$(dirname "$0")"
dotnet build src/ModLauncher.csproj -c Release -o build
mkdir -p game/mods/origin
cp -rn stubs/game/. game/
cp -n src/mods/* game/mods/
cp build/*.exe build/*.dll game/
cd game
MONO_IOMAP=all exec mono ModLauncher.exe "$@"
