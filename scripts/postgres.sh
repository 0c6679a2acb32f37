#!/usr/bin/env bash
# Makes sure PostgreSQL from Debian's packages runs on 127.0.0.1 and has the project's role
# (ZENVAVAN_DB_USER / ZENVAVAN_DB_PASSWORD, allowed to create databases). Installs it when missing.
set -euo pipefail
DB_USER=${ZENVAVAN_DB_USER:-zenvavan}
DB_PASSWORD=${ZENVAVAN_DB_PASSWORD:-zenvavan}

if ! command -v pg_lsclusters >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
if [ -z "$(pg_lsclusters -h)" ]; then
    pg_createcluster "$(ls /usr/lib/postgresql | sort -n | tail -1)" main >/dev/null
fi
read -r VERSION CLUSTER PORT STATUS _ <<<"$(pg_lsclusters -h | head -1)"
if [ "$STATUS" != "online" ]; then
    pg_ctlcluster "$VERSION" "$CLUSTER" start -- -o "-c listen_addresses=127.0.0.1"
fi
for _ in $(seq 1 30); do
    runuser -u postgres -- pg_isready -q -h 127.0.0.1 -p "$PORT" && break
    sleep 1
done
runuser -u postgres -- psql -q -p "$PORT" -v ON_ERROR_STOP=1 -v user="$DB_USER" -v password="$DB_PASSWORD" <<'SQL'
SELECT NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = :'user') AS missing \gset
\if :missing
CREATE ROLE :"user" LOGIN CREATEDB PASSWORD :'password';
\endif
SQL
