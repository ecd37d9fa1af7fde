#!/usr/bin/env bash
# Makes sure a MariaDB server answers on 127.0.0.1:${DB_PORT:-10232} with the program's user,
# and that the base named in $1 (default delta_genesis) exists with db/schema.sql loaded.
# With --fresh the base is dropped and loaded again (the tests' scratch base).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
fresh=0; [ "${1:-}" = "--fresh" ] && { fresh=1; shift; }
base=${1:-delta_genesis}
port=${DB_PORT:-10232}
data=${DB_DATADIR:-/tmp/deltagestion-mariadb}
sock=$data/mysqld.sock
sql() { mariadb -uroot --socket="$sock" "$@"; }
if ! sql -e 'select 1' >/dev/null 2>&1; then
  if [ ! -d "$data/mysql" ]; then
    mkdir -p "$data"
    mariadb-install-db --user=root --datadir="$data" --auth-root-authentication-method=normal >/dev/null
  fi
  nohup mariadbd --user=root --datadir="$data" --port="$port" --bind-address=127.0.0.1 --socket="$sock" \
    --log-error="$data/error.log" >/dev/null 2>&1 &
  for _ in $(seq 1 60); do sql -e 'select 1' >/dev/null 2>&1 && break; sleep 0.5; done
  sql -e 'select 1' >/dev/null
fi
sql -e "CREATE USER IF NOT EXISTS 'delta'@'127.0.0.1' IDENTIFIED BY 'delta';
        CREATE USER IF NOT EXISTS 'delta'@'localhost' IDENTIFIED BY 'delta';
        GRANT ALL ON *.* TO 'delta'@'127.0.0.1'; GRANT ALL ON *.* TO 'delta'@'localhost';"
[ $fresh = 1 ] && sql -e "DROP DATABASE IF EXISTS \`$base\`"
if ! sql -e "use \`$base\`" 2>/dev/null; then
  sql -e "CREATE DATABASE \`$base\` CHARACTER SET utf8mb4"
  for f in "$root"/db/schema.sql "$root"/db/seed.sql; do
    [ -f "$f" ] && sql "$base" < "$f"
  done
fi
exit 0
