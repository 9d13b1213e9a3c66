#!/usr/bin/env bash
# Starts the site: nginx on 127.0.0.1:PORT (8080 by default) in front of fastcgi-mono-server4 on PORT+1,
# serving SITE (WebPage/ by default). Makes the database from App_Data/schema.sql when it is missing.
# Runs until stopped. Usage: bash start.sh [PORT] [SITE]
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
site=$(cd "${2:-$here/WebPage}" && pwd)
fcgi=$((port + 1))
db=$site/$(sed -n 's|.*key="dbname" value="~/\([^"]*\)".*|\1|p' "$site/web.config")
[ -f "$db" ] || sqlite3 "$db" < "$site/App_Data/schema.sql"
mkdir -p "$site/upload"
run=$(mktemp -d "${TMPDIR:-/tmp}/webpage-run.XXXXXX")
cat > "$run/nginx.conf" <<CONF
user $(id -un) $(id -gn);
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log $run/access.log;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port;
    charset utf-8;
    root $site;
    index default.aspx;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fcgi;
    }
  }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap 'exit' INT TERM
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi &
nginx -e "$run/error.log" -p "$run" -c "$run/nginx.conf" &
echo "http://127.0.0.1:$port/ (logs in $run)"
wait -n
