#!/bin/bash
# Recreates both databases, builds the solution and runs every test; stops MariaDB again if it
# was down before.
set -e
cd "$(dirname "$0")/.."
if ! mysqladmin ping --silent > /dev/null 2>&1; then
    trap 'mysqladmin shutdown' EXIT
fi
bash scripts/database.sh
dotnet build MINOLIA.PrideRa.sln
dotnet test MINOLIA.PrideRa.sln --no-build
