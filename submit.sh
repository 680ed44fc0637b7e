#!/usr/bin/env bash
# Submits a document as the website does when a user uploads it: bash submit.sh <website name> <file>
set -uo pipefail
file=$(realpath "$2")
cd "$(dirname "$0")"
source stubs/services.sh
cd run/app && mono "$ROOT/stubs/SkylineSite/bin/Debug/net48/SkylineSite.exe" upload "$1" "$file" --db "$SITE_DB"
