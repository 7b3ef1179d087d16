#!/usr/bin/env bash
# Stops what scripts/start.sh started. CRM_DATA: data directory (default .data).
top=$(cd "$(dirname "$0")/.." && pwd)
cd "$top"
data=${CRM_DATA:-$top/.data}
[ -f "$top/.data/nginx.pid" ] && nginx -p "$top/" -c scripts/nginx.conf -s stop 2>/dev/null
for i in $(seq 1 30); do [ -f "$top/.data/nginx.pid" ] || break; sleep 0.2; done
for p in fastcgi sqlserver; do
  [ -f "$data/$p.pid" ] && kill "$(cat "$data/$p.pid")" 2>/dev/null && rm -f "$data/$p.pid"
done
pkill -f "fastcgi-mono-server4.exe /applications=/:$top/" 2>/dev/null
[ -f "$data/mysql/mysqld.pid" ] && kill "$(cat "$data/mysql/mysqld.pid")" 2>/dev/null
for i in $(seq 1 30); do [ -f "$data/mysql/mysqld.pid" ] || break; sleep 0.5; done
true
