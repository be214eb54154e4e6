#!/usr/bin/env bash
# Points the hosts that the code names at this machine (a setting, not a code change): the FTP
# server of FTP.FTP_PATH (Debian's pyftpdlib) and the download server of CGResource.cs and
# RMSGlobal.HTTP_PATH (the stand-in in stubs/DownloadServer) both answer on 127.0.0.1.
set -e
for name in ftp.files.example downloads.example lbmftp.publisher.example; do
    grep -qE "^127\.0\.0\.1[[:space:]]+$name\$" /etc/hosts || echo "127.0.0.1 $name" >> /etc/hosts
done
