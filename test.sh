#!/usr/bin/env bash
# Builds the solution and runs both test projects; exits non-zero on any failure.
set -uo pipefail
cd "$(dirname "$0")"

# What a clean machine lacks: Mono (with libgdiplus) runs the net48 code, Xvfb its screens; the
# agent's Linux classes read the machine with dmidecode, lshw, fdisk, smartctl, lspci, lsusb and
# modinfo, reload the removable-media rules with udevadm, and the read-only rule runs hdparm.
tools="mono xvfb-run dmidecode lshw fdisk smartctl lspci lsusb modinfo udevadm hdparm"
if [ "$(command -v $tools | wc -l)" -lt $(echo $tools | wc -w) ] || ! ldconfig -p | grep -q libgdiplus; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq && apt-get install -y -qq mono-devel libgdiplus xvfb \
    dmidecode lshw fdisk smartmontools pciutils usbutils kmod udev hdparm >/dev/null || exit 1
fi
export MONO_IOMAP=all
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

dotnet build Talsaria.Helpdesk.sln -nologo -v q || exit 1

# The winget stand-in answers for the winget command, its installs kept in a fresh state folder;
# the systemctl stand-in for systemd's, which is not running here, its unit states kept the same way.
export PATH="$PWD/stubs/winget:$PWD/stubs/systemctl:$PATH" WINGET_STUB_STATE="$(mktemp -d)" SYSTEMCTL_STUB_STATE="$(mktemp -d)"

passed=0; failed=0; status=0
log=$(mktemp)
dotnet test tests/Talsaria.Helpdesk.Agente.Tests --no-build -nologo 2>&1 | tee "$log"
[ "${PIPESTATUS[0]}" -eq 0 ] || status=1
p=$(grep -oE 'Passed: +[0-9]+' "$log" | awk '{s+=$2} END {print s+0}'); f=$(grep -oE 'Failed: +[0-9]+' "$log" | awk '{s+=$2} END {print s+0}')
passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0}))

# The Windows Forms generation's tests run under Mono with the xunit console runner.
legacy=tests/Talsaria.Helpdesk.Tests
if [ -d "$legacy" ]; then
  runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
  xvfb-run -a mono "$runner" "$legacy/bin/Debug/net48/Talsaria.Helpdesk.Tests.dll" -noshadow 2>&1 | tee "$log"
  [ "${PIPESTATUS[0]}" -eq 0 ] || status=1
  # The console runner's summary gives Total, Errors, Failed and Skipped, not Passed.
  t=$(grep -oE 'Total: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+'); f=$(grep -oE 'Failed: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
  e=$(grep -oE 'Errors: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+'); s=$(grep -oE 'Skipped: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
  p=$(( ${t:-0} - ${f:-0} - ${e:-0} - ${s:-0} )); f=$(( ${f:-0} + ${e:-0} ))
  passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0}))
fi
rm -f "$log"; rm -rf "$WINGET_STUB_STATE" "$SYSTEMCTL_STUB_STATE"
echo "tests: $passed passed, $failed failed"
exit $status
