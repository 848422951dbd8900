#!/usr/bin/env bash
# Stand-ins for the three servers that dalnoRo names, for a command run among them.
# Runs the command in a network namespace whose hosts file points www.tcmb.gov.tr, www.google.com
# and smtp.gmail.com at 127.0.0.1, where it starts:
#  - an HTTP server on port 80 (python3's http.server) serving $DOVIZ_KLASORU, which holds
#    kurlar/today.xml seeded from stubs/today.xml (internetVarmi reaches the same port);
#  - smtp_sunucusu.py on port 587, saving each message and login into $POSTA_KLASORU, with a
#    self-signed certificate for smtp.gmail.com that Mono trusts through $XDG_CONFIG_HOME.
# Needs root, iproute2, openssl, mono's cert-sync and Debian's python3-aiosmtpd.
# Usage: stubs/sunucular.sh COMMAND [ARGS...]; returns the command's status.
set -u
here=$(cd "$(dirname "$0")" && pwd)
ns=dalnoro$$
work=$(mktemp -d)
export DOVIZ_KLASORU=$work/web POSTA_KLASORU=$work/posta XDG_CONFIG_HOME=$work/config
mkdir -p "$DOVIZ_KLASORU/kurlar" "$POSTA_KLASORU" /etc/netns/$ns
cp "$here/today.xml" "$DOVIZ_KLASORU/kurlar/today.xml"
openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=smtp.gmail.com -addext subjectAltName=DNS:smtp.gmail.com \
  -keyout "$work/key.pem" -out "$work/cert.pem" 2>/dev/null
cert-sync --quiet --user "$work/cert.pem"
{ cat /etc/hosts; echo "127.0.0.1 www.tcmb.gov.tr www.google.com smtp.gmail.com"; } > /etc/netns/$ns/hosts
ip netns add $ns
ip netns exec $ns ip link set lo up
ip netns exec $ns /usr/bin/python3 -m http.server 80 --bind 127.0.0.1 --directory "$DOVIZ_KLASORU" > "$work/http.log" 2>&1 &
http=$!
ip netns exec $ns /usr/bin/python3 "$here/smtp_sunucusu.py" "$work/cert.pem" "$work/key.pem" "$POSTA_KLASORU" > "$work/smtp.log" 2>&1 &
smtp=$!
for port in 80 587; do
  for i in $(seq 50); do ip netns exec $ns bash -c "exec 3<>/dev/tcp/127.0.0.1/$port" 2>/dev/null && break; sleep 0.2; done
done
ip netns exec $ns "$@"
status=$?
kill $http $smtp
wait $http $smtp 2>/dev/null
ip netns del $ns
rm -rf /etc/netns/$ns "$work"
exit $status
