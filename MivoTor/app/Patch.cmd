#!/bin/sh
# Copies the unpacked update (update/worker) over the program folder and starts the program again.
cd "$(dirname "$0")"
sleep 2
cp -r update/worker/. .
rm -rf update/worker
exec mono MivoTor.exe
