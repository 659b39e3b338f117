#!/usr/bin/env bash
# Stops the nginx and fastcgi-mono-server4 that scripts/start.sh started (run folder build/run,
# or RALVORIX_RUN). Does nothing when they are not running.
set -uo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
RUN=${RALVORIX_RUN:-build/run}
case $RUN in /*) ;; *) RUN=$ROOT/$RUN ;; esac

stop() { # stop PIDFILE NAME: ends the NAME process whose pid is in PIDFILE
    local pidfile=$1 name=$2 pid
    [ -f "$pidfile" ] || return 0
    pid=$(cat "$pidfile")
    if grep -qa "$name" "/proc/$pid/cmdline" 2>/dev/null; then
        kill "$pid" 2>/dev/null
        for _ in $(seq 1 50); do
            [ -d "/proc/$pid" ] || break
            sleep 0.2
        done
        [ -d "/proc/$pid" ] && kill -9 "$pid" 2>/dev/null
        echo "stopped $name ($pid)"
    fi
    rm -f "$pidfile"
}

stop "$RUN/nginx.pid" nginx
stop "$RUN/fastcgi.pid" fastcgi-mono-server
exit 0
