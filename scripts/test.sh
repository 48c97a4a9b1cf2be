#!/bin/bash
# Recreates both databases, builds the solution, starts the web site and runs every test (the
# tills' under Mono); stops the web site, and MariaDB if it was down before, when done.
set -e
cd "$(dirname "$0")/.."
STOP="bash scripts/start-web.sh stop"
mysqladmin ping --silent > /dev/null 2>&1 || STOP="$STOP; mysqladmin shutdown"
trap "$STOP" EXIT
bash scripts/start-web.sh --recreate
dotnet test MINOLIA.PrideRa.sln --no-build
# The tills' rules that load without WPF, on .NET Framework under Mono.
NUGET=$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: //')
mono "$NUGET/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/MINOLIA.PrideRa.POS.Tests/bin/Debug/net48/MINOLIA.PrideRa.POS.Tests.dll
