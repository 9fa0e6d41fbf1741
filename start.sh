#!/usr/bin/env bash
# Builds the site and the MongoDB stand-in, then serves the site at http://127.0.0.1:8080/ until
# stopped; stopping ends every process that it started.
set -e
cd "$(dirname "$0")"
dotnet build src -v q -nologo
dotnet build stubs/MongoStub -v q -nologo
trap 'kill $(jobs -p) 2>/dev/null' EXIT
dotnet stubs/MongoStub/bin/Debug/net10.0/MongoStub.dll SpaceLaunches LaunchSchedules src/App_Data/LaunchSchedules.json &
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/" -c nginx.conf &
wait -n
