#!/usr/bin/env bash
# Starts one program or example of the product: ./start.sh multitest|sqlbackup|melvevex|networktool|updater
# Builds the solution if needed, then runs scripts/NAME.sh, which starts the stand-ins it needs on 127.0.0.1
# and stops them when the program ends.
set -euo pipefail
cd "$(dirname "$0")"
name="${1:-}"
if [ ! -f "scripts/$name.sh" ]; then
    echo "usage: ./start.sh multitest|sqlbackup|melvevex|networktool|updater" >&2
    exit 2
fi
dotnet build FrontEnd.sln -nologo -v q -clp:ErrorsOnly >&2
shift
exec bash "scripts/$name.sh" "$@"
