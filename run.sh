#!/bin/bash
# Builds everything, starts MariaDB with the schema loaded and the web service stand-in on this
# machine, runs the given command (the test program when none is given), then stops both.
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
[ $# -gt 0 ] || set -- timeout 600 xvfb-run -a mono tests/ClassLibRalteVia.Tests/bin/Debug/net48/ClassLibRalteVia.Tests.exe
"$@"
