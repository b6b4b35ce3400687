#!/usr/bin/env bash
# Installs what is missing and starts, on this machine, everything nexus4client talks to:
# Firebird 3 (the real server) with /home/firebird/baza/nexus.fdb made from src/nexus4client/baza.sql,
# two snmpd stand-ins for the devices (127.0.0.2 multifunction, 127.0.0.3 printer) and the FTP server
# (pyftpdlib on 127.0.0.1:21) serving stubs/ftp. Safe to run again: what runs already is left alone.
set -euo pipefail
tu=$(cd "$(dirname "$0")" && pwd)
pakiety="mono-complete xvfb xauth firebird3.0-server snmpd python3-pyftpdlib"
brak=$(for p in $pakiety; do dpkg -s "$p" >/dev/null 2>&1 || echo "$p"; done)
if [ -n "$brak" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $brak
fi

# Firebird: SYSDBA password as in NexusClass, kept in Debian's SYSDBA.password too.
HASLO=DB_PASSWORD_PLACEHOLDER
pidof fbguard >/dev/null || /etc/init.d/firebird3.0 start
plik=/etc/firebird/3.0/SYSDBA.password
stare=$(sed -n 's/^ISC_PASSWORD="\(.*\)"/\1/p' "$plik")
for i in $(seq 30); do (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 1; done
baza=/home/firebird/baza/nexus.fdb
if [ ! -f "$baza" ]; then
  mkdir -p /home/firebird/baza
  chown firebird:firebird /home/firebird/baza
  { echo "CREATE DATABASE '127.0.0.1:$baza';"; cat "$tu/../src/nexus4client/baza.sql"; } \
    | isql-fb -q -user SYSDBA -password "$stare"
fi
if [ "$stare" != "$HASLO" ]; then
  echo "ALTER USER SYSDBA PASSWORD '$HASLO';" | isql-fb -q -user SYSDBA -password "$stare" "127.0.0.1:$baza"
  sed -i "s/^ISC_PASSWORD=.*/ISC_PASSWORD=\"$HASLO\"/" "$plik"
fi

# Devices: one snmpd for each config file.
for nazwa in wielofunkcyjne drukarka; do
  pgrep -f "snmpd-$nazwa.conf" >/dev/null && continue
  mkdir -p "/var/tmp/nexus-snmp-$nazwa"
  SNMP_PERSISTENT_DIR="/var/tmp/nexus-snmp-$nazwa" snmpd -C -c "$tu/snmpd-$nazwa.conf" \
    -p "/var/tmp/nexus-snmp-$nazwa/snmpd.pid" -Lf "/var/tmp/nexus-snmp-$nazwa/snmpd.log"
done

# FTP: the user and password that NexusClass sends.
if ! pgrep -f "pyftpdlib -i 127.0.0.1 -p 21 .* -d $tu/ftp" >/dev/null; then
  pkill -f "pyftpdlib -i 127.0.0.1 -p 21" && sleep 1
  setsid nohup /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 21 -u FTP_USER_PLACEHOLDER -P FTP_PASSWORD_PLACEHOLDER \
    -d "$tu/ftp" >/var/tmp/nexus-ftp.log 2>&1 < /dev/null &
fi
for i in $(seq 20); do (exec 3<>/dev/tcp/127.0.0.1/21) 2>/dev/null && exit 0; sleep 0.5; done
echo "serwery.sh: the FTP server did not start" >&2; exit 1
