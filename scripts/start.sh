#!/usr/bin/env bash
# Starts the site on a clean Debian machine: installs what is missing, starts PostgreSQL, creates
# the database ixlelin from db/ when it is not there, builds into web/bin, then runs
# fastcgi-mono-server4 and nginx on 127.0.0.1 and prints the address to open.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh ixlelin nginx-light mono-fastcgi-server4
dotnet build src/UID02804A.csproj -o web/bin -nologo -v quiet
mkdir -p web/tmp

[ -f web/nginx.pid ] && nginx -p "$PWD/web" -c nginx.conf -s stop 2>/dev/null || true
pkill -f "fastcgi-mono-server4.exe" 2>/dev/null || true
sleep 1
nohup fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:9000 > web/fastcgi.log 2>&1 &
nginx -p "$PWD/web" -c nginx.conf

block=$(runuser -u postgres -- psql -d ixlelin -tAc "SELECT LIVE_BLOCK FROM ZZLIVE ORDER BY LIVE_BLOCK LIMIT 1")
echo "Open http://127.0.0.1:8080/UID02804A.aspx?ZZLiveBlock=$block"
