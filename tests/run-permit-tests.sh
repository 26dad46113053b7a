#!/usr/bin/env bash
# Builds tests/Permit.Tests (net48) and runs it under Mono with xunit's net48 console runner.
# The HTTP test needs the permit web app running (009_WebApp/permit-web.sh start) at
# PERMIT_BASE_URL (default http://127.0.0.1:8080).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/Permit.Tests/Permit.Tests.csproj" -nologo -v q
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
# In an app domain of its own, so that Permit.Tests.dll.config (App.config) is the configuration
# the DAO tests read their connection from.
mono "$runner" "$here/Permit.Tests/bin/Debug/net48/Permit.Tests.dll"
