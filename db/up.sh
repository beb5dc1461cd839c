#!/bin/bash
# Starts MariaDB when it is not running, and loads the schema, procedures and seed data when the
# database dbo is not there yet (or when called with --reset).
set -e
here=$(cd "$(dirname "$0")" && pwd)
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  service mariadb start >/dev/null || (mysqld_safe --user=mysql >/dev/null 2>&1 &)
  for _ in $(seq 1 30); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
if [ "${1:-}" = "--reset" ] || ! mariadb -e "USE dbo" 2>/dev/null; then
  cat "$here/schema.sql" "$here/procedures.sql" "$here/seed.sql" | mariadb --default-character-set=utf8mb4
  mariadb -e "CREATE USER IF NOT EXISTS 'schedule'@'localhost' IDENTIFIED BY 'schedule';
    CREATE USER IF NOT EXISTS 'schedule'@'127.0.0.1' IDENTIFIED BY 'schedule';
    GRANT ALL ON dbo.* TO 'schedule'@'localhost'; GRANT ALL ON dbo.* TO 'schedule'@'127.0.0.1';"
fi
