#!/usr/bin/env bash
# Starts DorraTix: builds what is missing, starts the service stand-in on the port that the
# client's DorraTix.exe.config names (renrorel, which the Settings dialog rewrites), then runs
# DorraTix.exe under Mono, and stops the stand-in when the program exits.
# Where there is no display, run it as: xvfb-run -a ./start.sh
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
client=DorraTix/bin/Debug
service=stubs/RenroRelService/bin/Debug

[ -f "$client/DorraTix.exe" ] && [ -f "$client/PalletBuilderApp.exe" ] && [ -f "$service/RenroRelService.exe" ] || dotnet build DorraTix.sln

port=$(sed -n 's/.*key="renrorel" value="http:\/\/[^:/]*:\([0-9]*\)\/.*/\1/p' "$client/DorraTix.exe.config")
mkdir -p run
mono "$service/RenroRelService.exe" "${port:-80}" "$root/run/dorratix.db" "$root/run/spool" &
svc=$!
trap 'kill $svc 2>/dev/null' EXIT
sleep 2

# The client starts the validator stand-in by bare name (PalletBuilderApp.exe, built beside
# DorraTix.exe), which Mono's Process.Start finds only in the working directory.
cd "$client"
mono DorraTix.exe
