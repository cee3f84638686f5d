#!/bin/bash
# Installs what is missing, builds, and runs all the tests under Xvfb (see README).
set -e
here=$(cd "$(dirname "$0")" && pwd)
cd "$here"
need=""
command -v mono >/dev/null && [ -d /usr/lib/mono/4.5 ] && command -v csc >/dev/null || need="$need mono-devel"
[ -e /usr/lib/libgdiplus.so ] || [ -e /usr/lib/x86_64-linux-gnu/libgdiplus.so.0 ] || need="$need libgdiplus"
command -v Xvfb >/dev/null || need="$need xvfb"
command -v espeak-ng >/dev/null || need="$need espeak-ng"
command -v chronyd >/dev/null || need="$need chrony"
command -v gcc >/dev/null || need="$need gcc"
command -v xdotool >/dev/null || need="$need xdotool"
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build tests/TimeTraveler.Tests.csproj
dotnet build stubs/TimeZoneKeys/TimeZoneKeys.csproj

state=$(mktemp -d)
cleanup() {
    [ -n "$xvfb" ] && kill $xvfb 2>/dev/null
    [ -n "$chronyd" ] && kill $chronyd 2>/dev/null
    rm -rf "$state"
}
trap cleanup EXIT
# A display of the tests' own.
export DISPLAY=:${TEST_DISPLAY:-98}
Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 & xvfb=$!
# An SNTP server on this machine that never touches the clock.
printf 'local stratum 8\nallow 127.0.0.1\nbindaddress 127.0.0.1\nport 123\ncmdport 0\npidfile %s/chronyd.pid\ndriftfile %s/drift\n' "$state" "$state" > "$state/chrony.conf"
chronyd -x -d -f "$state/chrony.conf" >/dev/null 2>&1 & chronyd=$!
sleep 1
mkdir -p "$state/home" "$state/registry" "$state/speech" "$state/kernel32" "$state/Windows/system32" "$state/bin"
cp stubs/tzedit "$state/bin/tzedit.exe"
export PATH=$state/bin:$PATH
cp -r stubs/Windows/Media "$state/Windows/"
export NUGET_PACKAGES=${NUGET_PACKAGES:-$HOME/.nuget/packages} DOTNET_CLI_HOME=$HOME
export HOME=$state/home
export MONO_IOMAP=all MONO_REGISTRY_PATH=$state/registry SystemRoot=$state/Windows
export TIMETRAVELER_SPEECH=$state/speech TIMETRAVELER_KERNEL32=$state/kernel32 TIMETRAVELER_STUBS_LOG=$state/stubs.log
export MONO_HELP_VIEWER=$here/stubs/help-viewer
mono stubs/TimeZoneKeys/bin/Debug/net48/TimeZoneKeys.exe
# The program finds its Sounds folder beside the executable, here the test host.
for host in "$(dirname "$(readlink -f "$(command -v dotnet)")")"/sdk/*/TestHostNetFramework; do
    mkdir -p "$host/Sounds" && cp src/Sounds/*.wav "$host/Sounds/"
done
dotnet test tests/TimeTraveler.Tests.csproj --no-build "$@"
