#!/bin/bash
# Starts the program: installs what is missing, brings the database up, builds the host and serves the web
# services on 127.0.0.1 (port: first argument, else TRAVELLER_PORT, else 8080). Ctrl-C stops it.
set -euo pipefail
cd "$(dirname "$0")/.."
ROOT="$(pwd)"

missing=()
for p in mono-devel postgresql odbc-postgresql unixodbc python3; do
    dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p")
done
if [ ${#missing[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi

bash db/up.sh
env -u BUILD_SLOT dotnet build -nologo -v q host/Host.csproj
export MONO_IOMAP=all
export TRAVELLER_DRIVES="${TRAVELLER_DRIVES:-$ROOT/settings/drives}"
export TRAVELLER_DATAOBJECTS="${TRAVELLER_DATAOBJECTS:-$ROOT/dataobjects}"
exec mono host/bin/Debug/net48/Host.exe "$@"
