#!/usr/bin/env bash
# Starts or stops the permit web app: Debian's fastcgi-mono-server4 (Mono's ASP.NET host) serves
# site/ over FastCGI on 127.0.0.1:$PERMIT_FCGI_PORT, and nginx answers on 127.0.0.1:$PERMIT_PORT
# with a config generated into $PERMIT_RUN_DIR. Both pids are kept there; stop ends them by pid.
# Builds nothing: run `dotnet build 009_WebApp/WebApp.csproj` first (it fills site/bin).
# The database: when PostgreSQL or the permit database does not answer, db/setup.sh is run.
# Usage: permit-web.sh start|stop
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
site=$here/site
port=${PERMIT_PORT:-8080}
fcgi_port=${PERMIT_FCGI_PORT:-9080}
run=${PERMIT_RUN_DIR:-/tmp/permit-web}

stop() {
  for name in nginx fastcgi; do
    if [ -s "$run/$name.pid" ]; then
      pid=$(cat "$run/$name.pid")
      kill "$pid" 2>/dev/null || true
      for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
      rm -f "$run/$name.pid"
    fi
  done
}

start() {
  [ -f "$site/bin/WebApp.dll" ] || { echo "site/bin/WebApp.dll missing: build 009_WebApp/WebApp.csproj first" >&2; exit 1; }
  if ! PGPASSWORD=permit psql -h 127.0.0.1 -U permit -d permit -qtc 'SELECT 1' >/dev/null 2>&1; then
    bash "$here/../db/setup.sh"
  fi
  stop
  mkdir -p "$run/tmp"
  MONO_IOMAP=all nohup fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:"$fcgi_port" \
    --printlog --loglevels=Standard >"$run/fastcgi.log" 2>&1 &
  echo $! >"$run/fastcgi.pid"
  cat >"$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx-master.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $run/nginx-access.log;
  client_body_temp_path $run/tmp/body;
  fastcgi_temp_path $run/tmp/fastcgi;
  proxy_temp_path $run/tmp/proxy;
  uwsgi_temp_path $run/tmp/uwsgi;
  scgi_temp_path $run/tmp/scgi;
  server {
    listen 127.0.0.1:$port;
    root $site;
    # Debian's jQuery (libjs-jquery), for the load and dimension page's script.
    location /javascript/ { alias /usr/share/javascript/; }
    location / {
      include /etc/nginx/fastcgi.conf;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fcgi_port;
      fastcgi_read_timeout 300s;
    }
  }
}
CONF
  nohup nginx -e "$run/nginx-error.log" -c "$run/nginx.conf" >"$run/nginx.log" 2>&1 &
  echo $! >"$run/nginx.pid"
  # The first request compiles the page; wait until it is served.
  for _ in $(seq 1 90); do
    if curl -s -o /dev/null -f "http://127.0.0.1:$port/ErrorPage.aspx"; then
      echo "permit web app on http://127.0.0.1:$port/ (logs in $run)"; return 0
    fi
    sleep 1
  done
  echo "permit web app did not answer; see $run/fastcgi.log and $run/nginx-error.log" >&2
  stop; exit 1
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
