#!/usr/bin/env bash
# Install step on this machine (run once, as root, after build.sh): what an installer does on Windows.
# - the server settings file the programs need before their first download, in DataRootFolder;
# - the .NET Framework setup key that the dashboard reads, written into Mono's registry.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p /usr/share/SeldaNor
[ -f /usr/share/SeldaNor/AFSettings.xml ] || cp src/FenteRa.SeldaNor.DortaRen/AFSettings.xml /usr/share/SeldaNor/
csharp -e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full").SetValue("Release", 528040, Microsoft.Win32.RegistryValueKind.DWord);'
