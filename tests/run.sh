#!/usr/bin/env bash
# Builds the whole solution and runs every test project. The server tests need moto_server (the S3
# store) and the replacement Gems server (stubs/GemsServer): both are started here on free
# 127.0.0.1 ports (the server's URL handed to the tests as GEMS_SERVER_URL) and stopped on exit.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build All.slnx

logs=$(mktemp -d)
pids=()
stop() {
    for pid in "${pids[@]}"; do kill "$pid" 2>/dev/null || true; done
    wait 2>/dev/null || true
}
trap stop EXIT
trap 'exit 1' INT TERM HUP

free_port() {
    python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])'
}

# wait_for NAME URL PID LOG: until URL answers (any HTTP status); fails if PID ends or 60 s pass.
wait_for() {
    for _ in $(seq 1 120); do
        curl -s -o /dev/null "$2" && return 0
        kill -0 "$3" 2>/dev/null || break
        sleep 0.5
    done
    echo "$1 did not start; its log:" >&2
    cat "$4" >&2
    return 1
}

s3_port=$(free_port)
moto_server -H 127.0.0.1 -p "$s3_port" > "$logs/moto.log" 2>&1 &
pids+=($!)
wait_for moto_server "http://127.0.0.1:$s3_port/" "$!" "$logs/moto.log"

gems_port=$(free_port)
dotnet stubs/GemsServer/bin/Debug/net10.0/GemsServer.dll --urls "http://127.0.0.1:$gems_port" \
    --S3:Endpoint="http://127.0.0.1:$s3_port" > "$logs/gems.log" 2>&1 &
pids+=($!)
wait_for GemsServer "http://127.0.0.1:$gems_port/enterprise/gproduction/select-app-metadatas" "$!" "$logs/gems.log"

export GEMS_SERVER_URL="http://127.0.0.1:$gems_port"
dotnet test All.slnx --no-build
