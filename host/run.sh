#!/usr/bin/env bash
# Starts the stand-in server and the program together on loopback; the game's named hosts reach the server through
# UNITY_HOSTS. Arguments go to the host (a frame limit). Settings already in the environment are kept.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build host/Host.csproj -nologo -v q
dotnet build stubs/Server/Server.csproj -nologo -v q
log=$(mktemp)
dotnet stubs/Server/bin/Debug/net10.0/Server.dll 0 0 > "$log" &
server=$!
trap 'kill $server 2>/dev/null; rm -f "$log"' EXIT
until grep -q '^http ' "$log"; do
    kill -0 $server
    sleep 0.1
done
http=$(sed -n 's/^http [0-9.]*:\([0-9]*\),.*/\1/p' "$log")
to="=127.0.0.1:$http"
export UNITY_HOSTS="${UNITY_HOSTS:-fish.gamesite.example$to,m.gamesite.example$to,api.weixin.qq.com$to,graph.qq.com$to}"
dotnet host/bin/Debug/net10.0/Host.dll "$@"
