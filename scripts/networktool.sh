#!/usr/bin/env bash
# ./start.sh networktool (after the build): starts the stand-in hospital web server stubs/UpdateServer on
# 127.0.0.1:18080 (the port in examples/NetworkTool/App.config), runs the NetworkTool example, stops the server.
set -euo pipefail
cd "$(dirname "$0")/.."
PORT=18080
UPLOADS=$(mktemp -d)
mono stubs/UpdateServer/bin/Debug/net48/UpdateServer.exe $PORT "$UPLOADS" &
SERVER=$!
trap 'kill $SERVER 2>/dev/null; rm -rf "$UPLOADS"' EXIT
until (echo >/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; do kill -0 $SERVER; sleep 0.2; done
MONO_IOMAP=all mono examples/NetworkTool/bin/Debug/net48/NetworkToolExample.exe
echo "Uploaded files kept by the server: $(ls "$UPLOADS")"
