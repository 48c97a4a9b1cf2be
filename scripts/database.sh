#!/bin/bash
# Starts MariaDB if it is down and creates the main and the local database from Database/ when
# they are missing; with --recreate, drops and creates them anew.
set -e
cd "$(dirname "$0")/.."
if ! mysqladmin ping --silent > /dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mysqld_safe > /dev/null 2>&1 &)
    for i in $(seq 60); do mysqladmin ping --silent > /dev/null 2>&1 && break; sleep 1; done
fi
for db in PrideRa PrideRaLocal; do
    [ "$1" = --recreate ] && mysql -e "DROP DATABASE IF EXISTS $db;"
    if [ -z "$(mysql -N -e "SHOW DATABASES LIKE '$db'")" ]; then
        mysql -e "CREATE DATABASE $db CHARACTER SET utf8mb4;"
        cat Database/*.sql | mysql "$db"
    fi
done
mysql -e "CREATE USER IF NOT EXISTS 'prideRa'@'localhost' IDENTIFIED BY 'prideRa';
    GRANT ALL ON PrideRa.* TO 'prideRa'@'localhost'; GRANT ALL ON PrideRaLocal.* TO 'prideRa'@'localhost';"
