#!/usr/bin/env bash
# Starts MariaDB with a fresh test database, then builds and runs all tests.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/start-db.sh
dotnet test BackEnd.slnx
