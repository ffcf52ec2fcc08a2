#!/usr/bin/env bash
# Starts the SQL Server stand-in (stubs/SqlServer) on 127.0.0.1 over a store that gets the schema when it
# is new, then either runs the tests under Xvfb against a new store (./run.sh test) or opens the viewer
# for a student's key and a destination (./run.sh <clave_unica> <destino>).
set -e
cd "$(dirname "$0")"
dotnet build stubs/SqlServer -o out/sqlserver
if [ "$1" = test ]; then PORT=14331 STORE=out/test.db; rm -f $STORE; else PORT=14330 STORE=out/store.db; fi
dotnet out/sqlserver/SqlServer.dll $PORT $STORE sql/ConversacionAvisos_Archivos.sql &
trap "kill $!" EXIT
until (echo > /dev/tcp/127.0.0.1/$PORT) 2>/dev/null; do sleep 0.2; done
if [ "$1" = test ]; then xvfb-run -a dotnet test tests; exit; fi
dotnet build src -o out/app
mkdir -p "out/C:\\Users\\$(whoami)\\Documents"
cd out && mono app/ConversacionAvisos_VerArchivos.exe "Data Source=127.0.0.1,$PORT;User ID=sa;Password=x" "$1" "$2"
