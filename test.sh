#!/bin/bash
# Builds the whole suite and runs its tests under Mono, with Xvfb for the forms.
# Extra arguments go to the xunit console runner (e.g. -class Suite.Tests.AlvorioData.AlvorioDataTests).
set -e
cd "$(dirname "$0")"
dotnet build Suite.slnx -nologo -v q -clp:ErrorsOnly
export MONO_IOMAP=all
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
status=0
# A home of its own per run: Mono keeps the file dialog's last folder there (~/.mono/mwf_config),
# and a folder a former run left behind and that is gone since stops its open button.
home=$(mktemp -d)
HOME=$home xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/tests/Suite.Tests.dll -parallel none -xml bin/tests/results.xml "$@" || status=$?
rm -rf "$home"
python3 -c "import sys,xml.etree.ElementTree as E; a=E.parse(sys.argv[1]).getroot().find('assembly'); print(a.get('passed')+' passed, '+a.get('failed')+' failed')" bin/tests/results.xml
exit $status
