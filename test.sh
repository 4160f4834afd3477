#!/bin/bash
# Builds everything and runs the test program under Mono.
set -e
cd "$(dirname "$0")"
dotnet build ClassLibRalteVia.slnx
mono tests/ClassLibRalteVia.Tests/bin/Debug/net48/ClassLibRalteVia.Tests.exe
