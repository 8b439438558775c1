#!/usr/bin/env bash
# Stand-in directory for LdapHelpAPI: Debian's OpenLDAP slapd on 127.0.0.1 (port 47700 unless
# LDAP_PORT says otherwise), loaded fresh from fetal-ad.schema and users.ldif beside this script.
# Usage: stubs/ldap/slapd.sh [start|stop|restart]. start does nothing when it already runs.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
port="${LDAP_PORT:-47700}"
dir="${LDAP_DIR:-/tmp/fetal-ldap-$port}"
url="ldap://127.0.0.1:$port/"
mkdir -p "$dir"
exec 9>"$dir.lock"
flock -w 30 9

running() { [ -f "$dir/slapd.pid" ] && kill -0 "$(cat "$dir/slapd.pid")" 2>/dev/null && answers; }
answers() { ldapsearch -x -H "$url" -b "" -s base >/dev/null 2>&1; }

stop() {
    if running; then
        local pid; pid="$(cat "$dir/slapd.pid")"
        kill "$pid"
        for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    fi
    rm -rf "$dir"
}

start() {
    if running; then echo "slapd already runs on $url"; return; fi
    rm -rf "$dir"; mkdir -p "$dir/db"
    cat > "$dir/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $here/fetal-ad.schema
pidfile $dir/slapd.pid
argsfile $dir/slapd.args
modulepath /usr/lib/ldap
moduleload back_mdb
access to attrs=userPassword by anonymous auth by * none
access to * by * read
database mdb
suffix "dc=fetal,dc=local"
directory $dir/db
maxsize 10485760
index objectClass eq
index sAMAccountName,mail eq
CONF
    slapadd -q -f "$dir/slapd.conf" -l "$here/users.ldif"
    slapd -f "$dir/slapd.conf" -h "$url" 9>&-
    for _ in $(seq 50); do
        if answers; then echo "slapd runs on $url"; return; fi
        sleep 0.1
    done
    echo "slapd did not answer on $url" >&2; exit 1
}

case "${1:-start}" in
    start) start ;;
    stop) stop; echo "slapd stopped" ;;
    restart) stop; start ;;
    *) echo "usage: $0 [start|stop|restart]" >&2; exit 2 ;;
esac
