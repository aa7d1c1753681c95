#!/usr/bin/env bash
# Starts the example host app with what it needs from stubs/: builds, starts the server stand-in
# on 127.0.0.1, writes cr_uwp_client_config.cfg pointing at it into the app's temporary folder,
# creates the crash dump folder and has .NET write the crash dump there (standing in for Windows
# Error Reporting's LocalDumps), runs the app in the foreground, and stops the server at its end.
# Usage: bash example/start.sh [locale] [HB session id] [silent send] [notice shown]
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
dotnet build "$root/CrashReporter.slnx" -nologo -v quiet "-clp:ErrorsOnly;NoSummary" >&2
app="$root/example/CrashReporter.Example/bin/Debug/net10.0"

# The app's folder is <LocalApplicationData>/Packages/<package family name>, the family name
# being the manifest's name and the publisher id: the first 64 bits of the SHA-256 of the UTF-16
# publisher, in 13 base-32 characters.
manifest="$(cat "$app/AppxManifest.xml")"
name="$(sed -n 's/.*<Identity Name="\([^"]*\)".*/\1/p' <<< "$manifest")"
publisher="$(sed -n 's/.*Publisher="\([^"]*\)".*/\1/p' <<< "$manifest")"
display="$(sed -n 's/.*<DisplayName>\(.*\)<\/DisplayName>.*/\1/p' <<< "$manifest")"
bits=$((16#$(printf '%s' "$publisher" | iconv -t UTF-16LE | sha256sum | cut -c1-16)))
alphabet=0123456789abcdefghjkmnpqrstvwxyz
id=""
for shift in 59 54 49 44 39 34 29 24 19 14 9 4; do
    id+=${alphabet:$(( (bits >> shift) & 31 )):1}
done
id+=${alphabet:$(( (bits << 1) & 31 )):1}
package="${XDG_DATA_HOME:-$HOME/.local/share}/Packages/${name}_$id"

uploads="${TMPDIR:-/tmp}/crashreporter-server"
log="$(mktemp)"
dotnet "$root/stubs/CrashServer/bin/Debug/net10.0/CrashServer.dll" 0 "$uploads" > "$log" 2>&1 &
server=$!
trap 'kill $server 2> /dev/null; rm -f "$log"' EXIT
until url="$(grep -o 'http://127.0.0.1:[0-9]*' "$log")"; do
    kill -0 $server || { cat "$log" >&2; exit 1; }
    sleep 0.2
done
echo "Server stand-in on $url, storing uploads in $uploads" >&2

mkdir -p "$package/TempState" "$package/CrashLogs/CrashDumps"
printf 'UploadUrl=%s/headlights/FileDataCaptureServlet\nDeleteSuccessfullySentFiles=true\nCRCNUrl=%s\n' "$url" "$url" > "$package/TempState/cr_uwp_client_config.cfg"
export DOTNET_DbgEnableMiniDump=1
export DOTNET_DbgMiniDumpName="$package/CrashLogs/CrashDumps/$display.exe.%p.dmp"
dotnet "$app/CrashReporter.Example.dll" "$@"
