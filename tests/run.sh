#!/bin/bash
# Builds src, then runs the program on service files in a fresh temp folder.
cd "$(dirname "$0")/.." && dotnet build src -v q -nologo || exit 1
export TMPDIR=$(mktemp -d)
mkdir $TMPDIR/services; f=$TMPDIR/services/CloudDataRecoveryService
p=0 n=0
t() { dotnet src/bin/Debug/net10.0/ServiceStarter.dll && [ "$(cat $f 2>/dev/null)" = "$1" ] && p=$((p+1)) || { n=$((n+1)); echo "FAIL: $2"; }; }
echo Stopped > $f; t Running "stopped service starts"
rm $f; t "" "missing service exits 0"
echo StartPending > $f; (sleep 3; echo Running > $f.n; mv $f.n $f) & t Running "start pending waits"
echo "$p passed, $n failed"; [ $n = 0 ]
