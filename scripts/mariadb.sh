#!/usr/bin/env bash
# Starts MariaDB from a project-local data directory on 127.0.0.1 (port $MYSQL_PORT, default 3306),
# initialising the directory on first use. Usage: scripts/mariadb.sh DATADIR
set -e
dir=${1:?data directory}
port=${MYSQL_PORT:-3306}
mkdir -p "$dir"
dir=$(cd "$dir" && pwd)
if [ ! -d "$dir/mysql" ]; then
  mariadb-install-db --user=root --datadir="$dir" --auth-root-authentication-method=normal >/dev/null
fi
if ! mariadb-admin -h127.0.0.1 -P"$port" -uroot ping >/dev/null 2>&1; then
  mariadbd --user=root --datadir="$dir" --port="$port" --bind-address=127.0.0.1 \
    --socket="$dir/mysqld.sock" --pid-file="$dir/mysqld.pid" --log-error="$dir/error.log" \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --skip-name-resolve &
  for i in $(seq 1 60); do
    mariadb-admin -h127.0.0.1 -P"$port" -uroot ping >/dev/null 2>&1 && break
    sleep 1
  done
fi
mariadb-admin -h127.0.0.1 -P"$port" -uroot ping >/dev/null
