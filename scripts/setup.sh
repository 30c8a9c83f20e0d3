#!/usr/bin/env bash
# Installs what the project needs on a clean Debian machine (mono-complete, postgresql and the
# packages named as arguments after the database), starts PostgreSQL and gives the role ixlelin
# the database named first, loaded from db/ when it does not exist yet ("--fresh": anew).
set -euo pipefail
cd "$(dirname "$0")/.."
db=$1; shift
fresh=no
if [ "${1:-}" = "--fresh" ]; then fresh=yes; shift; fi

need=""
for pkg in mono-complete postgresql "$@"; do
    dpkg -s "$pkg" >/dev/null 2>&1 || need="$need $pkg"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi

service postgresql start >/dev/null
pg() { runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 "$@"; }
pg -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'ixlelin'" | grep -q 1 \
    || pg -c "CREATE ROLE ixlelin LOGIN PASSWORD 'ixlelin'"
if [ $fresh = yes ]; then pg -c "DROP DATABASE IF EXISTS $db"; fi
if ! pg -tAc "SELECT 1 FROM pg_database WHERE datname = '$db'" | grep -q 1; then
    pg -c "CREATE DATABASE $db OWNER ixlelin"
    PGPASSWORD=ixlelin psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U ixlelin -d "$db" -f db/schema.sql -f db/seed.sql -f db/live.sql
fi
