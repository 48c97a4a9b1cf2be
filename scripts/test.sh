#!/bin/bash
# Recreates both databases, builds the solution, starts the web site and runs every test; stops
# the web site, and MariaDB if it was down before, when done.
set -e
cd "$(dirname "$0")/.."
STOP="bash scripts/start-web.sh stop"
mysqladmin ping --silent > /dev/null 2>&1 || STOP="$STOP; mysqladmin shutdown"
trap "$STOP" EXIT
bash scripts/database.sh --recreate
bash scripts/start-web.sh
dotnet test MINOLIA.PrideRa.sln --no-build
