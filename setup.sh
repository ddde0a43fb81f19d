#!/usr/bin/env bash
# Instala lo que falta (Mono, Xvfb, libgdiplus, PostgreSQL), arranca PostgreSQL y crea la base de
# datos de Flux con su esquema. Uso: ./setup.sh [base de datos, por defecto flux]
set -e
cd "$(dirname "$0")"
db=${1:-flux}
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v pg_ctlcluster >/dev/null || ! ldconfig -p | grep -q libgdiplus; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete xvfb libgdiplus postgresql
fi
service postgresql start
runuser -u postgres -- psql -q -c "CREATE ROLE flux LOGIN PASSWORD 'flux'" 2>/dev/null || true
runuser -u postgres -- createdb -O flux "$db" 2>/dev/null || true
PGPASSWORD=flux psql -q -h localhost -U flux -d "$db" -f src/MIROLIX.Flux/schema.sql
