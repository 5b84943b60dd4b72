#!/usr/bin/env bash
# Installs MariaDB from Debian's packages if it is missing, starts it, and creates the test
# database and user named by BACKEND_DB_NAME, BACKEND_DB_USER and BACKEND_DB_PASS.
set -euo pipefail
DB_NAME="${BACKEND_DB_NAME:-backend_test}"
DB_USER="${BACKEND_DB_USER:-backend}"
DB_PASS="${BACKEND_DB_PASS:-backend}"

if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi

if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  service mariadb start >/dev/null 2>&1 || (mariadbd-safe >/dev/null 2>&1 &)
  for _ in $(seq 1 60); do
    mariadb-admin ping --silent >/dev/null 2>&1 && break
    sleep 1
  done
fi

# MySQL 5.7, the configured dialect, rejects non-grouped columns by default; so does the test server.
mariadb -uroot <<SQL
SET GLOBAL sql_mode = CONCAT_WS(',', 'ONLY_FULL_GROUP_BY', @@GLOBAL.sql_mode);
DROP DATABASE IF EXISTS \`$DB_NAME\`;
CREATE DATABASE \`$DB_NAME\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASS';
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASS';
GRANT ALL ON \`$DB_NAME\`.* TO '$DB_USER'@'localhost';
GRANT ALL ON \`$DB_NAME\`.* TO '$DB_USER'@'127.0.0.1';
SQL
