#!/usr/bin/env bash
# Stand-in for the Windows service control manager's registration: writes the service's
# ImagePath (quoted, as Windows keeps it) into Mono's file-based registry, where
# WinTools.GetServicePath reads it. Usage: stubs/register-service.sh [path to the service .exe]
set -euo pipefail
exe=$(realpath -m "${1:-$(dirname "$0")/../Renlaza.DBSynchronization.Service/bin/Debug/net48/Renlaza.DBSynchronization.Service.exe}")
csharp -e "Microsoft.Win32.Registry.SetValue(@\"HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Services\\RENLAZA Active Directory Sync\", \"ImagePath\", \"\\\"$exe\\\"\");"
echo "ImagePath = \"$exe\""
