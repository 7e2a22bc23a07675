#!/usr/bin/env bash
# Builds and starts FLA Calculator under Mono, with the vendor-site stand-in as its web proxy.
set -euo pipefail
cd "$(dirname "$0")"
port="${VENDOR_PORT:-8080}"
dotnet build src/FLACalculator.csproj -c Release
python3 stubs/vendor-site/server.py "$port" &
trap 'kill $!' EXIT
http_proxy="http://127.0.0.1:$port" mono src/bin/Release/net48/FLACalculator.exe
