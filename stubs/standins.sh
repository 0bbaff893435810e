#!/usr/bin/env bash
# Sets up the stand-ins for what this machine lacks (see README.md), then runs the command
# given, on $DISPLAY or on Xvfb where there is none:  stubs/standins.sh mono EvdaRio.exe
# Everything it makes lies in $EVDARIO_RUN (default /tmp/evdario); it leaves the checkout clean.
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
export EVDARIO_RUN=${EVDARIO_RUN:-/tmp/evdario}
run=$EVDARIO_RUN
mkdir -p "$run/printers"
sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
running() { [ -f "$run/$1.pid" ] && kill -0 "$(cat "$run/$1.pid")" 2>/dev/null; }

# Windows registry device map: Mono's file registry, one serial port and LPT1
export MONO_REGISTRY_PATH=$run/registry
devicemap=$MONO_REGISTRY_PATH/LocalMachine/hardware/devicemap
mkdir -p "$devicemap/serialcomm" "$devicemap/parallel ports"
printf '<values>\n<value name="\\Device\\Serial0"\ntype="string">%s</value>\n</values>\n' "$run/COM1" > "$devicemap/serialcomm/values.xml"
printf '<values>\n<value name="\\Device\\Parallel0"\ntype="string">\\DosDevices\\LPT1</value>\n</values>\n' > "$devicemap/parallel ports/values.xml"

# Serial printer and cable: a pty pair, the program's end COM1, what the printer gets in serial-printer.bin
if ! running cable; then
    socat pty,link="$run/COM1",rawer pty,link="$run/COM1.printer",rawer >/dev/null 2>&1 & echo $! > "$run/cable.pid"
    for i in $(seq 50); do [ -e "$run/COM1.printer" ] && break; sleep 0.1; done
    cat "$run/COM1.printer" >> "$run/serial-printer.bin" 2>/dev/null & echo $! > "$run/serial-printer.pid"
fi
# Modem lines for the pty (CTS, DSR and CD up)
gcc -shared -fPIC -o "$run/libmodemlines.so" "$stubs/modemlines.c" -ldl
export LD_PRELOAD=$run/libmodemlines.so${LD_PRELOAD:+:$LD_PRELOAD}

# Network printer: 127.0.0.1:9100, what it gets in network-printer.bin
if ! running network-printer; then
    socat -u TCP-LISTEN:9100,bind=127.0.0.1,reuseaddr,fork OPEN:"$run/network-printer.bin",creat,append >/dev/null 2>&1 & echo $! > "$run/network-printer.pid"
fi

# USB and parallel printers: files in a folder
touch "$run/printers/USB0" "$run/printers/USB1" "$run/printers/LPT1"
export EVDARIO_PRINTERS=$run/printers

# Windows print spooler: CUPS, with the raw queue POS80 printing to the network printer
lpstat -r 2>/dev/null | grep -q "is running" || $sudo cupsd
for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.1; done
$sudo lpadmin -p POS80 -E -v socket://127.0.0.1:9100
$sudo lpadmin -d POS80

[ $# -eq 0 ] && exit 0
if [ -n "$DISPLAY" ]; then exec "$@"; fi
exec xvfb-run -a -s "-screen 0 1024x768x24" "$@"
