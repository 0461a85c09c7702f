#!/usr/bin/env bash
# Builds the stand-in servers into $1 (default /tmp/stub-servers), starts them (licence 8701, update 8702, OCR 8703)
# and prints their pid once they answer.
set -e
out=${1:-/tmp/stub-servers}
dotnet build "$(dirname "$0")/StubServers.csproj" -nologo -v q -o "$out" -p:BaseIntermediateOutputPath="$out/obj/" >/dev/null
nohup mono "$out/StubServers.exe" all > "$out/servers.log" 2>&1 &
pid=$!
for i in $(seq 50); do curl -s -o /dev/null http://127.0.0.1:8703/ && break; sleep 0.2; done
echo $pid
