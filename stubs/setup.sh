#!/usr/bin/env bash
# Setup for the print-service stand-in (print_service.py): points the service's host names at
# this machine, makes a self-signed certificate for them and has Mono trust it. Run as root;
# running it again changes nothing.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
hosts="main region1 region2 ca1 ca2 dev"

for h in $hosts; do
  grep -q "[[:space:]]$h.printservice.example\$" /etc/hosts || echo "127.0.0.1 $h.printservice.example" >> /etc/hosts
done

if [ ! -f "$here/tls/printservice.crt" ]; then
  mkdir -p "$here/tls"
  san=$(for h in $hosts; do printf 'DNS:%s.printservice.example,' "$h"; done)
  # Mono finds the issuer of a certificate by its name, so each certificate made gets a name of
  # its own: one made for an earlier checkout may still be in Mono's store.
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/O=print-service stand-in $(date +%s%N)/CN=printservice.example" \
    -addext "subjectAltName=${san%,}" \
    -keyout "$here/tls/printservice.key" -out "$here/tls/printservice.crt" 2>/dev/null
fi

if ! cmp -s "$here/tls/printservice.crt" /usr/local/share/ca-certificates/printservice-stand-in.crt; then
  cp "$here/tls/printservice.crt" /usr/local/share/ca-certificates/printservice-stand-in.crt
  update-ca-certificates >/dev/null
fi
