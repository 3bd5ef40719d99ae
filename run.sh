#!/usr/bin/env bash
# The start: builds the game, starts the server stand-in on 127.0.0.1:$PORT (8765 unless set), runs
# the example against it with this terminal's input, and stops the server when the example ends.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8765}
log=$(mktemp)
for project in stubs/server example; do
	dotnet build "$project" -nologo -v q > "$log" 2>&1 || { cat "$log"; exit 1; }
done
rm -f "$log"
out=$(mktemp)
dotnet stubs/server/bin/Debug/net10.0/Server.dll "$PORT" > "$out" &
server=$!
trap 'kill $server 2> /dev/null; rm -f "$out"' EXIT
for i in $(seq 50); do
	grep -q "listening on" "$out" && break
	sleep 0.1
done
dotnet example/bin/Debug/net10.0/Example.dll "http://127.0.0.1:$PORT/"
