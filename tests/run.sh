#!/bin/bash
# Builds ZZConsole, runs it as a user would and checks the line it prints.
cd "$(dirname "$0")/.." && dotnet build src/ALNOVIK >/dev/null || exit 1
zz=$PWD/src/ALNOVIK/bin/Debug/net10.0/ALNOVIK stubs=$PWD/stubs pass=0 fail=0
check() { # the line wanted, then the command
    got=$("${@:2}" </dev/null)
    if [ "$got" = "$1" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: ${*:2} printed: $got"; fi
}
check 連接 env PATH="$stubs:$PATH" "$zz" 127.0.0.1
check 無法解析主機 env PATH="$stubs:$PATH" "$zz" no-such-host.invalid
check 超時 unshare -n bash -c 'ip link set lo up && sysctl -qw net.ipv4.icmp_echo_ignore_all=1 && PATH="$0:$PATH" "$1" 127.0.0.1' "$stubs" "$zz"
check 無法到達目的主機 unshare -n bash -c 'ip link set lo up && ip link add name v0 type veth peer name v1 && ip addr add 10.9.0.1/24 dev v0 && ip link set v0 up && ip link set v1 up && PATH="$0:$PATH" "$1" 10.9.0.2' "$stubs" "$zz" # no one answers ARP
check 無法解析主機 "$zz" 'bad;host' # no cmd.exe on PATH: only the character check answers
echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
