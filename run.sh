#!/usr/bin/env bash
# Runs a command while the stand-in normalization service (stubs/PNService) listens on
# localhost:8085, as App.config expects, and stops the service after it: bash run.sh COMMAND...
mono "$(dirname "$0")/stubs/PNService/bin/Debug/net48/PNServiceStub.exe" &
service=$!
trap 'kill $service' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/8085) 2>/dev/null; do
    kill -0 $service || exit 1
    sleep 0.2
done
"$@"
