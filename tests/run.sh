#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/NavisionIDE.Tests -c Debug -v q -nologo
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
# A fresh home keeps the tests' saved settings and crash logs apart from the user's.
HOME="$(mktemp -d)" xvfb-run -a mono "$runner" tests/NavisionIDE.Tests/bin/Debug/net48/NavisionIDE.Tests.dll -parallel none "$@"
