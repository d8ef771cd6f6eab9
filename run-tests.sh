#!/bin/bash
# Builds the solution and runs the tests under Mono and Xvfb; installs what is missing first.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb
fi
export MONO_IOMAP=all
dotnet build OutlookMM.sln
xvfb-run -a dotnet test OutlookMM.sln --no-build
