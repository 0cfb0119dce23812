#!/bin/bash
# Installs what the suite needs (Mono, Xvfb, PostgreSQL, Ghostscript, a Japanese font), starts PostgreSQL and
# creates the database from db/schema.sql and db/sample.sql.
set -e
cd "$(dirname "$0")"
need=""
command -v mono >/dev/null || need="$need mono-devel"
[ -e /usr/lib/mono/4.5/System.Windows.Forms.dll ] || need="$need libmono-system-windows-forms4.0-cil"
command -v xvfb-run >/dev/null || need="$need xvfb xauth"
command -v pg_ctlcluster >/dev/null || need="$need postgresql"
command -v gs >/dev/null || need="$need ghostscript"
# Japanese glyphs for the MS UI Gothic / ＭＳ ゴシック that the screens ask for
[ -e /usr/share/fonts/opentype/ipafont-gothic/ipag.ttf ] || need="$need fonts-ipafont-gothic"
if [ -n "$need" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi
cluster=$(pg_lsclusters -h | head -1)
version=$(echo "$cluster" | awk '{print $1}')
name=$(echo "$cluster" | awk '{print $2}')
pg_ctlcluster "$version" "$name" start 2>/dev/null || true
for i in $(seq 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
su postgres -c "psql -q -tc \"SELECT 1 FROM pg_roles WHERE rolname='enterprise'\"" | grep -q 1 ||
    su postgres -c "psql -q -c \"CREATE ROLE enterprise LOGIN PASSWORD 'enterprise'\""
su postgres -c "psql -q -c 'DROP DATABASE IF EXISTS enterprise'"
su postgres -c "psql -q -c 'CREATE DATABASE enterprise OWNER enterprise'"
export PGPASSWORD=enterprise
psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U enterprise -d enterprise -f db/schema.sql
psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U enterprise -d enterprise -f db/sample.sql
# The NAS root that the init files name (delivery notes land under it)
mkdir -p /tmp/enterprise-nas
