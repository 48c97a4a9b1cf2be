#!/bin/bash
# Installs what a new machine lacks: the MariaDB server. Safe to run again.
set -e
if ! command -v mysqld > /dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
