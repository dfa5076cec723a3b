#!/bin/bash
# Builds the whole suite and runs its tests under Mono, with Xvfb for the forms.
set -e
cd "$(dirname "$0")"
dotnet build Suite.slnx -nologo -v q -clp:ErrorsOnly
export MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/tests/Suite.Tests.dll -parallel none "$@"
