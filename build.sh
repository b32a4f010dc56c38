#!/usr/bin/env bash
# Builds the native Windows API stand-in and every project into out/ (the install folder).
set -euo pipefail
cd "$(dirname "$0")"
make -C stubs/winapi
dotnet build FenteRa.SeldaNor.sln -nologo -v q
