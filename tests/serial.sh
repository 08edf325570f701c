#!/usr/bin/env bash
# Runs ConsoleApp1 on one end of a socat pty pair, the stand-in for the serial device.
cd "$(dirname "$0")/.."
p=src/ConsoleApp1
dotnet build $p || exit 1
app=$p/bin/Debug/net10.0/ConsoleApp1
d=$(mktemp -d) ok=0 bad=0
t() { if "$@"; then ok=$((ok+1)); else bad=$((bad+1)); echo "FAIL: $*"; fi; }
socat pty,raw,echo=0,link=$d/A pty,raw,echo=0,link=$d/B & s=$!
until [ -e $d/A -a -e $d/B ]; do kill -0 $s || exit 1; sleep .1; done
printf '9600\n%s\n' $d/A | $app > $d/out & a=$!
for i in {1..100}; do ls -l /proc/$a/fd | grep -q "$(readlink $d/A)$" && break; sleep .2; done
printf 'hello\nworld\n' > $d/B
sleep 1
t grep -Pzq 'hello\nworld\n' $d/out
kill $a $s
printf '9600\n%s\n' $d/none | timeout 20 $app > /dev/null 2>&1
r=$?
t [ $r != 0 -a $r != 124 ]; rm -r $d
echo "$ok passed, $bad failed"
[ $bad = 0 ]
