#!/usr/bin/env bash
# Installs what is missing, builds the site, starts MariaDB, fastcgi-mono-server4 and nginx on 127.0.0.1
# (stopping those that an earlier run started) and prints the address to open.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
var=$root/var
missing=$(for p in mono-devel mono-fastcgi-server4 nginx-light mariadb-server; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
dotnet build src -nologo -v q

mkdir -p "$var"
for pidfile in "$var"/*.pid; do
    [ -f "$pidfile" ] || continue
    pid=$(cat "$pidfile"); rm -f "$pidfile"
    kill "$pid" 2>/dev/null && while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
done

fresh=
if [ ! -d "$var/mysql" ]; then
    mariadb-install-db --no-defaults --datadir="$var/mysql" --user=root >/dev/null
    fresh=1
fi
setsid mariadbd --no-defaults --datadir="$var/mysql" --socket="$var/mysql.sock" --pid-file="$var/mysql.pid" \
    --log-error="$var/mysql.err" --port=3307 --bind-address=127.0.0.1 --skip-name-resolve --user=root </dev/null 2>>"$var/mysql.err" &
timeout 60 bash -c "until mariadb-admin --socket='$var/mysql.sock' ping >/dev/null 2>&1; do sleep 0.5; done"
if [ -n "$fresh" ]; then
    mariadb --socket="$var/mysql.sock" -e "CREATE DATABASE pos; CREATE USER pos@'127.0.0.1' IDENTIFIED BY 'pos'; GRANT ALL ON pos.* TO pos@'127.0.0.1';"
    mariadb --socket="$var/mysql.sock" pos < schema.sql
fi

setsid fastcgi-mono-server4 /applications=/:"$root"/ /socket=tcp:127.0.0.1:9000 /logfile="$var/fastcgi.log" \
    </dev/null >"$var/fastcgi.out" 2>&1 &
echo $! > "$var/fastcgi.pid"
nginx -p "$root/" -c "$root/nginx.conf"

timeout 180 bash -c "until curl -sf -o /dev/null http://127.0.0.1:8080/Preferences/MemberSetFrontFeature.aspx; do sleep 1; done"
echo "Open http://127.0.0.1:8080/stubs/Login.aspx?StaffID=1"
