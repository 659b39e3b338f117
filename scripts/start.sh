#!/usr/bin/env bash
# Starts Ralvorix: fastcgi-mono-server4 behind nginx on 127.0.0.1:PORT, waits until the site
# answers and prints the address. Settings: conf/ralvorix.conf (PORT, WEBROOT, UPDATE_SERVER),
# overridden by RALVORIX_PORT, RALVORIX_WEBROOT, RALVORIX_UPDATE_SERVER; the run folder (generated
# config, pid files, logs) is build/run or RALVORIX_RUN. Builds the web projects first when the
# web root lacks its assemblies; otherwise it serves the last build (run `dotnet build` or
# scripts/test.sh to rebuild). The application creates its database in App_Data when missing.
# Running it again while the site runs only prints the address. scripts/stop.sh stops it.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
. "$ROOT/conf/ralvorix.conf"
PORT=${RALVORIX_PORT:-$PORT}
WEBROOT=${RALVORIX_WEBROOT:-$WEBROOT}
UPDATE_SERVER=${RALVORIX_UPDATE_SERVER:-$UPDATE_SERVER}
RUN=${RALVORIX_RUN:-build/run}
case $WEBROOT in /*) ;; *) WEBROOT=$ROOT/$WEBROOT ;; esac
case $RUN in /*) ;; *) RUN=$ROOT/$RUN ;; esac
WEBROOT=${WEBROOT%/}
FCGI_PORT=$((PORT + 1000))
URL="http://127.0.0.1:$PORT/"

alive() { # alive PIDFILE NAME: the pid in PIDFILE is a running NAME process
    [ -f "$1" ] && grep -qa "$2" "/proc/$(cat "$1")/cmdline" 2>/dev/null
}

if alive "$RUN/nginx.pid" nginx && alive "$RUN/fastcgi.pid" fastcgi-mono-server; then
    echo "Ralvorix is already running at $URL"
    exit 0
fi
"$ROOT/scripts/stop.sh" >/dev/null 2>&1 || true

if [ ! -f "$WEBROOT/bin/Ralvorix.Web.dll" ] || [ ! -f "$WEBROOT/bin/Ralvorix.Web.Events.dll" ]; then
    # The events page's assembly; building it builds Ralvorix.Web, which it references.
    dotnet build "$ROOT/web/Events/Ralvorix.Web.Events.csproj" -nologo -v q "-p:WebRootDir=$WEBROOT/"
fi
mkdir -p "$RUN/tmp" "$WEBROOT/App_Data"
chmod u+rwx "$WEBROOT/App_Data"

if [ -n "$UPDATE_SERVER" ]; then
    sed -i "s|key=\"UpdateServer\" value=\"[^\"]*\"|key=\"UpdateServer\" value=\"$UPDATE_SERVER\"|" "$WEBROOT/Web.config"
fi

NGINX_USER=""
[ "$(id -u)" = 0 ] && NGINX_USER="user root;"
sed -e "s|@USER@|$NGINX_USER|" -e "s|@RUN@|$RUN|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" \
    -e "s|@WEBROOT@|$WEBROOT|g" -e "s|@USERS@|$ROOT/stubs/users|g" \
    "$ROOT/conf/nginx.conf.in" > "$RUN/nginx.conf"
sed -e "s|@WEBROOT@|$WEBROOT|g" "$ROOT/conf/ralvorix.webapp.in" > "$RUN/ralvorix.webapp"

fastcgi-mono-server4 --appconfigfile="$RUN/ralvorix.webapp" --socket="tcp:127.0.0.1:$FCGI_PORT" \
    --logfile="$RUN/fastcgi.log" --loglevels=Standard </dev/null >"$RUN/fastcgi.out" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -p "$RUN" -c "$RUN/nginx.conf" -e "$RUN/error.log"

# Wait until Mono answers (nginx says 502 until then); the first request starts the application.
for _ in $(seq 1 180); do
    code=$(curl -s -o /dev/null -w '%{http_code}' -u 'RALVORIX\admin:admin' "$URL" || true)
    case $code in
        000|502|504) sleep 1 ;;
        *) echo "Ralvorix is running at $URL (sign in as RALVORIX\\admin / admin)"; exit 0 ;;
    esac
done
echo "Ralvorix did not answer at $URL; logs in $RUN" >&2
tail -n 20 "$RUN/fastcgi.out" "$RUN/error.log" >&2 || true
"$ROOT/scripts/stop.sh" >&2 || true
exit 1
