#!/usr/bin/env bash
# Starts the stand-in directory (OpenLDAP slapd on ldap://127.0.0.1:3890) with a fresh database
# holding the seed entries. Admin: cn=admin,dc=renlaza,dc=local / secret.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
data=${RENLAZA_LDAP_DIR:-/var/tmp/renlaza-ldap}
# Any other slapd (the one the Debian package starts on 389, or an earlier run) is stopped first.
service slapd stop >/dev/null 2>&1 || true
pkill -x slapd 2>/dev/null && sleep 1 || true
rm -rf "$data" && mkdir -p "$data"
sed -e "s#SCHEMA_DIR#$here#" -e "s#DATA_DIR#$data#" "$here/slapd.conf" > "$data/slapd.conf"
slapd -f "$data/slapd.conf" -h "ldap://127.0.0.1:3890/ ldap://127.0.0.1:389/"
for i in $(seq 1 20); do
  ldapsearch -x -H ldap://127.0.0.1:3890 -b "" -s base >/dev/null 2>&1 && break
  sleep 0.5
done
ldapadd -x -H ldap://127.0.0.1:3890 -D "cn=admin,dc=renlaza,dc=local" -w secret -f "$here/seed.ldif" >/dev/null
