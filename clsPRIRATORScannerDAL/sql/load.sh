#!/usr/bin/env bash
# Usage: load.sh DBNAME — (re)creates the MariaDB database DBNAME on this machine (root over the unix socket) and
# loads, in this order: schema.sql, every procedures/*.sql (byte order of the names), seed.sql.
#
# Convention for procedure files: procedures/<procedure name>.sql, each file run on its own by the `mariadb`
# client, so it sets its own delimiter, e.g.
#   DROP PROCEDURE IF EXISTS stp_X;
#   DELIMITER //
#   CREATE PROCEDURE stp_X(IN intContestID INT)
#   BEGIN
#     SELECT ...;
#   END //
#   DELIMITER ;
# Parameters are declared in the order of the EDMX <Function> (the C# wrapper's order): calls arrive as CALL stp_X(...).
set -euo pipefail
db="${1:?usage: load.sh DBNAME}"
cd "$(dirname "$0")"
mariadb -uroot -e "DROP DATABASE IF EXISTS \`$db\`; CREATE DATABASE \`$db\` CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;"
for f in schema.sql $(LC_ALL=C ls procedures/*.sql 2>/dev/null) seed.sql; do
  mariadb -uroot "$db" < "$f" || { echo "load.sh: loading $f into $db failed" >&2; exit 1; }
done
