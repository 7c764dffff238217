#!/bin/bash
# Starts the ObSp database stand-in: PostgreSQL from Debian's packages, the role with the login and
# password in Konektor/configure.ini, and the database valdaza_o_<name> with schema.sql loaded.
# Usage: setup.sh [name] [--reset]   (name defaults to the one in Konektor/configure.ini)
# Safe to run twice; --reset drops the database and loads it anew.
set -e
here="$(cd "$(dirname "$0")" && pwd)"
ini="$here/../../Konektor/configure.ini"
name="${1:-$(sed -n 's/^main=.*:\([^:]*\)$/\1/p' "$ini")}"
login="$(sed -n 's/^login=//p' "$ini")"
password="$(sed -n 's/^password=//p' "$ini")"
db="valdaza_o_$name"
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
version="$(ls /usr/lib/postgresql | sort -n | tail -1)"
pg_lsclusters -h | grep -q "^$version main" || pg_createcluster "$version" main >/dev/null
pg_ctlcluster "$version" main start >/dev/null 2>&1 || pg_ctlcluster "$version" main status >/dev/null
psql_admin() { su postgres -c "psql -v ON_ERROR_STOP=1 -qAt $*"; }
until psql_admin "-c 'select 1'" >/dev/null 2>&1; do sleep 1; done
psql_admin "-c \"DO \\\$\\\$ BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = '$login') THEN CREATE ROLE $login LOGIN PASSWORD '$password'; END IF; END \\\$\\\$\""
if [ "$2" = "--reset" ]; then
    psql_admin "-c 'DROP DATABASE IF EXISTS $db WITH (FORCE)'"
fi
if [ -z "$(psql_admin "-c \"SELECT 1 FROM pg_database WHERE datname = '$db'\"")" ]; then
    psql_admin "-c 'CREATE DATABASE $db OWNER $login'"
    PGPASSWORD="$password" psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U "$login" -d "$db" -f "$here/schema.sql" >/dev/null
fi
echo "ObSp stand-in: database $db on localhost:5432"
