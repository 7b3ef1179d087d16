#!/usr/bin/env bash
# Creates database NAME from database/*.sql (in name order) only when it does not exist yet.
# Connection: MYSQL_HOST (127.0.0.1), MYSQL_PORT (3306), MYSQL_USER (root), MYSQL_PWD (empty),
# or MYSQL_SOCKET when set.
set -euo pipefail

name=${1:?usage: create.sh NAME}
dir=$(cd "$(dirname "$0")" && pwd)

export MYSQL_PWD=${MYSQL_PWD:-}
conn=(-u"${MYSQL_USER:-root}")
if [ -n "${MYSQL_SOCKET:-}" ]; then
  conn+=(--socket="$MYSQL_SOCKET")
else
  conn+=(-h"${MYSQL_HOST:-127.0.0.1}" -P"${MYSQL_PORT:-3306}" --protocol=TCP)
fi
db() { mariadb "${conn[@]}" --default-character-set=utf8mb4 "$@"; }

exists=$(db -N -B -e "SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = '${name//\'/\'\'}'")
if [ "$exists" != "0" ]; then
  echo "database $name exists; nothing done"
  exit 0
fi

db -e "CREATE DATABASE \`$name\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci"
for f in "$dir"/*.sql; do
  echo "loading $(basename "$f")"
  if ! db "$name" < "$f"; then
    echo "error in $(basename "$f"); dropping $name" >&2
    db -e "DROP DATABASE \`$name\`"
    exit 1
  fi
done
echo "database $name created"
