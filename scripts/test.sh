#!/usr/bin/env bash
# Builds the solution and runs all tests, starting PostgreSQL first.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/postgres.sh
dotnet test ZenvaVan.slnx
