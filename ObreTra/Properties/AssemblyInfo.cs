using System.Reflection;

[assembly: AssemblyTitle("ObreTra")]
[assembly: AssemblyVersion("1.0.0.0")]
// LogHelper's logger is configured from the log4net section of ObreTra.exe.config.
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
