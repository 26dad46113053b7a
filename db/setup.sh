#!/usr/bin/env bash
# Starts PostgreSQL (Debian's) on 127.0.0.1:5432 if it is not running, creates the role and the
# database (PERMIT_DB, default permit) and loads db/schema.sql and db/data.sql. Used by .ci/run and
# by the start scripts.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
PGDATA=${PGDATA:-/tmp/permit-pgdata}
DB=${PERMIT_DB:-permit}
if ! pg_isready -q -h 127.0.0.1 -p 5432; then
  if [ ! -s "$PGDATA/PG_VERSION" ]; then
    mkdir -p "$PGDATA"; chown postgres "$PGDATA"
    su postgres -c "$PGBIN/initdb -D $PGDATA -A trust -U postgres" >/dev/null
  fi
  su postgres -c "$PGBIN/pg_ctl -D $PGDATA -l $PGDATA/server.log -o '-c listen_addresses=127.0.0.1 -p 5432 -k /tmp' -w start" >/dev/null
fi
psql() { command psql -h 127.0.0.1 -U postgres -v ON_ERROR_STOP=1 -q "$@"; }
psql -d postgres -tc "SELECT 1 FROM pg_roles WHERE rolname='permit'" | grep -q 1 || psql -d postgres -c "CREATE ROLE permit LOGIN PASSWORD 'permit'"
psql -d postgres -c "DROP DATABASE IF EXISTS $DB WITH (FORCE)" >/dev/null
psql -d postgres -c "CREATE DATABASE $DB OWNER permit"
psql -d "$DB" -U permit -f "$here/schema.sql"
psql -d "$DB" -U permit -f "$here/data.sql"
echo "database $DB ready on 127.0.0.1:5432"
