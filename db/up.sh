#!/bin/bash
# Brings up the PostgreSQL 15 stand-in for the SQL Server databases (run as root; rerunnable).
# Starts the cluster on 127.0.0.1:$PGPORT, creates role traveller and the databases elrilin,
# propsys and assetsys, and reloads their schemas (data is dropped on every run).
set -euo pipefail
PGPORT="${PGPORT:-5432}"
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
export PGPORT

if ! pg_lsclusters -h | grep -q '^15 \+main '; then
    pg_createcluster 15 main -p "$PGPORT" >/dev/null
fi
CONF=/etc/postgresql/15/main/conf.d/traveller.conf
if [ "$(pg_conftool -s 15 main show port)" != "$PGPORT" ] || ! grep -qs "^listen_addresses = '127.0.0.1'$" "$CONF"; then
    pg_conftool 15 main set port "$PGPORT"
    echo "listen_addresses = '127.0.0.1'" > "$CONF"
    pg_lsclusters -h | grep -q '^15 \+main .* online' && pg_ctlcluster 15 main restart
fi
pg_lsclusters -h | grep -q '^15 \+main .* online' || pg_ctlcluster 15 main start

admin() { runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 -p "$PGPORT" "$@"; }
[ "$(admin -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'traveller'")" = 1 ] ||
    admin -c "CREATE ROLE traveller LOGIN PASSWORD 'traveller'"
for db in elrilin propsys assetsys; do
    [ "$(admin -tAc "SELECT 1 FROM pg_database WHERE datname = '$db'")" = 1 ] ||
        admin -c "CREATE DATABASE $db OWNER traveller"
done

load() { # database, then the files to load in order (missing ones are skipped)
    local db="$1"; shift
    local args=(-c "SET client_min_messages = warning" -c "DROP SCHEMA IF EXISTS public CASCADE" -c "CREATE SCHEMA public AUTHORIZATION traveller")
    for f in "$@"; do [ -f "$f" ] && args+=(-f "$f"); done
    args+=(-c "CALL collate_text_columns()")   # text compares without case, as on SQL Server (dialect.sql)
    PGPASSWORD=traveller psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p "$PGPORT" -U traveller -d "$db" "${args[@]}" >/dev/null
}
load elrilin "$ROOT/stubs/SqlServer/dialect.sql" "$ROOT/db/schema.sql"
load propsys "$ROOT/stubs/SqlServer/dialect.sql" "$ROOT/stubs/PropertySystem/schema.sql"
load assetsys "$ROOT/stubs/SqlServer/dialect.sql" "$ROOT/stubs/AssetSystem/schema.sql"

odbcinst -q -d -n "PostgreSQL Unicode" >/dev/null 2>&1 ||
    odbcinst -i -d -f /usr/share/psqlodbc/odbcinst.ini.template >/dev/null
echo "PostgreSQL up on 127.0.0.1:$PGPORT (elrilin, propsys, assetsys; user traveller)"
