#!/bin/bash
# Builds the solution, starts the CYSAVAN service stand-in and runs the tests under Mono and
# Xvfb; installs what is missing first.
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb
fi
export MONO_IOMAP=all
# The add-in keeps its user data under ApplicationData ($XDG_CONFIG_HOME on Mono): a fresh folder per run.
export XDG_CONFIG_HOME=$(mktemp -d)
dotnet build OutlookMM.slnx

service=stubs/CysavanService
rm -f $service/App_Data/data.xml $service/App_Data/sent.log
mono $service/bin/CysavanService.exe 8089 &
pid=$!
trap 'kill $pid' EXIT
for i in $(seq 60); do
    (exec 3<>/dev/tcp/127.0.0.1/8089) 2>/dev/null && break
    sleep 1
done
xvfb-run -a dotnet test OutlookMM.slnx --no-build
