#!/usr/bin/env bash
# Serves the site (UdImageWeb, built first) at http://127.0.0.1:PORT/
# with Mono's FastCGI server behind nginx. Usage: serve.sh [PORT] (8080 unless given).
# Ctrl-C or SIGTERM stops both.
set -e
port=${1:-8080}
root=$(cd "$(dirname "$0")/UdImageWeb" && pwd)
tmp=$(mktemp -d)
mkdir -p "$root/upload"
user=""
if [ "$(id -u)" = 0 ]; then user="user root;"; fi
cat > "$tmp/nginx.conf" <<CONF
daemon off;
$user
pid $tmp/nginx.pid;
error_log $tmp/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $tmp/body;
    fastcgi_temp_path $tmp/fastcgi;
    client_max_body_size 4m;
    server {
        listen 127.0.0.1:$port;
        root $root;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$tmp/fastcgi.sock;
        }
    }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$tmp"' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$root" /socket=unix:"$tmp/fastcgi.sock" &
nginx -c "$tmp/nginx.conf" &
echo "UdImageWeb: http://127.0.0.1:$port/Encrypt.aspx"
wait -n
