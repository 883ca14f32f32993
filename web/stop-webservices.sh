#!/usr/bin/env bash
# Stops what web/start-webservices.sh started (by the process ids it wrote).
WORK="${WS_WORK:-/tmp/melteren-ws}"
for p in nginx.master fastcgi sqlserver xvfb; do
    f="$WORK/$p.pid"
    if [ -f "$f" ]; then
        pid="$(cat "$f")"
        kill "$pid" 2>/dev/null && for _ in $(seq 1 20); do kill -0 "$pid" 2>/dev/null || break; sleep 0.25; done
        kill -9 "$pid" 2>/dev/null
        rm -f "$f"
    fi
done
exit 0
