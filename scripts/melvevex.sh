#!/usr/bin/env bash
# ./start.sh melvevex (after the build): starts the SQL Server stand-in stubs/SqlServer on a free 127.0.0.1 port
# with a fresh data folder, names it in Melvevex.ini beside the example, runs the schema (Melvevex.sql), runs the
# Melvevex example, prints what the LED panel stand-in was sent, and stops the server.
set -euo pipefail
cd "$(dirname "$0")/.."
OUT=examples/Melvevex/bin/Debug/net48
PORT=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
DATA=$(mktemp -d)
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe $PORT "$DATA" &
SERVER=$!
trap 'kill $SERVER 2>/dev/null; rm -rf "$DATA"' EXIT
until (echo >/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; do kill -0 $SERVER; sleep 0.2; done
printf '[PDDataBase]\nDataSource=127.0.0.1,%s\nDatabase=Melvevex\nUseWinnt=FALSE\nUserID=sa\nPassWord=melvevex-pd\n[System]\nGlobalCall=Y\n' $PORT > $OUT/Melvevex.ini
export DLLTPZP_LOG="$DATA/led.log"
cd $OUT
MONO_IOMAP=all mono MelvevexExample.exe --schema Melvevex.sql
MONO_IOMAP=all mono MelvevexExample.exe
echo "LED panel stand-in was sent:"
cat "$DLLTPZP_LOG"
