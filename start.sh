#!/usr/bin/env bash
# Starts the program, after starting the SQL Server stand-in on 127.0.0.1:1433 if it isn't
# running; its database, data/SekreterTakip.db, is made from src/Veritabani.sql on first use.
set -eu
cd "$(dirname "$0")"
dotnet build src/SekreterTakipProgrami.csproj -nologo -v q
dotnet build stubs/SqlServer/SqlServer.csproj -nologo -v q
mkdir -p data
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
    nohup dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 1433 data/SekreterTakip.db src/Veritabani.sql > data/sqlserver.log 2>&1 &
    until grep -q listening data/sqlserver.log; do sleep 0.2; done
fi
exec mono src/bin/Debug/net48/SekreterTakipProgrami.exe
