#!/usr/bin/env bash
# Starts the academy service stand-in, then the app on the stand-in phone pointed at it.
# The service's log, with its SMS lines, goes to courses-service.log; the service ends when the app quits.
set -e
cd "$(dirname "$0")"
dotnet build mRegistration.slnx -nologo -v q > /dev/null || { echo "the build failed: run dotnet build mRegistration.slnx" >&2; exit 1; }
port=${COURSES_SERVICE_PORT:-5080}
dotnet stubs/CoursesService/bin/Debug/net10.0/CoursesService.dll --urls "http://127.0.0.1:$port" --Logging:LogLevel:Default=Warning > courses-service.log 2>&1 &
service=$!
trap 'kill $service' EXIT
for i in $(seq 100); do (echo > "/dev/tcp/127.0.0.1/$port") 2> /dev/null && break; sleep 0.2; done
COURSES_SERVICE_URL="http://127.0.0.1:$port/CoursesService.asmx" dotnet stubs/Phone/bin/Debug/net10.0/Phone.dll
