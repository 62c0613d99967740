#!/usr/bin/env bash
# Makes the MariaDB server on this machine ready: installs it when missing, starts it and creates
# the user of the default connection string (ORDER_DB), which may create the test databases.
set -e
dpkg -s mariadb-server >/dev/null 2>&1 || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server; }
service mariadb start
mariadb -e "CREATE USER IF NOT EXISTS order_service@localhost IDENTIFIED BY 'order_service';
  GRANT ALL ON *.* TO order_service@localhost;"
