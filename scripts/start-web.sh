#!/bin/bash
# Serves the admin web site: MariaDB, a build, fastcgi-mono-server4 and nginx on 127.0.0.1:8080.
# "bash scripts/start-web.sh stop" stops the web server again; --recreate recreates the databases.
set -e
cd "$(dirname "$0")/.."
ROOT=$PWD/MINOLIAPrideRaWebUI
RUN=/tmp/prideRa-web
stop() {
    [ -f $RUN/nginx.pid ] && kill "$(cat $RUN/nginx.pid)" 2> /dev/null || true
    [ -f $RUN/mono.pid ] && kill "$(cat $RUN/mono.pid)" 2> /dev/null || true
    rm -f $RUN/nginx.pid $RUN/mono.pid
}
stop
[ "$1" = stop ] && exit 0
bash scripts/database.sh "$@"
dotnet build MINOLIA.PrideRa.sln
mkdir -p $RUN
cat > $RUN/nginx.conf <<CONF
daemon on;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN;
    fastcgi_temp_path $RUN;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:8080;
        root $ROOT;
        location / {
            index Default.aspx;
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
(setsid fastcgi-mono-server4 /applications=/:$ROOT /socket=tcp:127.0.0.1:9000 > $RUN/mono.log 2>&1 & echo $! > $RUN/mono.pid)
nginx -c $RUN/nginx.conf
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8080/Admin/Default.aspx && break; sleep 1; done
echo "http://127.0.0.1:8080/Admin/Default.aspx"
