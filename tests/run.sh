#!/usr/bin/env bash
# Builds the solution and runs the tests under Mono on a virtual X display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build FLACalculator.sln -c Release
packages="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')"
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    tests/FLACalculator.Tests/bin/Release/net48/FLACalculator.Tests.dll -parallel none
