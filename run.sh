#!/usr/bin/env bash
# Builds the site and its stand-ins and serves the site on http://127.0.0.1:8080/.
#   bash run.sh start   serves until stopped (Ctrl+C)
#   bash run.sh test    serves on a fresh database in the background, runs the tests, then stops what it started
set -euo pipefail
cd "$(dirname "$0")"
mode=${1:-start}
web=$PWD/src/CommonXIAdmission state=$PWD/run
if ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v mcs >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete mono-fastcgi-server4 nginx-light
fi
dotnet build "$web/CommonXIAdmission.csproj" -nologo -v q
dotnet build stubs/Stubs.csproj -nologo -v q
mkdir -p "$web/Doc" "$web/Application/Doc" "$state"
[ "$mode" = test ] && rm -f "$web/App_Data/XIAdmission.db"
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true; wait' EXIT
dotnet stubs/bin/Debug/net10.0/Stubs.dll "$web/App_Data/XIAdmission.sql" "$web/App_Data/XIAdmission.db" > "$state/stubs.log" 2>&1 & pids+=($!)
fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:9000 > "$state/fastcgi.log" 2>&1 & pids+=($!)
sed -e "s#@STATE@#$state#g" -e "s#@WEB@#$web#g" host/nginx.conf > "$state/nginx.conf"
nginx -c "$state/nginx.conf" -g 'daemon off;' & pids+=($!)
for _ in $(seq 120); do
  curl -sf -o /dev/null http://127.0.0.1:8080/Login.aspx && break
  sleep 2
done
if [ "$mode" = test ]; then
  dotnet test tests/CommonXIAdmission.Tests -nologo
else
  echo "Serving http://127.0.0.1:8080/ (Ctrl+C stops)"
  wait
fi
