#!/bin/bash
# Builds the program, the stand-ins and the tests, starts the ObSp database stand-in and runs the
# tests under Xvfb (each test starts its own shop stand-in). Ends with "N passed, N failed".
set -e
cd "$(dirname "$0")"
bash stubs/obsp/setup.sh >/dev/null
dotnet build tests/Konektor.Tests/Konektor.Tests.csproj -nologo -v q -clp:ErrorsOnly
out=tests/Konektor.Tests/bin/Debug/net48
set +e
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x800x24" mono "$out/runner/xunit.console.exe" "$out/Konektor.Tests.dll" -parallel none -noshadow -xml "$out/results.xml" "$@"
code=$?
set -e
total=$(grep -o 'total="[0-9]*"' "$out/results.xml" | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$out/results.xml" | head -1 | tr -dc 0-9)
echo "$((total - failed)) passed, ${failed} failed"
exit $code
