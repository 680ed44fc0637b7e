# Sourced by test.sh and start.sh: starts and stops the stand-ins a run needs, in run/<mode>.
# start_services MODE: an X display (Xvfb when $DISPLAY is empty), the SQL Server stand-in on
# 127.0.0.1:$SQLSTUB_PORT (administrator sa / $SQLSTUB_PASSWORD), Python's SMTP debugging server on
# 127.0.0.1:25 (messages in smtp.log) and the Neevia install step.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
export SQLSTUB_PORT=${SQLSTUB_PORT:-14330} SQLSTUB_PASSWORD=${SQLSTUB_PASSWORD:-Admin123}
export SITE_DB="Data Source=127.0.0.1,$SQLSTUB_PORT;Initial Catalog=SkylineConverter;User ID=sa;Password=$SQLSTUB_PASSWORD"

start_services() {
    RUN="$ROOT/run/$1"
    mkdir -p "$RUN"
    bash "$ROOT/stubs/Neevia/install.sh" "$RUN" || return 1
    if [ -z "${DISPLAY:-}" ]; then
        Xvfb :77 -screen 0 1280x1024x24 >"$RUN/xvfb.log" 2>&1 & PIDS="$!"
        export DISPLAY=:77
    fi
    mono "$ROOT/stubs/SqlServer/bin/Debug/net48/SqlServer.exe" --port "$SQLSTUB_PORT" --data "$RUN/sql" \
        --login sa --password "$SQLSTUB_PASSWORD" >"$RUN/sql.log" 2>&1 & PIDS="${PIDS:-} $!"
    python3 -u -m smtpd -n -c DebuggingServer 127.0.0.1:25 >"$RUN/smtp.log" 2>&1 & PIDS="$PIDS $!"
    for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$SQLSTUB_PORT) 2>/dev/null && return 0; sleep 0.2; done
    echo "The SQL Server stand-in did not start: see $RUN/sql.log"; return 1
}

stop_services() {
    kill $PIDS 2>/dev/null
    wait $PIDS 2>/dev/null
    return 0
}
