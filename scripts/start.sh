#!/usr/bin/env bash
# Starts the program: MariaDB from a project-local data directory (creating and loading the database
# only when it is missing), the SQL Server stand-in and the web server. Prints the login address.
# CRM_DATA: data directory (default .data); CRM_DB: database name (default CRM).
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
cd "$top"
data=${CRM_DATA:-$top/.data}
db=${CRM_DB:-CRM}
mkdir -p "$data" 002_CRM/src/UploadFiles/temp 002_CRM/src/UploadFiles/final/Attachment
up() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
wait_up() { for i in $(seq 1 120); do up "$1" && return 0; sleep 0.5; done; echo "port $1 did not open" >&2; return 1; }

scripts/mariadb.sh "$data/mysql"
bash database/create.sh "$db"

if ! up 1433; then
  stub=stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll
  [ -f "$stub" ] || dotnet build stubs/SqlServer/SqlServer.csproj -v q -nologo
  setsid nohup dotnet "$stub" --port 1433 --mysql "Server=127.0.0.1;Port=${MYSQL_PORT:-3306};User ID=root;Database=$db" > "$data/sqlserver.log" 2>&1 &
  echo $! > "$data/sqlserver.pid"
  wait_up 1433
fi

if ! up 9000; then
  setsid nohup fastcgi-mono-server4 "/applications=/:$top/002_CRM/src" /socket=tcp:127.0.0.1:9000 > "$data/fastcgi.log" 2>&1 &
  echo $! > "$data/fastcgi.pid"
  wait_up 9000
fi

if ! up 8080; then
  mkdir -p "$data/nginx"
  # The workers run as the starting user, who can reach the checkout and .data/ wherever they are.
  nginx -p "$top/" -c scripts/nginx.conf -g "user $(id -un) $(id -gn);"
  wait_up 8080
fi
echo "http://127.0.0.1:8080/Login.aspx"
