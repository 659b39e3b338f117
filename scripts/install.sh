#!/usr/bin/env bash
# Installs the Debian packages that build and run Ralvorix: Mono, the FastCGI host, nginx,
# SQLite and npm. Run as root (sudo scripts/install.sh). Installs only what is missing; quiet and quick
# when everything is there.
set -euo pipefail
PACKAGES="mono-devel mono-fastcgi-server4 nginx-light libmono-sqlite4.0-cil libgdiplus sqlite3 ca-certificates-mono curl python3"

missing=()
for p in $PACKAGES; do
    dpkg-query -W -f='${Status}' "$p" 2>/dev/null | grep -q 'install ok installed' || missing+=("$p")
done
# npm fetches the client scripts at build time (web/package.json); a Node.js that bundles it will do.
command -v npm >/dev/null || missing+=(npm)
[ ${#missing[@]} -eq 0 ] && exit 0

if [ "$(id -u)" != 0 ]; then
    echo "missing packages: ${missing[*]}; run as root: sudo $0" >&2
    exit 1
fi
echo "installing ${missing[*]}"
export DEBIAN_FRONTEND=noninteractive
apt-get update -qq
apt-get install -y -qq --no-install-recommends "${missing[@]}" >/dev/null
