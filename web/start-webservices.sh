#!/usr/bin/env bash
# Brings up the web services host on 127.0.0.1: the SQL Server stand-in (stubs/SqlServerStandIn),
# fastcgi-mono-server4 serving the site (web/site + the built service assemblies) and nginx in
# front of it, with the services mounted under a sub-path; the customer portal (011_DrataBex/site with
# its built assemblies) at the root (/) when it is built.
# Needs: apt packages nginx mono-fastcgi-server4 (xvfb when no DISPLAY is set); built projects (dotnet build of the service csprojs
# and stubs/SqlServerStandIn).
# Settings (environment): WS_WORK (work folder, default /tmp/melteren-ws), WS_HTTP_PORT (8085),
# WS_FASTCGI_PORT (9085), WS_SQL_PORT (14330), WS_VPATH (/ws), WS_PUBLIC_AUTH_KEY (random if unset),
# WS_ANDROID_MOBILE_KEY / WS_ANDROID_AES_KEY (empty if unset), WS_START_SQL (1; 0 = use a running one),
# WS_BLACKBERRY (true = portal mode, header key only; false = vendor auth codes metered per method group),
# WS_ONLINEBIN_COMPANIES (Web.config OnlineBinCompanies, empty if unset),
# WS_EXTRA_BIN (more assembly folders for the site's bin), WS_SQL_STANDIN_DLL (another build of the SQL stand-in).
# Prints the base URL on success; web/stop-webservices.sh stops what it started.
set -euo pipefail
shopt -s nullglob
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
WORK="${WS_WORK:-/tmp/melteren-ws}"
HTTP_PORT="${WS_HTTP_PORT:-8085}"
FASTCGI_PORT="${WS_FASTCGI_PORT:-9085}"
SQL_PORT="${WS_SQL_PORT:-14330}"
VPATH="${WS_VPATH:-/ws}"
START_SQL="${WS_START_SQL:-1}"

"$ROOT/web/stop-webservices.sh" >/dev/null 2>&1 || true
mkdir -p "$WORK/logs" "$WORK/nginx-tmp" "$WORK/root"
chmod 777 "$WORK/nginx-tmp"   # nginx workers (another user when started as root) keep request bodies there
# and reach it through every folder above it (a work folder may lie under a private directory).
d="$(realpath "$WORK")"
while [ "$d" != / ]; do [ -n "$(find "$d" -maxdepth 0 -perm -o=x)" ] || chmod o+x "$d"; d="$(dirname "$d")"; done
SITE="$WORK/site"
rm -rf "$SITE"
cp -r "$ROOT/web/site" "$SITE"
mkdir -p "$SITE/bin" "$SITE/_logs"
# The service assemblies with everything they bring along (one bin folder per part; later copies win).
for d in 014_TxWebServiceTxWebBase 002_WSScalingWSScalingDownloadMaster 003_WSVehicle 009_WSRouting \
         015_WSAccounting 016_WSCommWSCommCustSearch 017_WSCustomer 018_WSDisposalWSDispTicket; do
    if [ -d "$ROOT/$d/bin/Debug" ]; then cp -r "$ROOT/$d/bin/Debug/." "$SITE/bin/"; fi
done
# WS_EXTRA_BIN: more folders (':'-separated) whose files go into the site's bin, e.g. other build outputs.
IFS=':' read -r -a extra <<< "${WS_EXTRA_BIN:-}"
for d in "${extra[@]}"; do [ -n "$d" ] && cp -r "$d/." "$SITE/bin/"; done
# An .asmx whose class's assembly is not built is left out, so the rest still serve.
for f in "$SITE"/*/*.asmx; do
    asm="$(sed -n 's/.*Class="[^,"]*, *\([^"]*\)".*/\1/p' "$f")"
    if [ -n "$asm" ] && [ ! -f "$SITE/bin/$asm.dll" ]; then echo "not built, left out: ${f#$SITE/}" >&2; rm -f "$f"; fi
done
rm -f "$WORK/root${VPATH}"
mkdir -p "$(dirname "$WORK/root${VPATH}")"
ln -s "$SITE" "$WORK/root${VPATH}"

KEY_FILE="$WORK/public_auth_key"
PUBLIC_AUTH_KEY="${WS_PUBLIC_AUTH_KEY:-}"
if [ -z "$PUBLIC_AUTH_KEY" ]; then PUBLIC_AUTH_KEY="$(head -c 24 /dev/urandom | base64 | tr -dc 'A-Za-z0-9')"; fi
echo -n "$PUBLIC_AUTH_KEY" > "$KEY_FILE"
sed -i -e "s#@SQL_PORT@#$SQL_PORT#g" -e "s#@HTTP_PORT@#$HTTP_PORT#g" -e "s#@DB_PASSWORD@#${WS_DB_PASSWORD:-any}#g" \
       -e "s#@PUBLIC_AUTH_KEY@#$PUBLIC_AUTH_KEY#g" -e "s#@ANDROID_MOBILE_KEY@#${WS_ANDROID_MOBILE_KEY:-}#g" \
       -e "s#@ANDROID_AES_KEY@#${WS_ANDROID_AES_KEY:-}#g" -e "s#@BLACKBERRY@#${WS_BLACKBERRY:-true}#g" \
       -e "s#@ONLINEBIN_COMPANIES@#${WS_ONLINEBIN_COMPANIES:-}#g" "$SITE/Web.config"
# The customer portal (011_DrataBex) is served beside the services at the root once it is built. Mono's
# HtmlForm writes the form action of a page reached by Server.Transfer relative to the application root, which
# a browser reads as the root of the site: the portal's own application is therefore mounted at /.
APPS="${VPATH}:$SITE"
PORTAL_BLOCK=""
if [ -f "$ROOT/011_DrataBex/bin/Debug/DrataBex.dll" ] && [ -d "$ROOT/011_DrataBex/site" ]; then
    PORTAL="$WORK/portal"
    rm -rf "$PORTAL"
    cp -r "$ROOT/011_DrataBex/site" "$PORTAL"
    mkdir -p "$PORTAL/bin"
    cp -r "$ROOT/011_DrataBex/bin/Debug/." "$PORTAL/bin/"
    find "$PORTAL" -maxdepth 2 -iname 'web.config' -exec sed -i -e "s#@HTTP_PORT@#$HTTP_PORT#g" -e "s#@VPATH@#$VPATH#g" \
        -e "s#@PUBLIC_AUTH_KEY@#$PUBLIC_AUTH_KEY#g" -e "s#@SQL_PORT@#$SQL_PORT#g" {} +
    APPS="$APPS,/:$PORTAL"
    PORTAL_BLOCK="location / { root $PORTAL; fastcgi_pass 127.0.0.1:$FASTCGI_PORT; include /etc/nginx/fastcgi_params; fastcgi_index Default.aspx; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name; fastcgi_param PATH_INFO \"\"; fastcgi_read_timeout 300; }"
fi
sed -e "s#@WORK@#$WORK#g" -e "s#@HTTP_PORT@#$HTTP_PORT#g" -e "s#@FASTCGI_PORT@#$FASTCGI_PORT#g" \
    -e "s#@VPATH@#$VPATH#g" -e "s#@SITE@#$SITE#g" -e "s#@PORTAL@#$PORTAL_BLOCK#g" "$ROOT/web/nginx.conf.template" > "$WORK/nginx.conf"

wait_port() { # host port seconds
    for _ in $(seq 1 $(( $3 * 4 ))); do
        if (exec 3<>"/dev/tcp/$1/$2") 2>/dev/null; then return 0; fi
        sleep 0.25
    done
    return 1
}

if [ "$START_SQL" = "1" ]; then
    SQL_DLL="${WS_SQL_STANDIN_DLL:-$ROOT/stubs/SqlServerStandIn/bin/Debug/SqlServerStandIn.dll}"
    [ -f "$SQL_DLL" ] || dotnet build "$ROOT/stubs/SqlServerStandIn/SqlServerStandIn.csproj" -v q >/dev/null
    nohup dotnet "$SQL_DLL" --port "$SQL_PORT" --data "$WORK/sqldata" > "$WORK/logs/sqlserver.log" 2>&1 &
    echo $! > "$WORK/sqlserver.pid"
    wait_port 127.0.0.1 "$SQL_PORT" 60 || { echo "SQL Server stand-in did not start (see $WORK/logs/sqlserver.log)" >&2; exit 1; }
fi

# Windows Forms on Mono needs an X display even where the services only touch it in passing (the
# report code sets Cursor.Current); a Windows service always has a window station. Without a
# DISPLAY, a private Xvfb gives the services one.
if [ -z "${DISPLAY:-}" ] && command -v Xvfb >/dev/null; then
    rm -f "$WORK/xvfb.display"
    nohup Xvfb -displayfd 3 -nolisten tcp -screen 0 1024x768x24 3> "$WORK/xvfb.display" > "$WORK/logs/xvfb.log" 2>&1 &
    echo $! > "$WORK/xvfb.pid"
    for _ in $(seq 1 40); do [ -s "$WORK/xvfb.display" ] && break; sleep 0.25; done
    export DISPLAY=":$(cat "$WORK/xvfb.display")"
fi
export MONO_IOMAP=all
nohup fastcgi-mono-server4 "/applications=$APPS" "/socket=tcp:127.0.0.1:$FASTCGI_PORT" \
    "/logfile=$WORK/logs/fastcgi.log" /loglevels=Standard > "$WORK/logs/fastcgi.out" 2>&1 &
echo $! > "$WORK/fastcgi.pid"
wait_port 127.0.0.1 "$FASTCGI_PORT" 60 || { echo "fastcgi-mono-server4 did not start (see $WORK/logs)" >&2; exit 1; }

nohup nginx -c "$WORK/nginx.conf" -p "$WORK" > "$WORK/logs/nginx.out" 2>&1 &
echo $! > "$WORK/nginx.master.pid"
wait_port 127.0.0.1 "$HTTP_PORT" 30 || { echo "nginx did not start (see $WORK/logs)" >&2; exit 1; }

echo "http://127.0.0.1:$HTTP_PORT$VPATH"
