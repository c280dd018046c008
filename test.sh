#!/usr/bin/env bash
# Builds the whole solution, then runs every test assembly (tests/*/bin/Debug/net48/*.Tests.dll) with the
# xunit 2.9.3 console runner under Mono and Xvfb. Ends with one line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
dotnet build FrontEnd.sln -nologo -v q -clp:ErrorsOnly || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
dlls=$(ls tests/*/bin/Debug/net48/*.Tests.dll)
# A run that hangs or that Mono ends with a native crash (each seen about once in 15 runs: a WinForms test under
# Mono) is stopped after 10 minutes or ends at once, and is run once more.
for try in 1 2; do
    rm -f test-results.xml
    MONO_IOMAP=all timeout -k 10 600 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" $dlls -parallel none -noshadow -verbose -xml test-results.xml
    status=$?
    [ $status -eq 124 ] || [ $status -eq 137 ] || [ $status -eq 134 ] || [ $status -eq 139 ] || break
    echo "the test run hung or crashed (exit $status, try $try)"
done
python3 - <<'PY'
import xml.etree.ElementTree as ET
try:
    a = ET.parse('test-results.xml').getroot().findall('assembly')
except Exception:
    a = []
passed = sum(int(x.get('passed', 0)) for x in a)
failed = sum(int(x.get('failed', 0)) + int(x.get('errors', 0)) for x in a)
print(f'{passed} passed, {failed} failed')
PY
exit $status
