#!/usr/bin/env bash
# Builds screen UID02805B, creates its database from db/schema.sql and stubs/demo.sql when it is
# absent, and serves the page on 127.0.0.1:$PORT (default 8080): fastcgi-mono-server4 (on
# $PORT+1000) behind nginx. Ctrl-C, or "./run.sh stop" from another shell, ends both servers.
set -euo pipefail
cd "$(dirname "$0")"
ROOT="$(pwd)"
PORT="${PORT:-8080}"
FCGI_PORT="$((PORT + 1000))"
RUN="$ROOT/.run"

stop() {
  for name in nginx fastcgi; do
    if [ -f "$RUN/$name.pid" ]; then
      kill "$(cat "$RUN/$name.pid")" 2>/dev/null || true
      rm -f "$RUN/$name.pid"
    fi
  done
}
if [ "${1:-}" = "stop" ]; then
  stop
  exit 0
fi

dotnet build Ixlelin.UserPanel.csproj -c Release -o web/bin --nologo -v q
DB="web/$(sed -n 's/.*key="DbName" value="\([^"]*\)".*/\1/p' web/Web.config)"
if [ ! -f "$DB" ]; then
  cat db/schema.sql stubs/demo.sql | sqlite3 "$DB"
fi

mkdir -p "$RUN"
cat > "$RUN/nginx.conf" <<EOF
daemon off;
pid $RUN/nginx.run.pid;
error_log $RUN/nginx.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/body; fastcgi_temp_path $RUN/fastcgi;
  proxy_temp_path $RUN/proxy; uwsgi_temp_path $RUN/uwsgi; scgi_temp_path $RUN/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $ROOT/web;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
EOF

trap 'stop; exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=tcp:127.0.0.1:"$FCGI_PORT" > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -p "$RUN" -e "$RUN/nginx.log" -c "$RUN/nginx.conf" &
echo $! > "$RUN/nginx.pid"

echo "UID02805B: http://127.0.0.1:$PORT/UID02805B.aspx?ZZLiveBlock=DEMO"
wait
