#!/usr/bin/env bash
# Sets, in Mono's registry, the values a Windows host with .NET 4.8 and the VC++ 2015-2019 x64
# runtime holds, which ObreTra's environment checks (CheckNet4Driver, CheckCplusplus2019Driver) read.
csharp -e '
var lm = Microsoft.Win32.Registry.LocalMachine;
using (var k = lm.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full")) k.SetValue("Version", "4.8.04084");
using (var k = lm.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\VC_Redist_x64_14.29")) k.SetValue("DisplayName", "Microsoft Visual C++ 2015-2019 Redistributable (x64) - 14.29.30133");
'
