using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Xml.Linq;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.DataProvider.MySql;
using MySql.Data.MySqlClient;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData.Properties;

namespace PelraRel.SAPhysics.AlignData
{
    /// <summary>
    /// The one access point to the alignment data. It owns the linq2db connection to the database
    /// that stores the cal tables (connection string from the AlignDataConnectionString setting)
    /// and the cal files listed in AlignData.xml of the install align-data folder.
    /// </summary>
    /// <remarks>
    /// AlignData.xml holds one element per cal file; the element name is the cal file class
    /// (BasicCalFile, StringCalFile, ...) and each attribute sets the property of that name, for
    /// example &lt;BasicCalFile FileName="VCOSensitivity" FileNameExtension=".cal" /&gt;. List
    /// properties (FamilyList, ...) take comma separated values. GetCalFile finds a cal file by
    /// its FileName.
    /// </remarks>
    public class AlignDataFactory
    {
        public const string CalFileListName = "AlignData.xml";

        private static readonly object sm_InstanceLock = new object();
        private static AlignDataFactory sm_Instance;

        /// <summary>
        /// Every use of DataConnection and MainDataConnection is made under this lock.
        /// </summary>
        public static readonly object MainDataConnectionLock = new object();

        private readonly string m_ConnectionString;
        private DataConnection m_DataConnection;
        private Dictionary<string, BaseCalFile> m_CalFiles;

        private AlignDataFactory()
        {
            m_ConnectionString = MainDataConnectionString;
            UseSynchronousAsyncWrappers();
        }

        public static AlignDataFactory Instance
        {
            get
            {
                lock (sm_InstanceLock)
                {
                    if (sm_Instance == null)
                        sm_Instance = new AlignDataFactory();
                    return sm_Instance;
                }
            }
        }

        public static string MainDataConnectionString
        {
            get { return Settings.Default.AlignDataConnectionString; }
        }

        public string ConnectionString
        {
            get { return m_ConnectionString; }
        }

        /// <summary>
        /// The linq2db connection the cal files query and write through; opened on first use.
        /// </summary>
        public DataConnection DataConnection
        {
            get
            {
                lock (MainDataConnectionLock)
                {
                    if (m_DataConnection == null)
                        m_DataConnection = new DataConnection(new DataOptions().UseMySql(m_ConnectionString, MySqlVersion.MariaDB10, MySqlProvider.MySqlData));
                    return m_DataConnection;
                }
            }
        }

        /// <summary>
        /// The open ADO.NET connection under DataConnection, for plain commands.
        /// </summary>
        public DbConnection MainDataConnection
        {
            get
            {
                lock (MainDataConnectionLock)
                    return DataConnection.OpenDbConnection();
            }
        }

        /// <summary>
        /// Returns the cal file with the given FileName from AlignData.xml, or null when none is
        /// listed under that name. The list is read on the first call.
        /// </summary>
        public BaseCalFile GetCalFile(string name)
        {
            lock (MainDataConnectionLock)
            {
                if (m_CalFiles == null)
                    m_CalFiles = LoadCalFiles(GetInstallAlignDataPath() + CalFileListName);

                BaseCalFile calFile;
                if (name != null && m_CalFiles.TryGetValue(name, out calFile))
                    return calFile;
                return null;
            }
        }

        /// <summary>
        /// Hands the stored rows of every listed cal file to the objects that subscribed to its
        /// ItemChanged event (the hardware objects do so when they bind), as a change of each row.
        /// A cal file whose table cannot be read is logged and skipped.
        /// </summary>
        public void NotifyAll()
        {
            List<BaseCalFile> calFiles;
            lock (MainDataConnectionLock)
            {
                if (m_CalFiles == null)
                    m_CalFiles = LoadCalFiles(GetInstallAlignDataPath() + CalFileListName);
                calFiles = m_CalFiles.Values.ToList();
            }
            foreach (BaseCalFile calFile in calFiles)
            {
                try
                {
                    calFile.DoNotify();
                }
                catch (Exception ex)
                {
                    LogAlignmentDataConstructionError("rows of " + calFile.FileName + " not handed on: " + (ex.InnerException ?? ex).Message);
                }
            }
        }

        /// <summary>
        /// A single valued calibration item: the value at index of the BasicCalFile listed under
        /// calFileName. A required item whose cal file is not listed is logged as a construction
        /// error; the item then reads NaN.
        /// </summary>
        public CalFileItem.CalFileDoubleItem CalFileDoubleItemFactory(string calFileName, int index, bool required)
        {
            BasicCalFile calFile = GetCalFile(calFileName) as BasicCalFile;
            if (calFile == null && required)
                LogAlignmentDataConstructionError("required cal file " + calFileName + " is not listed as a BasicCalFile");
            return new CalFileItem.CalFileDoubleItem(calFile, index);
        }

        public string GetInstallAlignDataPath()
        {
            string path = Settings.Default.InstallAlignDataPath;
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlignData");
            return WithTrailingSeparator(path);
        }

        /// <summary>
        /// Folder for the files BulkCopyHelper writes; the database server reads them from there.
        /// </summary>
        public string GetWorkingAlignDataPath()
        {
            string path = Settings.Default.WorkingAlignDataPath;
            if (string.IsNullOrEmpty(path))
                path = Path.GetTempPath();
            return WithTrailingSeparator(path);
        }

        /// <summary>
        /// Column names of the named table in the connection's database, in table order, keyed by
        /// table name. Empty when the table does not exist.
        /// </summary>
        public Dictionary<string, List<string>> GetTablesAndColumnsInfo(MySqlConnection connection, string tableName)
        {
            Dictionary<string, List<string>> tables = new Dictionary<string, List<string>>(StringComparer.InvariantCultureIgnoreCase);
            using (MySqlCommand command = new MySqlCommand(
                "SELECT TABLE_NAME, COLUMN_NAME FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @tableName ORDER BY ORDINAL_POSITION", connection))
            {
                command.Parameters.AddWithValue("@tableName", tableName);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string table = reader.GetString(0);
                        if (!tables.ContainsKey(table))
                            tables[table] = new List<string>();
                        tables[table].Add(reader.GetString(1));
                    }
                }
            }
            return tables;
        }

        public void LogAlignmentDataConstructionError(string message)
        {
            PhysicsTrace.Trace(TraceEventType.Error, "Alignment data: {0}", message);
        }

        #region runtime

        /// <summary>
        /// Under Mono the DbConnection/DbTransaction base classes carry async methods returning
        /// Mono's own ValueTask, while linq2db is built against the ValueTask of the
        /// System.Threading.Tasks.Extensions package; linq2db's reflected async wrapper for the
        /// MySQL connection then fails on the first query ("Expression of type ValueTask cannot
        /// be used for return type ValueTask"). linq2db's plain wrappers (sync calls behind the
        /// async interface) are registered for the MySql.Data types instead; they are internal
        /// to linq2db, so they are reached by reflection.
        /// </summary>
        private static void UseSynchronousAsyncWrappers()
        {
            Assembly linq2db = typeof(DataConnection).Assembly;
            Type asyncFactory = linq2db.GetType("LinqToDB.Internal.Async.AsyncFactory");
            RegisterAsyncWrapper(asyncFactory, "RegisterConnectionFactory", typeof(MySqlConnection), typeof(DbConnection),
                linq2db.GetType("LinqToDB.Internal.Async.IAsyncDbConnection"), linq2db.GetType("LinqToDB.Internal.Async.AsyncDbConnection"));
            RegisterAsyncWrapper(asyncFactory, "RegisterTransactionFactory", typeof(MySqlTransaction), typeof(DbTransaction),
                linq2db.GetType("LinqToDB.Internal.Async.IAsyncDbTransaction"), linq2db.GetType("LinqToDB.Internal.Async.AsyncDbTransaction"));
        }

        private static void RegisterAsyncWrapper(Type asyncFactory, string registerMethod, Type dbType, Type dbBaseType, Type wrapperInterface, Type wrapper)
        {
            ParameterExpression db = Expression.Parameter(dbBaseType, "db");
            ConstructorInfo wrapperConstructor = wrapper.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { dbBaseType }, null);
            Delegate factory = Expression.Lambda(typeof(Func<,>).MakeGenericType(dbBaseType, wrapperInterface),
                Expression.Convert(Expression.New(wrapperConstructor, db), wrapperInterface), db).Compile();
            asyncFactory.GetMethod(registerMethod).MakeGenericMethod(dbType).Invoke(null, new object[] { factory });
        }

        #endregion

        #region cal file list

        private Dictionary<string, BaseCalFile> LoadCalFiles(string listPath)
        {
            Dictionary<string, BaseCalFile> calFiles = new Dictionary<string, BaseCalFile>(StringComparer.InvariantCultureIgnoreCase);
            if (!File.Exists(listPath))
            {
                LogAlignmentDataConstructionError("cal file list not found: " + listPath);
                return calFiles;
            }

            Type[] calFileTypes = typeof(BaseCalFile).Assembly.GetTypes()
                .Where(t => typeof(BaseCalFile).IsAssignableFrom(t) && !t.IsAbstract).ToArray();

            foreach (XElement element in XDocument.Load(listPath).Root.Elements())
            {
                Type type = calFileTypes.FirstOrDefault(t => t.Name == element.Name.LocalName);
                if (type == null)
                {
                    LogAlignmentDataConstructionError("unknown cal file type " + element.Name.LocalName + " in " + listPath);
                    continue;
                }

                BaseCalFile calFile = (BaseCalFile)Activator.CreateInstance(type);
                foreach (XAttribute attribute in element.Attributes())
                {
                    PropertyInfo property = type.GetProperties().FirstOrDefault(p => p.Name == attribute.Name.LocalName && p.CanWrite && p.GetIndexParameters().Length == 0);
                    if (property == null)
                    {
                        LogAlignmentDataConstructionError("unknown setting " + attribute.Name.LocalName + " of " + type.Name + " in " + listPath);
                        continue;
                    }
                    property.SetValue(calFile, ConvertSetting(attribute.Value, property.PropertyType), null);
                }

                if (string.IsNullOrEmpty(calFile.FileName))
                    LogAlignmentDataConstructionError(type.Name + " without FileName in " + listPath);
                else
                    calFiles[calFile.FileName] = calFile;
            }
            return calFiles;
        }

        private static object ConvertSetting(string value, Type type)
        {
            if (type == typeof(List<string>))
                return value.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            if (type.IsEnum)
                return Enum.Parse(type, value, true);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static string WithTrailingSeparator(string path)
        {
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()) && !path.EndsWith("/") && !path.EndsWith("\\"))
                path += Path.DirectorySeparatorChar;
            return path;
        }

        #endregion
    }
}
