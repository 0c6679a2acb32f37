#!/usr/bin/env bash
# Starts PostgreSQL, the back-end stand-in stubs/Api (http://127.0.0.1:5100) and the dashboard host
# example/ (http://127.0.0.1:5000) together, and prints the address to open. The admin's sign-in
# comes from ADMIN_EMAIL and ADMIN_PASSWORD, which must be set; Ctrl+C stops both.
set -euo pipefail
cd "$(dirname "$0")/.."
: "${ADMIN_EMAIL:?set ADMIN_EMAIL to the e-mail address of the first admin}"
: "${ADMIN_PASSWORD:?set ADMIN_PASSWORD (with a digit, an upper- and a lower-case letter and a symbol)}"
bash scripts/postgres.sh

# DatabaseContext's own settings; stubs/Api creates the database and its schema when missing.
export SPECIFIED_CONN_STRING=no
export DevDatabase="Host=127.0.0.1;Port=5432;Database=${ZENVAVAN_DB:-zenvavan_dev};Username=${ZENVAVAN_DB_USER:-zenvavan};Password=${ZENVAVAN_DB_PASSWORD:-zenvavan}"
export PARK_MAP_FILE="${PARK_MAP_FILE:-$PWD/example/park.geojson}"
export api_url="http://127.0.0.1:5100/"

dotnet build -v q -nologo stubs/Api/Api.csproj
dotnet build -v q -nologo example/Example.csproj
trap 'kill $(jobs -p) 2>/dev/null' EXIT
(cd stubs/Api && exec dotnet bin/Debug/net10.0/Api.dll --urls http://127.0.0.1:5100) &
(cd example && exec dotnet bin/Debug/net10.0/Example.dll --urls http://127.0.0.1:5000) &
until curl -sf -o /dev/null http://127.0.0.1:5000/authentication/login && curl -s -o /dev/null http://127.0.0.1:5100/; do
    [ "$(jobs -rp | wc -l)" -eq 2 ] || exit 1
    sleep 1
done
echo "Open http://127.0.0.1:5000/authentication/login and sign in as $ADMIN_EMAIL"
wait
