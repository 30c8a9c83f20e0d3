#!/usr/bin/env bash
# The test command: installs what is missing, starts PostgreSQL, creates ixlelin_test from db/,
# builds and runs the tests (each test loads db/ into ixlelin_test anew).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh ixlelin_test --fresh
export IXLELIN_DB="Host=127.0.0.1;Database=ixlelin_test;Username=ixlelin;Password=ixlelin"
dotnet test UID02804A.slnx
