#!/usr/bin/env bash
# Starts the program from run/app with every stand-in it needs (see README), and stops them when it closes.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build MiveDor.sln -nologo -v q || exit 1
source stubs/services.sh
start_services app || exit 1
trap stop_services EXIT
(cd "$RUN" && exec mono "$ROOT/stubs/SkylineSite/bin/Debug/net48/SkylineSite.exe" serve --db "$SITE_DB" \
    --listen 127.0.0.1:8081 --log "$RUN/site.log" >"$RUN/site.out" 2>&1) & PIDS="$PIDS $!"
cd "$RUN" && mono "$ROOT/MiveDor.Converter.App/bin/Debug/net48/MiveDor.Converter.App.exe"
