#!/usr/bin/env bash
# Starts MariaDB on this machine, creates the PelviVel database and its user, and loads the schema
# (src/Database/PelviVel.sql) when the database is absent; with --reset it drops and reloads it.
set -euo pipefail
cd "$(dirname "$0")/.."
DB=PelviVel; DBUSER=pelvivel; DBPASS=pelvivel

# SQL Server's semantics: a backslash is plain text in string literals, and a 100 MB attachment (the size the
# site accepts) fits in one packet, escaped; the server restarts when these settings change.
cnf=/etc/mysql/mariadb.conf.d/60-pelvivel.cnf
settings="[mysqld]
sql_mode = STRICT_TRANS_TABLES,ERROR_FOR_DIVISION_BY_ZERO,NO_AUTO_CREATE_USER,NO_ENGINE_SUBSTITUTION,NO_BACKSLASH_ESCAPES
max_allowed_packet = 256M"
if [ "$(cat $cnf 2>/dev/null)" != "$settings" ]; then
  echo "$settings" >$cnf
  service mariadb stop >/dev/null 2>&1 || true
fi
service mariadb start >/dev/null 2>&1 || service mysql start >/dev/null
for i in $(seq 30); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done

[ "${1:-}" = "--reset" ] && mysql -e "DROP DATABASE IF EXISTS $DB"
if [ -z "$(mysql -N -e "SHOW DATABASES LIKE '$DB'")" ]; then
  mysql -e "CREATE DATABASE $DB DEFAULT CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci"
  mysql "$DB" < src/Database/PelviVel.sql
  echo "database $DB created and schema loaded"
fi
mysql -e "CREATE USER IF NOT EXISTS '$DBUSER'@'localhost' IDENTIFIED BY '$DBPASS';
          CREATE USER IF NOT EXISTS '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$DBPASS';
          GRANT ALL PRIVILEGES ON $DB.* TO '$DBUSER'@'localhost';
          GRANT ALL PRIVILEGES ON $DB.* TO '$DBUSER'@'127.0.0.1';"
