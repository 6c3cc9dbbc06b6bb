#!/usr/bin/env bash
# Installs what a new machine lacks for this project (it has only dotnet): Mono with its xsd tool, MariaDB
# and a font with Chinese glyphs; with "web", also fastcgi-mono-server4 and nginx. Debian packages; runs as root.
set -euo pipefail
missing=()
command -v mono >/dev/null && command -v xsd >/dev/null || missing+=(mono-complete)
command -v mysqld >/dev/null || [ -x /usr/sbin/mariadbd ] || missing+=(mariadb-server)
[ -f /usr/share/fonts/truetype/wqy/wqy-microhei.ttc ] || missing+=(fonts-wqy-microhei)   # Chinese glyphs in EncryptText's images
if [ "${1:-}" = "web" ]; then
  command -v fastcgi-mono-server4 >/dev/null || missing+=(mono-fastcgi-server4)
  command -v nginx >/dev/null || missing+=(nginx-light)
fi
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi
