#!/bin/bash
# Installs what a new machine lacks: MariaDB, Mono with its FastCGI server, nginx, and the web
# site's client scripts from the npm registry. Safe to run again.
set -e
cd "$(dirname "$0")/.."
if ! command -v mysqld > /dev/null || ! command -v fastcgi-mono-server4 > /dev/null || ! command -v nginx > /dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server mono-devel mono-fastcgi-server4 nginx-light
fi
npm install --prefix MINOLIAPrideRaWebUI --no-audit --no-fund
