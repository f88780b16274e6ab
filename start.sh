#!/bin/bash
set -e
cd "$(dirname "$0")"
dotnet build src
service mariadb start
mariadb -e 'USE mttShop' 2>/dev/null || mariadb < db/mttShop.sql
url=http://127.0.0.1:8080/source/pages/vipPage/powerSystem/adminList/cartList.aspx
curl -sf $url > /dev/null || { fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 > /tmp/mttShop-fastcgi.log 2>&1 &
nginx -p "$PWD" -c nginx.conf; }
timeout 300 bash -c "until curl -sf $url > /dev/null; do sleep 2; done"
echo "$url"
