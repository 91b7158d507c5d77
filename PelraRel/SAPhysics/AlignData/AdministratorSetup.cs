/*
 * Checks and grants access to the database data directory, and starts, stops or probes the Windows
 * services that host the database. Directory rights are granted in one of two ways: an external
 * ACL tool grants them to the SQL user group that WMI finds, or DirectorySecurity grants them to
 * NETWORK SERVICE. LegacyCheckPermissionOnDataDirectory chains these steps: it finds the data
 * folder through the registry, grants rights, and starts the legacy service only if a grant was
 * just made. Every method is static and writes progress to the shared m_Log buffer. Most methods
 * catch their own exceptions and report failure through a return value or the log.
 */
using System;
using System.Management;
using System.Diagnostics;
using System.ServiceProcess;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using PelraRel.Physics.Logging;
using System.Text.RegularExpressions;
using System.Security.AccessControl;
using System.Security.Principal;

namespace PelraRel.SAPhysics.AlignData
{
    public class AdministratorSetup
    {
        /// <summary>
        /// Being static and public, this one buffer collects entries from every call by any caller,
        /// and nothing in this class clears it.
        /// </summary>
        public static StringBuilder m_Log = new StringBuilder();

        public static string GetSQLUserName()
        {
            string userName = "";
            // WMI query for local groups whose names begin with the prefix and end with the
            // instance suffix, since % in a WQL LIKE matches any run of characters.
            ManagementObjectSearcher q = new ManagementObjectSearcher("Select * from Win32_Group WHERE LocalAccount = True and NAME LIKE 'SQLServer2005MSSQLUser%SQLPHYSICS'");
            foreach (ManagementObject mo in q.Get())
            {
                // When several groups match, each pass overwrites the name, so the last group that
                // WMI returns is the one used.
                userName = mo["Name"].ToString(); 
            }
            // This throws instead of returning empty, so the caller must handle the exception.
            // LegacySetPermissionsOnDirectory's catch turns it into a false result.
            if (string.IsNullOrEmpty(userName))
            { 
                throw new Exception("SQLServer2005MSSQLUser does not exist, Check the SQL Server configuration"); 
            }
            return userName;
        }

        /// <summary>
        /// The old way of setting the directory is no longer valid, as it instead just sets the OWNER and not the associated rights.
        /// This leads to errors in starting / accessing the database
        /// </summary>
        /// <param name="path"></param>
        public static bool LegacySetPermissionsOnDirectory(string path)
        {
            try
            {
                string m_sqlUserName = GetSQLUserName();
                // The tool is looked for in three places, in order: relative to the physics
                // install path, then the current working directory, then the bare file name, which
                // process start-up resolves through the normal executable search.
                string m_setACL_pathToTool = Physics.PhysicsPath.Instance.Path + @"..\..\ConvertXMLtoDatabase\setacl.exe";
                if (!System.IO.File.Exists(m_setACL_pathToTool))
                {
                    // For early self testing, assume the tool is in the executable folder...
                    m_setACL_pathToTool = System.IO.Directory.GetCurrentDirectory() + @"\setacl.exe";
                    if (!System.IO.File.Exists(m_setACL_pathToTool))
                    {
                        // For non-intallation testing 
                        m_setACL_pathToTool = "setACl.exe";
                    }
                }
                ProcessStartInfo startInfo = new ProcessStartInfo(m_setACL_pathToTool);
                startInfo.CreateNoWindow = false;
                startInfo.WindowStyle = ProcessWindowStyle.Normal;
                Regex re = new Regex(@"\\");
                path = re.Replace(path, @"\");
                // Without this step, a path such as C:\Data\ would be quoted as "C:\Data\" and,
                // under the usual Windows argument parsing, the backslash would escape the closing
                // quote.
                re = new Regex(@"\\$");
                path = re.Replace(path, ""); // Remove trailing backslash if present.

                // The first run only lists the directory's ACL, so its text can be searched for
                // the group name.
                startInfo.Arguments = "-on \"" + path + "\" -ot file -actn list";
                Process myProcess = new Process();

                myProcess.StartInfo = startInfo;
                // UseShellExecute must be false before RedirectStandardOutput can be used.
                myProcess.StartInfo.UseShellExecute = false;
                myProcess.StartInfo.CreateNoWindow = true;
                myProcess.StartInfo.RedirectStandardOutput = true;

                myProcess.Start();

                // All output is read before WaitForExit so that the child cannot block on a full
                // pipe, which would hang both processes.
                string output = myProcess.StandardOutput.ReadToEnd();
                myProcess.WaitForExit();

                // This is a plain substring test: any mention of the group name in the listing
                // counts as already granted.
                if (!output.Contains(m_sqlUserName))
                {
                    // The same startInfo is reused with new arguments that add a full-control
                    // entry for the group.
                    startInfo.Arguments = "-on \"" + path + "\" -ot file -actn ace -ace n:" + m_sqlUserName + ";p:full";
                    Process myProcess2 = new Process();

                    myProcess2.StartInfo = startInfo;
                    myProcess2.StartInfo.UseShellExecute = false;
                    myProcess2.StartInfo.CreateNoWindow = true;
                    myProcess2.StartInfo.RedirectStandardOutput = true;
                    myProcess2.Start();
                    output = myProcess2.StandardOutput.ReadToEnd();
                    System.Diagnostics.Debug.WriteLine("Output:");
                    System.Diagnostics.Debug.WriteLine(output);

                    myProcess2.WaitForExit();
                    // True only means a grant was attempted. The tool's exit code is not checked,
                    // and its output only goes to the debug listener.
                    return true;
                }
                // False covers both an entry that already exists and, through the catch below, any
                // failure, such as a missing group or tool.
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Allows the database service (NETWORK SERVICE by default) to read and write to the database files.
        /// </summary>
        /// <param name="desiredDir"></param>
        /// <param name="log"></param>
        public static void SetDataDirectoryPermissions(System.IO.DirectoryInfo desiredDir, StringBuilder log)
        {
            try
            {
                DirectorySecurity sec = desiredDir.GetAccessControl();
                // Passing true, true returns both explicit and inherited rules, with identities
                // translated to account names.
                AuthorizationRuleCollection accessRules = sec.GetAccessRules(true, true, typeof(NTAccount)); // only those with NTAccount credentials.

                FileSystemAccessRule specificAccessRule = null;
                foreach (FileSystemAccessRule rule in accessRules)
                {
                    // Only the first rule whose identity contains this text, ignoring case, is
                    // examined. For example, NT AUTHORITY\NETWORK SERVICE matches.
                    if (rule.IdentityReference.Value.IndexOf("Network service", StringComparison.InvariantCultureIgnoreCase) > -1)
                    {
                        specificAccessRule = rule;
                        break;
                    }
                }

                // HasFlag needs every bit of FullControl, so a rule that grants only Modify fails
                // this test and a new rule is added.
                if (specificAccessRule != null && (specificAccessRule.FileSystemRights.HasFlag(FileSystemRights.FullControl)))
                {
                    // If we already have the rights, we don't need to do anything.
                    return;
                }

                // The container and object inheritance flags, with PropagationFlags.None, apply
                // the grant to the directory itself and to the subfolders and files beneath it.
                sec.AddAccessRule(new FileSystemAccessRule("Network Service", FileSystemRights.FullControl,
                                                        InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                                                        PropagationFlags.None, AccessControlType.Allow));

                // Changes made to sec take effect only once they are written back here.
                desiredDir.SetAccessControl(sec);
            }
            catch (Exception ex)
            {
                // Failures reach only the caller's log; the method does not throw.
                log.AppendLine("Unable to set access control for data directory: " + ex.Message);
            }

        }

        public static void LegacyCheckPermissionOnDataDirectory()
        {
            try
            {
                m_Log.Append("CheckPermissionOnDataDirectory" + Environment.NewLine);
                string sql = "SOFTWARE\\Microsoft\\Microsoft SQL Server\\Instance Names\\SQL";
                string dataDir;
                string instanceName;
                // On Windows version 6.1 or later, the 32-bit registry view is opened explicitly,
                // so the instance entry is read from the 32-bit hive even in a 64-bit process.
                // Older systems use RegistryAccess instead.
                if (Environment.OSVersion.Version.CompareTo(new Version(6, 1)) >= 0)
                {
                    Microsoft.Win32.RegistryKey localKey =
 Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine,
 Microsoft.Win32.RegistryView.Registry32);
                    // If the key is absent, OpenSubKey returns null, so the next line throws and
                    // the outer catch logs it.
                    localKey = localKey.OpenSubKey(sql);
                    instanceName = localKey.GetValue("SQLPhysics") as string;
                    // The SQLPhysics value names the instance folder. For example, a value of
                    // InstX gives ...\Microsoft SQL Server\InstX\MSSQL\Data\.
                    dataDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + "\\Microsoft SQL Server\\" + instanceName + "\\MSSQL\\Data\\";
                }
                else
                {
                    instanceName = Physics.RegistryAccess.Instance.GetRegistryValue(sql, "SQLPhysics") as
                            string;
                    dataDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Microsoft SQL Server\\" + instanceName + "\\MSSQL\\Data\\";
                }
                // The service is started only when a new ACL entry was just written. If the entry
                // already existed or the grant failed, the method stops here.
                bool wasSet = LegacySetPermissionsOnDirectory(dataDir);
                if (!wasSet)
                {
                    return;
                }
                string serviceName = "MSSQL$SQLPHYSICS";
                m_Log.Append("Service: " + serviceName + Environment.NewLine);
                ServiceController myService = new ServiceController(serviceName);
                string serviceStatus;
                try
                {
                    // Reading Status throws when the service is not installed, so this read also
                    // serves as an existence check.
                    serviceStatus = myService.Status.ToString();
                }
                catch (Exception ex)
                {
                    m_Log.Append("Service not found. It is probably not installed. [exception=" + ex.Message +
"]" + Environment.NewLine);
                    return;
                }
                if (myService.Status.Equals(ServiceControllerStatus.Stopped) |
 myService.Status.Equals(ServiceControllerStatus.StopPending))
                {
                    try
                    {
                        m_Log.Append("Starting the service..." + Environment.NewLine);
                        myService.Start();
                        // Waits at most ten seconds for the service to reach Running.
                        myService.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 10));
                        m_Log.Append("The service is now " + myService.Status.ToString() + Environment.NewLine);
                    }
                    catch (Exception ex)
                    {
                        // A TimeoutException from WaitForStatus is also caught here.
                        m_Log.Append("Error in starting the service: " + ex.Message + Environment.NewLine);
                    }
                }
            }
            catch (Exception exc1)
            {
                // Any other failure, including a failed registry lookup, writes the full exception
                // text to the log.
                m_Log.Append(exc1.ToString());
            }
        }

        /// <summary>
        /// An function to ensure the database services are running to access the database.
        /// </summary>
        /// <param name="includeLegacyDBService">Include "MSSQL$SQLPHYSICS", otherwise SQLPhysics."</param>
        public static bool StartSQLServer(bool includeLegacyDBService = false)
        {
            // Services are found by listing all installed services rather than by building a
            // controller for each name, so a missing service is simply absent from the list.
            List<ServiceController> serviceControllerList = new List<ServiceController>();
            string serviceName = "MSSQL$SQLPHYSICS";
            string serviceNameAlt = "SQLPhysics";
            bool foundNewService = false;
            bool result = true;
            foreach (ServiceController serv in ServiceController.GetServices())
            {
                // The legacy service is collected only on request. The SQLPhysics service is
                // always collected, and finding it sets foundNewService.
                if (includeLegacyDBService)
                {
                    if (serv.ServiceName.Equals(serviceName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        serviceControllerList.Add(serv);
                    }
                }
                if (serv.ServiceName.Equals(serviceNameAlt, StringComparison.InvariantCultureIgnoreCase))
                {
                    serviceControllerList.Add(serv);
                    foundNewService = true;
                }

            }

            foreach (ServiceController myService in serviceControllerList)
            { 
                try
                {
                    // Only stopped or stop-pending services are started. Services that are
                    // running, starting or paused are left alone.
                    if (myService.Status.Equals(ServiceControllerStatus.Stopped) ||
                        myService.Status.Equals(ServiceControllerStatus.StopPending))
                    {
                        try
                        {
                            m_Log.Append("Starting the service..." + Environment.NewLine);
                            myService.Start();
                            // Waits at most ten seconds; a slower start raises TimeoutException.
                            myService.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 10));
                            m_Log.Append("The service is now " + myService.Status.ToString() + Environment.NewLine);
                        }
                        catch (System.ServiceProcess.TimeoutException)
                        {
                            m_Log.AppendLine("Timeout starting service: " + myService.DisplayName);
                            PhysicsTrace.PostToLog(EventLogEntryType.Warning, "Timeout starting database service: {0}", myService.DisplayName);
                            // A timeout counts as failure only for SQLPhysics. A slow-starting
                            // legacy service leaves result unchanged.
                            if (myService.ServiceName.Equals(serviceNameAlt, StringComparison.InvariantCultureIgnoreCase))
                            {
                                result = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            m_Log.Append("Error in starting the service: " + ex.Message + Environment.NewLine);
                            PhysicsTrace.PostToLog(EventLogEntryType.Error, "Error starting database server ({0}): {1}", myService.DisplayName, ex.Message);
                            // Any other start error fails the result, whichever service raised it.
                            result = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_Log.Append("Exception restarting SQL Server" +
    "[exception=" + ex.Message + "]" + Environment.NewLine);
                    PhysicsTrace.PostToLog(EventLogEntryType.Error, "Exception restarting databse server ({0}): {1}", myService.DisplayName, ex.Message);
                    // Errors caught here, such as a failed read of Status, again fail the result
                    // only for SQLPhysics.
                    if (myService.ServiceName.Equals(serviceNameAlt, StringComparison.InvariantCultureIgnoreCase))
                    {
                        result = false;
                    }
                }
            }
                // If no service was found, result stays true, and the absence is only logged. For
                // example, with neither service installed the method returns true and logs "Unable
                // to find database services".
                if (serviceControllerList.Count == 0)
                {
                    m_Log.Append("Unable to find database services");

                }
                else if (!foundNewService)
                {
                    m_Log.Append("MariaDB service not found");
                }
            return result;
        }

        public static ServiceController StopSQLServer()
        {
            ServiceController myService = null;
            try
            {
                string serviceName = "SQLPHYSICS";
                m_Log.Append("Service: " + serviceName + Environment.NewLine);
                myService = new ServiceController(serviceName);
                string serviceStatus;
                try
                {
                    // Reading Status serves as an existence probe; if the service is missing, the
                    // method returns null.
                    serviceStatus = myService.Status.ToString();
                }
                catch (Exception ex)
                {
                    m_Log.Append("Service not found. It is probably not installed. [exception=" + ex.Message +
                        "]" + Environment.NewLine);

                    return null;
                }
                if (myService.Status.Equals(ServiceControllerStatus.Running))
                {
                    myService.Stop();
                    // No timeout is given, so this call blocks until the service reports Stopped.
                    myService.WaitForStatus(ServiceControllerStatus.Stopped);
                }
                serviceStatus = myService.Status.ToString();
                m_Log.Append("Service status : " + serviceStatus + Environment.NewLine);


            }
            catch (Exception ex)
            {
                m_Log.Append("Exception restarting SQL Server" +
                    "[exception=" + ex.Message + "]" + Environment.NewLine);
            }
            // The controller is returned whether or not the service was running, and also after an
            // exception caught above, because myService is assigned early. It is null only if the
            // service was not found or the controller could not be created.
            return myService;
        }

        public static bool CheckForLegacyServerRunning()
        {
            try
            {
                string serviceName = "MSSQL$SQLPHYSICS";
                m_Log.Append("Service: " + serviceName + Environment.NewLine);
                ServiceController[] services = ServiceController.GetServices();
                // A service that is not installed is simply not found, and the method returns
                // false without an exception.
                var service = services.Where(serv => serv.ServiceName.Equals(serviceName, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (service == null)
                { return false; }
                string myService;
                try
                {
                    // If reading Status throws, the service is treated as not running.
                    myService = service.Status.ToString();
                }
                catch (Exception)
                {
                    return false;
                }
                // Only Running counts. StartPending and every other state give false.
                if (service.Status.Equals(ServiceControllerStatus.Running))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // Every failure gives false, so a caller cannot tell "not running" apart from
                // "could not check".
                return false;
            }
        }
    }
}
