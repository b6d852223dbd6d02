#!/usr/bin/env bash
# Builds the program, the stand-ins in stubs/ and the tests, then runs the tests under Mono in Xvfb
# with HOME set to a fresh folder, so the registry and application data start empty.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/TaskbarDockUI.Settings.Tests.csproj -c Release
packages="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')"
home="$(mktemp -d)"
HOME="$home" xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Release/net48/TaskbarDockUI.Settings.Tests.dll -noshadow
