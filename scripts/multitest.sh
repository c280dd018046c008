#!/usr/bin/env bash
# ./start.sh multitest (after the build): runs Multitest from its output folder, where its Plugins/ folder holds the
# test plug-ins. The instruments are the VISA stand-in's simulated ones (stubs/CommonVISA, listed in
# instruments.conf beside CommonVISA.dll); they live in the program's process, so nothing else is started.
set -euo pipefail
cd "$(dirname "$0")/../005_Multitest/bin/Debug/net48"
MONO_IOMAP=all exec mono Multitest.exe "$@"
