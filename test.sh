#!/usr/bin/env bash
# Installs what is missing, builds the program, the device library's stand-in and the tests,
# and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")"
packages="mono-devel libmono-system-windows-forms4.0-cil xvfb xauth"
if ! dpkg -s $packages >/dev/null 2>&1; then
    sudo=$([ "$(id -u)" = 0 ] || echo sudo)
    $sudo apt-get update
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y --no-install-recommends $packages
fi
gcc -shared -fPIC -Wall -o stubs/libCP210xManufacturing.so stubs/CP210xManufacturing.c
dotnet build tests/LI_Communicator.Tests.csproj
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
LD_LIBRARY_PATH="$PWD/stubs" MONO_IOMAP=all MONO_REGISTRY_PATH="$(mktemp -d)" \
    xvfb-run -a mono "$runner" tests/bin/Debug/net48/LI_Communicator.Tests.dll -noshadow -parallel none
