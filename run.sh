#!/usr/bin/env bash
# ./run.sh test   builds the program, the stand-ins and the tests, and runs the tests
# ./run.sh start  starts the program with what it needs: the stand-in server, cupsd and its PDF queue, Xvfb where no display is set
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all

# The receipt printer: CUPS with the cups-pdf queue PDF; every print lands as a PDF in ~/PDF.
printer() {
  pgrep -x cupsd >/dev/null || cupsd
  for i in $(seq 20); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
  lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
}

dotnet build ixvinix.slnx -nologo -v q
printer

case "${1:-start}" in
test)
  runner=$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools -name xunit.console.exe | grep net472 | head -n 1)
  xml=$(mktemp)
  status=0
  timeout 900 xvfb-run -a -s "-screen 0 1280x900x24" mono "$runner" tests/ixvinix.Tests/bin/Debug/net48/ixvinix.Tests.dll -noshadow -xml "$xml" || status=$?
  passed=$(grep -o 'result="Pass"' "$xml" | wc -l); failed=$(grep -o 'result="Fail"' "$xml" | wc -l)
  echo "$passed passed, $failed failed"
  exit $status
  ;;
start)
  # The stand-in server for the back office, the fiscal service and e-invoices, unless one already listens.
  if ! (exec 3<>/dev/tcp/127.0.0.1/8088) 2>/dev/null; then
    mono stubs/server/bin/Debug/net48/ixvinix.server.exe http://127.0.0.1:8088/ stubs/server/data.json stubs/server/bin/state.json &
    sleep 1
  fi
  if [ -z "${DISPLAY:-}" ]; then
    Xvfb :77 -screen 0 1280x900x24 & export DISPLAY=:77
    sleep 1
  fi
  cd src/bin/Debug/net48 && exec mono ixvinix.exe
  ;;
esac
