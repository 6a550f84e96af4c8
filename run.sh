#!/bin/bash
# Builds everything, starts the API stand-in (stubs/ApiServer) on 127.0.0.1 and the program pointed at it
# through the ApiBaseUrl setting, written into the built exe.config (no tracked file changes).
set -e
cd "$(dirname "$0")"
PORT=${PORT:-18080}
dotnet build IPPHONE4WINDOWS.sln
mono stubs/ApiServer/bin/Debug/net48/ApiServer.exe "$PORT" &
API=$!
trap 'kill $API' EXIT
CONFIG=src/bin/Debug/net48/IPPHONE4WINDOWS.exe.config
sed -i "s#<value>[^<]*/scripts/api/</value>#<value>http://127.0.0.1:$PORT/scripts/api/</value>#" "$CONFIG"
sleep 2
MONO_IOMAP=all mono src/bin/Debug/net48/IPPHONE4WINDOWS.exe
