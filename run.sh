#!/bin/bash
# Builds everything, starts MariaDB with the schema loaded and the web service stand-in on this
# machine, runs the given command (the test program under Xvfb when none is given), then stops them.
set -e
cd "$(dirname "$0")"
dotnet build ClassLibRalteVia.slnx
DB=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$DB"' EXIT
mariadb-install-db --datadir="$DB/data" --auth-root-authentication-method=normal >/dev/null
mariadbd --user=root --datadir="$DB/data" --socket="$DB/sock" --port=3316 --bind-address=127.0.0.1 >"$DB/log" 2>&1 &
mono stubs/WebService_RalteVia/bin/Debug/net48/WebService_RalteVia.exe &
for i in $(seq 60); do
    mariadb --socket="$DB/sock" -e "CREATE DATABASE ralteviapos" 2>/dev/null && break
    sleep 1
done
mariadb --socket="$DB/sock" ralteviapos < src/Schema.sql
for i in $(seq 60); do
    (echo >/dev/tcp/127.0.0.1/8731) 2>/dev/null && break
    sleep 1
done
if [ $# -eq 0 ]; then
    # The dialog's test needs a display: a private Xvfb on the first free one, its errors shown
    Xvfb -displayfd 3 -nolisten tcp 3>"$DB/display" >"$DB/xlog" 2>&1 &
    for i in $(seq 30); do
        [ -s "$DB/display" ] && break
        sleep 1
    done
    [ -s "$DB/display" ] || { cat "$DB/xlog"; exit 1; }
    export DISPLAY=:$(cat "$DB/display")
    set -- timeout 600 mono tests/ClassLibRalteVia.Tests/bin/Debug/net48/ClassLibRalteVia.Tests.exe
fi
"$@"
