#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests under mono in xvfb-run.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build stubs/SqlServer/SqlServer.csproj -nologo -v q
dotnet build tests/Tests.csproj -nologo -v q
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
set +e
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow -parallel none | tee tests/bin/sonuc.txt
status=${PIPESTATUS[0]}
set -e
awk '/Total: /{for(i=1;i<=NF;i++){v=$(i+1);sub(",","",v);if($i=="Total:")t=v;if($i=="Failed:")f=v;if($i=="Errors:")e=v}} END{print "tests: " t-f-e " passed, " f+e " failed"}' tests/bin/sonuc.txt
exit $status
