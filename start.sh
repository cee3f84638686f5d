#!/bin/bash
# Starts TimeTraveler under Mono with the stand-ins from stubs/ (see README). Arguments go to
# the program. State (registry, recorded speech, clock and zone changes) is kept in
# $TIMETRAVELER_STATE, by default ~/.timetraveler.
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=$here/src/bin/Debug/net48
state=${TIMETRAVELER_STATE:-$HOME/.timetraveler}
if [ ! -f "$out/TimeTraveler.exe" ] || [ ! -f "$here/stubs/TimeZoneKeys/bin/Debug/net48/TimeZoneKeys.exe" ]; then
    dotnet build "$here/src/TimeTraveler.csproj" >&2
    dotnet build "$here/stubs/TimeZoneKeys/TimeZoneKeys.csproj" >&2
fi
if [ -z "$DISPLAY" ]; then
    export DISPLAY=:${TIMETRAVELER_DISPLAY:-97}
    Xvfb "$DISPLAY" -screen 0 1280x1024x24 >/dev/null 2>&1 &
    sleep 1
fi
mkdir -p "$state/registry" "$state/speech" "$state/kernel32" "$state/Windows/system32" "$state/bin"
cp -r "$here/stubs/Windows/Media" "$state/Windows/"
cp "$here/stubs/tzedit" "$state/bin/tzedit.exe"
export PATH=$state/bin:$PATH
export MONO_IOMAP=all
export MONO_REGISTRY_PATH=$state/registry
export SystemRoot=$state/Windows
export TIMETRAVELER_SPEECH=$state/speech
export TIMETRAVELER_KERNEL32=$state/kernel32
export TIMETRAVELER_STUBS_LOG=$state/stubs.log
export MONO_HELP_VIEWER=$here/stubs/help-viewer
mono "$here/stubs/TimeZoneKeys/bin/Debug/net48/TimeZoneKeys.exe" >&2
# The network time server is this machine's until the user picks another.
node=$HOME/.mono/registry/CurrentUser/software/dalnerix/timetraveler
if [ ! -f "$node/values.xml" ]; then
    mkdir -p "$node"
    printf '<values>\n<value name="ServerName"\ntype="string">127.0.0.1</value>\n</values>\n' > "$node/values.xml"
fi
exec mono "$out/TimeTraveler.exe" "$@"
