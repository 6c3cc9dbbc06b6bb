#!/usr/bin/env bash
# On a clean checkout: installs what is missing, starts MariaDB (loading the schema when the database is
# absent), builds the web application into web/bin and serves it: fastcgi-mono-server4 (MONO_IOMAP=all)
# behind nginx on 127.0.0.1:8080. Debian's xsp4 crashes on this Mono, so it is not used.
set -euo pipefail
cd "$(dirname "$0")/.."
export LC_ALL=C.UTF-8   # Mono's Encoding.Default, which the code writes its cached scripts in, follows the locale
root=$(pwd)/web
scripts/install.sh web
scripts/setup-db.sh
dotnet build web/ObreDor.PelviVel.Web.csproj -v quiet -nologo
mkdir -p web/App_Data

pkill -f fastcgi-mono-server4 || true
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:9000 \
  >web/App_Data/fastcgi.log 2>&1 </dev/null &
sed "s#__WEBROOT__#$root#" web/nginx.conf >/etc/nginx/conf.d/pelvivel.conf
nginx -t -q && { nginx -s reload 2>/dev/null || nginx; }
# until a handler answers 200 (nginx answers 502 while fastcgi-mono-server4 starts)
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/Handler/DataTemplateHandler.ashx && break; sleep 1; done

base=http://127.0.0.1:8080
echo "PelviVel web application at $base:"
echo "  $base/Handler/AccessoryHandler.ashx?AccessoryVerID=N   (also ?AccessoryID=N&VerNo=N)"
echo "  $base/Handler/DownLoadAccessory.aspx?AccessoryVerID=N"
echo "  $base/Handler/AccessoryUploadHandler.ashx               (multipart POST)"
echo "  $base/Handler/ComplexParameterHandler.ashx?ParentComplexParameterID=N&EnableFilter=1"
echo "  $base/Handler/DataTemplateHandler.ashx?TemplateTypeCodeID=N&TemplateCodeID=N"
