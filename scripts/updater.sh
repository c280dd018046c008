#!/usr/bin/env bash
# ./start.sh updater (after the build): starts the stand-in update server stubs/UpdateServer on 127.0.0.1:18080
# (the port in examples/UpdaterHost/UpdaterSettings.config), then runs the host of the updater plug-in three
# times in its output folder: version 1.0.0 finds 1.0.1, starts updater.exe (stubs/updater) and exits; the start
# after the update records 1.0.1 (UpdateVersion); the next start finds no newer version. Stops the server.
set -euo pipefail
cd "$(dirname "$0")/.."
PORT=18080
UPLOADS=$(mktemp -d)
mono stubs/UpdateServer/bin/Debug/net48/UpdateServer.exe $PORT "$UPLOADS" &
SERVER=$!
trap 'kill $SERVER 2>/dev/null; rm -rf "$UPLOADS"' EXIT
until (echo >/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; do kill -0 $SERVER; sleep 0.2; done
cd examples/UpdaterHost/bin/Debug/net48
cp ../../../UpdaterSettings.config .
export MONO_IOMAP=all
# the pipe ends when updater.exe, which inherits the output, has ended too
for run in "" updated ""; do
  echo "--- mono UpdaterHost.exe $run"
  mono UpdaterHost.exe $run | cat
done
