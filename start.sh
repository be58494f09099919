#!/usr/bin/env bash
# Serves the site on http://127.0.0.1:PORT/: fastcgi-mono-server4 runs the pages, nginx serves HTTP.
# Usage: ./start.sh [PORT] [SITE_FOLDER]   (defaults: 8080 and src beside this script)
set -e
port=${1:-8080}
site=$(cd "${2:-$(dirname "$0")/src}" && pwd)
tmp=$(mktemp -d)
cat > "$tmp/nginx.conf" <<CONF
user root;
pid $tmp/nginx.pid;
events {}
http {
  access_log off;
  client_body_temp_path $tmp/body;
  fastcgi_temp_path $tmp/fastcgi;
  proxy_temp_path $tmp/proxy;
  uwsgi_temp_path $tmp/uwsgi;
  scgi_temp_path $tmp/scgi;
  server {
    listen 127.0.0.1:$port;
    root $site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_index Index.aspx;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass unix:$tmp/mono.sock;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=unix:"$tmp/mono.sock" &
mono=$!
nginx -e "$tmp/error.log" -c "$tmp/nginx.conf" -g 'daemon off;' &
web=$!
trap 'kill $mono $web 2>/dev/null; wait; rm -rf "$tmp"' EXIT
trap 'exit 0' INT TERM
echo "Serving $site on http://127.0.0.1:$port/"
wait
