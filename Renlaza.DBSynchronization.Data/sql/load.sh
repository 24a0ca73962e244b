#!/usr/bin/env bash
# Creates the databases "renlaza" and "renlaza_openldap" (the tenant database of the sample project
# "OpenLdap") and their user on the local MariaDB (as root), and loads the schema, the procedures
# and the tenant catalogs (tenant.sql), and, into "renlaza", the sample projects (seed.sql).
# Procedures keep the sql_mode they are created with: ''.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
mysql -u root <<SQL
SET GLOBAL sql_mode = '';
CREATE DATABASE IF NOT EXISTS renlaza;
CREATE DATABASE IF NOT EXISTS renlaza_openldap;
CREATE USER IF NOT EXISTS 'renlaza'@'localhost' IDENTIFIED BY 'renlaza';
CREATE USER IF NOT EXISTS 'renlaza'@'127.0.0.1' IDENTIFIED BY 'renlaza';
GRANT ALL ON renlaza.* TO 'renlaza'@'localhost';
GRANT ALL ON renlaza.* TO 'renlaza'@'127.0.0.1';
GRANT ALL ON renlaza_openldap.* TO 'renlaza'@'localhost';
GRANT ALL ON renlaza_openldap.* TO 'renlaza'@'127.0.0.1';
GRANT SELECT ON mysql.proc TO 'renlaza'@'localhost';
GRANT SELECT ON mysql.proc TO 'renlaza'@'127.0.0.1';
SQL
for file in schema.sql procedures.sql tenant.sql seed.sql; do
  mysql -u root --init-command="SET SESSION sql_mode=''" renlaza < "$here/$file"
done
for file in schema.sql procedures.sql tenant.sql; do
  mysql -u root --init-command="SET SESSION sql_mode=''" renlaza_openldap < "$here/$file"
done
