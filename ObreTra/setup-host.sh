#!/usr/bin/env bash
# Sets, in Mono's registry, the values a Windows host with .NET 4.8 and the VC++ 2015-2019 x64
# runtime holds, which ObreTra's environment checks (CheckNet4Driver, CheckCplusplus2019Driver) read,
# and the HardwarePath physics setting (the shipped hardware description). Run after the build.
cd "$(dirname "$0")"
bin="$(pwd)/bin/Debug/net48"
csharp -r:"$bin/PelraRel.dll" -e '
var lm = Microsoft.Win32.Registry.LocalMachine;
using (var k = lm.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full")) k.SetValue("Version", "4.8.04084");
using (var k = lm.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\VC_Redist_x64_14.29")) k.SetValue("DisplayName", "Microsoft Visual C++ 2015-2019 Redistributable (x64) - 14.29.30133");
// The physics key is the one RegistryAccess reads: taken from its constructor'"'"'s first string literal.
var ctor = typeof(PelraRel.Physics.RegistryAccess).GetConstructor(Type.EmptyTypes);
var il = ctor.GetMethodBody().GetILAsByteArray();
string physicsKey = ctor.Module.ResolveString(BitConverter.ToInt32(il, Array.IndexOf(il, (byte)0x72) + 1));
using (var k = lm.CreateSubKey(physicsKey)) k.SetValue("HardwarePath", "'"$bin"'/Basicsconfig/HardwareInfo/");
'
