#!/bin/bash
# Starts MariaDB if it is down and (re)creates the main and the local database from Database/.
set -e
cd "$(dirname "$0")/.."
if ! mysqladmin ping --silent > /dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mysqld_safe > /dev/null 2>&1 &)
    for i in $(seq 60); do mysqladmin ping --silent > /dev/null 2>&1 && break; sleep 1; done
fi
for db in PrideRa PrideRaLocal; do
    mysql -e "DROP DATABASE IF EXISTS $db; CREATE DATABASE $db CHARACTER SET utf8mb4;"
    cat Database/*.sql | mysql "$db"
done
mysql -e "CREATE USER IF NOT EXISTS 'prideRa'@'localhost' IDENTIFIED BY 'prideRa';
    GRANT ALL ON PrideRa.* TO 'prideRa'@'localhost'; GRANT ALL ON PrideRaLocal.* TO 'prideRa'@'localhost';"
