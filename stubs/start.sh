#!/usr/bin/env bash
# Starts the configurator with the display stand-in on a serial line: builds what is missing (the
# program, the display and BatchISP stand-ins, the pty shim), joins the display stand-in to a
# pseudo-terminal linked as /dev/ttyUSBn (socat), hands the WMI stand-in that port, runs the program
# under Mono with the pty shim preloaded, and stops the stand-in when the program ends.
# Usage: stubs/start.sh [display type: LCD (default), LedMatrix, OLED, LCD128x64] [flash file]
set -euo pipefail
type=${1:-LCD}
flash=$(realpath -m "${2:-${HOME:-/tmp}/display-flash.bin}")
cd "$(dirname "$0")/.."

exe=src/RVDL102Configurator/bin/Debug/net48/RVDL102Configurator.exe
device=stubs/DisplayDevice/bin/Debug/net48/DisplayDevice.exe
shim=$PWD/stubs/bin/ptyshim.so

[ -f "$exe" ] || dotnet build src/RVDL102Configurator
[ -f "$device" ] || dotnet build stubs/DisplayDevice
[ -f stubs/BatchISP/bin/Debug/net48/BatchISP.exe ] || dotnet build stubs/BatchISP
[ -f "$shim" ] || { mkdir -p stubs/bin && gcc -shared -fPIC -o "$shim" stubs/ptyshim.c -ldl; }

n=0
while [ -e "/dev/ttyUSB$n" ] || [ -L "/dev/ttyUSB$n" ]; do n=$((n + 1)); done
port=/dev/ttyUSB$n
fifo=$(mktemp -u "${TMPDIR:-/tmp}/display-cards.XXXXXX")
mkfifo "$fifo"

socat PTY,link="$port",raw,echo=0 EXEC:"mono $device $type $flash $fifo" &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null; rm -f "$fifo"' EXIT
while [ ! -e "$port" ]; do
    kill -0 $socat_pid
    sleep 0.1
done

echo "Display stand-in ($type, flash $flash) on $port"
echo "RFID card reader: echo 0A1B2C3D > $fifo"
WMI_SERIAL_PORTS="$port=AT32UC3 display stand-in ($port)" LD_PRELOAD=$shim mono "$exe"
