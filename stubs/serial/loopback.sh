#!/bin/bash
# Stand-in for a printer on a serial port: a loopback plug that returns each frame as it was sent.
# Usage: loopback.sh PORT COMMAND [ARGS...]
# Starts socat's pseudo-terminal at the path PORT, looped back through cat, runs COMMAND with the
# modem-line shim (ptyioctl.c) preloaded so that Mono's SerialPort can open PORT, then unplugs.
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=$1
shift
work=$(mktemp -d)
gcc -shared -fPIC -o "$work/ptyioctl.so" "$here/ptyioctl.c" -ldl
socat pty,raw,echo=0,link="$port" EXEC:cat &
plug=$!
trap 'kill $plug 2>/dev/null; rm -rf "$work"' EXIT
for i in $(seq 50); do [ -e "$port" ] && break; sleep 0.1; done
LD_PRELOAD="$work/ptyioctl.so" "$@"
