#!/usr/bin/env bash
# Builds tests/Permit.Tests (net48) and runs it under Mono with xunit's net48 console runner.
# The HTTP test needs the permit web app running (009_WebApp/permit-web.sh start) at
# PERMIT_BASE_URL (default http://127.0.0.1:8080).
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
dotnet build "$here/Permit.Tests/Permit.Tests.csproj" -nologo -v q
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48
bin=$here/Permit.Tests/bin/Debug/net48
# The runner runs beside the tests in its own domain (Mono may crash unloading a second one), with
# Permit.Tests.dll.config (App.config) as its configuration, which the DAO tests read their
# connection from.
cp "$runner"/xunit.console.exe "$runner"/xunit.runner.*.dll "$bin"/
cp "$bin/Permit.Tests.dll.config" "$bin/xunit.console.exe.config"
mono "$bin/xunit.console.exe" "$bin/Permit.Tests.dll" -noappdomain
