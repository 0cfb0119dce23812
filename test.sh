#!/bin/bash
# The one command: installs and starts what is missing, builds every program and runs the tests.
set -e
cd "$(dirname "$0")"
./setup.sh
dotnet build Enterprise.sln
export MONO_IOMAP=all
if [ -z "$DISPLAY" ]; then
    xvfb-run -a dotnet test tests/Tests.csproj --no-build "$@"
else
    dotnet test tests/Tests.csproj --no-build "$@"
fi
