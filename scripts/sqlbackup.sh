#!/usr/bin/env bash
# ./start.sh sqlbackup (after the build): starts on 127.0.0.1, at the ports named in 006_SqlBackupV2/src/App.config,
# the SQL Server stand-in stubs/SqlServer (14330, login sa) holding a database Musteri to back up, an FTP server
# (Debian's python3-pyftpdlib: 2121, user yedek / yedek123, folder SQLBackup/Yedek) and an SMTP sink (Debian's
# python3-aiosmtpd: 2525, prints every mail), then runs SqlBackupV2 under Mono. When the program ends it prints the
# program's log table and the files on the FTP server, then stops the servers.
set -euo pipefail
cd "$(dirname "$0")/.."
DATA=$(mktemp -d)
mkdir -p "$DATA/sql" "$DATA/ftp/SQLBackup/Yedek"
/usr/bin/python3 -c 'import sqlite3, sys
c = sqlite3.connect(sys.argv[1])
c.execute("create table Kisiler(id integer, ad text)")
c.executemany("insert into Kisiler values(?, ?)", [(1, "Ayşe"), (2, "Mehmet")])
c.commit()' "$DATA/sql/Musteri.db"
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe 14330 "$DATA/sql" &
PIDS=$!
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -u yedek -P yedek123 -d "$DATA/ftp" -w 2>"$DATA/ftp.log" &
PIDS="$PIDS $!"
/usr/bin/python3 -u -m aiosmtpd -n -l 127.0.0.1:2525 &
PIDS="$PIDS $!"
trap 'kill $PIDS 2>/dev/null; rm -rf "$DATA"' EXIT
for port in 14330 2121 2525; do
  until (echo >/dev/tcp/127.0.0.1/$port) 2>/dev/null; do kill -0 $PIDS; sleep 0.2; done
done
(cd 006_SqlBackupV2/bin/Debug/net48 && MONO_IOMAP=all mono SqlBackupV2.exe) || true
echo "--- SQLBackupV2 Logs:"
/usr/bin/python3 -c 'import sqlite3, sys
for row in sqlite3.connect(sys.argv[1]).execute("select logDate, logName, logDescription from Logs order by logId"): print(*row, sep=" | ")' "$DATA/sql/SQLBackupV2.db" || true
echo "--- FTP SQLBackup/Yedek:"
ls -l "$DATA/ftp/SQLBackup/Yedek"
