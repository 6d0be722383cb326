#!/usr/bin/env bash
# Builds and starts the site (run.sh), then builds the tests and runs them under Mono against it.
set -euo pipefail
cd "$(dirname "$0")"
./run.sh
dotnet build tests -nologo -v q
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/MemberSetFrontFeature.Tests.dll
