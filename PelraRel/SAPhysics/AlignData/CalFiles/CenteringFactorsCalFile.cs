using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;
using System.Reflection.Emit;
using System.Data;
using System.Data.Common;
using System.Diagnostics;

using LinqToDB;
using LinqToDB.Mapping;
using LinqToDB.DataProvider.MySql;
using LinqExpressions = System.Linq.Expressions;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class CenteringFactorsCalFile : BaseCalFile
    {
        private string m_InternalTableName;
        private Dictionary<int, CalRow> m_PendingAdds;
        private Dictionary<int, CalRow> m_PendingUpdates;
        private Dictionary<string, Type> m_TableColumns;
        private MethodInfo m_GetRowGenericMethod;
        private MethodInfo m_SetRowGenericMethod;
        private MethodInfo m_GetIndicesGenericMethod;
        private bool m_FlushNeeded;

        public CenteringFactorsCalFile()
            : base()
        {
            m_PendingAdds = new Dictionary<int, CalRow>();
            m_PendingUpdates = new Dictionary<int, CalRow>();
            m_TableColumns = new Dictionary<string, Type>();

            // Start of column generation
            // Do not edit at and below this comment

            m_TableColumns.Add("RBW", typeof(double));
            m_TableColumns.Add("VBW", typeof(double));
            m_TableColumns.Add("P1", typeof(double));
            m_TableColumns.Add("P2", typeof(double));
            m_TableColumns.Add("P3", typeof(double));
            m_TableColumns.Add("Detector", typeof(string));
            m_TableColumns.Add("MinErr6db", typeof(double));
            m_TableColumns.Add("MaxErr6db", typeof(double));
            m_TableColumns.Add("Tune2DacDelta", typeof(double));

            // End of column generation
            // Do not edit at or above this comment
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public CalRow this[int index]
        {
            get
            {
                CalRow value = GetRow(index);
                if (!value.RowFound)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
                return value;
            }
            set
            {
                bool setRowOk = SetRow(index, value, false);
                if (!setRowOk)
                {
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [XmlIgnore]
        public List<int> Indices
        {
            get
            {
                lock (AlignDataFactory.MainDataConnectionLock)
                {
                    Initialize();
                    return (List<int>)m_GetIndicesGenericMethod.Invoke(this, new object[] { });
                }
            }
        }

        public CalRow GetRow(int index)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (CalRow)m_GetRowGenericMethod.Invoke(this, new object[] { index });
            }
        }

        public bool SetRow(int index, CalRow value, bool addRow)
        {
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                Initialize();
                return (bool)m_SetRowGenericMethod.Invoke(this, new object[] { index, value, addRow });
            }
        }

        protected override void FlushTable()
        {
            if (m_FlushNeeded)
            {
                FlushByTableName(m_InternalTableName);
                m_FlushNeeded = false;
            }
        }

        protected override void ClearPendingAdds()
        {
            m_PendingAdds.Clear();
            m_PendingUpdates.Clear();
        }

        protected override bool ValidItemChangedHandler()
        {
            return ItemChanged != null;
        }

        protected override void Initialize()
        {
            if (!m_Initialized)
            {
                string desiredTableName = m_FileName + m_FileNameExtension;
                if (m_FamilyList != null && m_CurrentFamily != null)
                {
                    if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
                    {
                        desiredTableName = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
                    }
                }
                m_InternalTableName = desiredTableName;
                m_GenCalTableType = BuildCalTableType(desiredTableName);
                
                // Generate MethodInfo objects for the each of the different methods using
                // reflection because we need to use it to invoke the methods using the
                // generated type built above.  The reason we don't generate the
                // delgate directly from the lambda expression that we use in the body of the
                // method is that we can only cast that lambda expression to Func<T,bool>
                // lambdas where T is a known type (or an exception is thrown). If 
                // you think about it, the way that the delegate is being used, that makes
                // sense.  If we instead use a Expression<Func<T,bool>> expression then 
                // can build the LambdaExpression because it is generic.

                m_GetRowGenericMethod = typeof(CenteringFactorsCalFile).
                    GetMethod("GetFileRow", BindingFlags.NonPublic | BindingFlags.Instance).
                    MakeGenericMethod(m_GenCalTableType);

                m_SetRowGenericMethod = typeof(CenteringFactorsCalFile).
                    GetMethod("SetFileRow", BindingFlags.NonPublic | BindingFlags.Instance).
                    MakeGenericMethod(m_GenCalTableType);

                m_GetIndicesGenericMethod = typeof(CenteringFactorsCalFile).
                    GetMethod("GetIndices", BindingFlags.NonPublic | BindingFlags.Instance).
                    MakeGenericMethod(m_GenCalTableType);

                m_AddNewIndexesGenericMethod = typeof(CenteringFactorsCalFile).
                    GetMethod("AddNewIndexes", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).
                    MakeGenericMethod(m_GenCalTableType);

                m_GetInternalTableGenericMethod = typeof(CenteringFactorsCalFile).
                    GetMethod("GetInternalTable", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).
                    MakeGenericMethod(m_GenCalTableType);

                m_NotifyAllGenericMethod = typeof(CenteringFactorsCalFile).
                    GetMethod("NotifyAll", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).
                    MakeGenericMethod(m_GenCalTableType);

                m_CopyGenericMethod = typeof(CenteringFactorsCalFile).
                    GetMethod("Copy", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(DbConnection) }, null).
                    MakeGenericMethod(m_GenCalTableType);

                m_Initialized = true;
            }
        }

        private IQueryable<T> QueryRow<T>(int selectIndex, LinqToDB.Data.DataConnection conn) where T : class, ICenteringFactorsCalTable
        {
            return conn.GetTable<T>().Where(calFile => calFile.Index.Equals(selectIndex));
        }

        private CalRow GetFileRow<T>(int index) where T : class, ICenteringFactorsCalTable
        {
            CalRow retRow = new CalRow();

            if (m_PendingUpdates.ContainsKey(index))
            {
                retRow = m_PendingUpdates[index];
                return retRow;
            }

            lock (AlignDataFactory.MainDataConnectionLock)
            {
                // Find the Index
                var query = QueryRow<T>(index, m_Factory.DataConnection);

                foreach (T row in query)
                {
                    retRow = new CalRow(row.RBW, row.VBW, row.P1, row.P2, row.P3, row.Detector, row.MinErr6db, row.MaxErr6db, row.Tune2DacDelta);
                    break;
                }
            }

            // If we didn't find it, then look in m_PendingAdds
            if (!retRow.RowFound)
            {
                if (m_PendingAdds.ContainsKey(index))
                {
                    retRow = m_PendingAdds[index];
                }
            }

            return retRow;
        }

        private bool SetFileRow<T>(int index, CalRow valueRow, bool addRow) where T : class, ICenteringFactorsCalTable, new()
        {
            bool foundInDb = false;
            // See if the row is in the database
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = QueryRow<T>(index, m_Factory.DataConnection);

                foreach (T row in query)
                {
                    foundInDb = true;
                    break;
                }
            }

            if (foundInDb)
            {
                // This is an update instruction
                m_PendingUpdates[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }

            if (m_PendingAdds.ContainsKey(index))
            {
                m_PendingAdds[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }

            if (addRow)
            {
                m_PendingAdds[index] = valueRow;
                SendItemChanged(index, valueRow);
                return true;
            }

            return false;
        }

        private void AddNewIndexes<T>() where T : class, ICenteringFactorsCalTable, new()
        {
            foreach (KeyValuePair<int, CalRow> entry in m_PendingAdds)
            {
                m_FlushNeeded = true;
                T newRow = new T();
                newRow.Index = entry.Key;
                newRow.RBW = entry.Value.RBW;
                newRow.VBW = entry.Value.VBW;
                newRow.P1 = entry.Value.P1;
                newRow.P2 = entry.Value.P2;
                newRow.P3 = entry.Value.P3;
                newRow.Detector = entry.Value.Detector;
                newRow.MinErr6db = entry.Value.MinErr6db;
                newRow.MaxErr6db = entry.Value.MaxErr6db;
                newRow.Tune2DacDelta = entry.Value.Tune2DacDelta;
                m_NeededInserts.Add(newRow);
            }
            m_PendingAdds.Clear();

            foreach (KeyValuePair<int, CalRow> entry in m_PendingUpdates)
            {
                m_FlushNeeded = true;
                T updateRow = new T();
                updateRow.Index = entry.Key;
                updateRow.RBW = entry.Value.RBW;
                updateRow.VBW = entry.Value.VBW;
                updateRow.P1 = entry.Value.P1;
                updateRow.P2 = entry.Value.P2;
                updateRow.P3 = entry.Value.P3;
                updateRow.Detector = entry.Value.Detector;
                updateRow.MinErr6db = entry.Value.MinErr6db;
                updateRow.MaxErr6db = entry.Value.MaxErr6db;
                updateRow.Tune2DacDelta = entry.Value.Tune2DacDelta;
                m_NeededUpdates.Add(updateRow);
            }
            m_PendingUpdates.Clear();
        }

        private void Copy<T>(DbConnection fromDb) where T : class, ICenteringFactorsCalTable
        {
            // First, we need to do a bulk delete
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = m_Factory.DataConnection.GetTable<T>().Select(calFile => calFile);
                m_NeededDeletes.AddRange(query);
            }

            // We need to make sure that all pending actions have been performed before
            // doing a copy from table because the copy from table will copy everything
            // in the table including our NeededDeletes list.
            SafeSubmit();

            DbCommand cmd = fromDb.CreateCommand();
            cmd.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
            cmd.CommandTimeout = 240;
            using (DbDataReader source = cmd.ExecuteReader())
            {
                BulkCopyHelper targetBulkCopy = new BulkCopyHelper(m_Factory.ConnectionString);

                try
                {
                    targetBulkCopy.DestinationTableName = m_InternalTableName;

                    targetBulkCopy.WriteToServer(source);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
                }
            }
        }

        private void NotifyAll<T>() where T : class, ICenteringFactorsCalTable, new()
        {
            List<T> allRows;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                var query = m_Factory.DataConnection.GetTable<T>().Select(calfile => calfile);
                allRows = query.ToList();
            }

            foreach (var row in allRows)
            {
                CalRow newRow;
                if (m_PendingUpdates.ContainsKey(row.Index))
                {
                    newRow = m_PendingUpdates[row.Index];
                }
                else
                {
                    newRow = new CalRow(row.RBW, row.VBW, row.P1, row.P2, row.P3, row.Detector, row.MinErr6db, row.MaxErr6db, row.Tune2DacDelta);
                }
                SendItemChanged(row.Index, newRow);
            }

            foreach (var pendingRow in m_PendingAdds)
            {
                SendItemChanged(pendingRow.Key, pendingRow.Value);
            }
        }

        private List<int> GetIndices<T>() where T : class, ICenteringFactorsCalTable
        {
            List<int> retList;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                retList = m_Factory.DataConnection.GetTable<T>().
                    Select(calFile => calFile.Index).
                    ToList();
            }
            // Also get the added indexes
            retList.AddRange(m_PendingAdds.Keys.ToArray());
            return retList;
        }

        private object GetInternalTable<T>() where T : class, ICenteringFactorsCalTable
        {
            ITable<T> internalTable;
            lock (AlignDataFactory.MainDataConnectionLock)
            {
                internalTable = m_Factory.DataConnection.GetTable<T>();
            }
            return internalTable;
        }

        private Type BuildCalTableType(string tableName)
        {
            m_InternalTableName = tableName;
            
            AssemblyName assemblyName = new AssemblyName("GenericCalTable");
            AssemblyBuilder assemblyBuilder = System.Threading.Thread.GetDomain().DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName.Name);
            TypeBuilder typeBuilder = moduleBuilder.DefineType(tableName, TypeAttributes.Public);
            typeBuilder.AddInterfaceImplementation(typeof(ICenteringFactorsCalTable));

            // Attach the Table attribute on the class definition
            Type tableAttribute = typeof(TableAttribute);
            PropertyInfo[] tableAttributeProperties = tableAttribute.GetProperties();

            CustomAttributeBuilder tableBuilder = new CustomAttributeBuilder(typeof(TableAttribute).GetConstructor(Type.EmptyTypes),
                                                                               new object[] { },
                                                                               new PropertyInfo[] { tableAttributeProperties[0] }, // Name
                                                                               new object[] { tableName });
            typeBuilder.SetCustomAttribute(tableBuilder);

            // Now build the fields that contain the public properties, and attach the ColumnAttribute
            // properties to them        
            Type columnAttribute = typeof(ColumnAttribute);
            PropertyBuilder propBuilder;

            propBuilder = BuildFieldAndProperty(typeBuilder, "Index", typeof(int), typeof(ICenteringFactorsCalTable));
            CustomAttributeBuilder colBuilder1 = new CustomAttributeBuilder(columnAttribute.GetConstructor(Type.EmptyTypes),
                                                                            new object[] { },
                                                                            new PropertyInfo[] { columnAttribute.GetProperty("Storage"),
                                                                                                 columnAttribute.GetProperty("DbType"),
                                                                                                 columnAttribute.GetProperty("IsPrimaryKey") },
                                                                            new object[] { "m_Index",
                                                                                           "Int NOT NULL",
                                                                                           true});
            propBuilder.SetCustomAttribute(colBuilder1);

            foreach (string colName in m_TableColumns.Keys)
            {
                string colType = m_TableColumns[colName].ToString();

                // Figure out the column type
                StringBuilder dbType = new StringBuilder();
                if (colType.Contains("Int"))
                {
                    dbType.Append("Int");
                }
                else if (colType.Contains("Double"))
                {
                    dbType.Append("Double");
                }
                else if (colType.Contains("Bool"))
                {
                    dbType.Append("Boolean");
                }
                else if (colType.Contains("String"))
                {
                    dbType.Append("varchar(500)");
                }

                // If a Nullable<> type, don't put NOT NULL
                if (!colType.Contains("Nullable"))
                {
                    dbType.Append(" NOT NULL");
                }

                propBuilder = BuildFieldAndProperty(typeBuilder, colName, m_TableColumns[colName], typeof(ICenteringFactorsCalTable));
                CustomAttributeBuilder colBuilder = new CustomAttributeBuilder(columnAttribute.GetConstructor(Type.EmptyTypes),
                                                                                new object[] { },
                                                                                new PropertyInfo[] { columnAttribute.GetProperty("Name"),
                                                                                                     columnAttribute.GetProperty("Storage"),
                                                                                                     columnAttribute.GetProperty("DbType") },
                                                                                new object[] { colName,
                                                                                               "m_" + colName,
                                                                                               dbType.ToString()});
                propBuilder.SetCustomAttribute(colBuilder);
            }

            Type retType;
            retType = typeBuilder.CreateType();
            return (retType);
        }

        private void SendItemChanged(int index, CalRow value)
        {
            if (ItemChanged != null)
            {
                ItemChanged(this, new CenteringFactorsCalFileChangedEventArgs(index, value));
            }
        }

        public delegate void ItemChangedEventHandler(object sender, CenteringFactorsCalFileChangedEventArgs e);

        public event ItemChangedEventHandler ItemChanged;
        public class CalRow
        {
            public double RBW;
            public double VBW;
            public double P1;
            public double P2;
            public double P3;
            public double MinErr6db;
            public double MaxErr6db;
            public double Tune2DacDelta;
            public string Detector;

            private bool m_RowFound;
            public bool RowFound { get { return m_RowFound; } }

            public CalRow()
            {
                m_RowFound = false;
            }

            public CalRow(double rbw, double vbw, double p1, double p2, double p3, string detector, double minErr6db, double maxErr6db, double tune2DacDelta)
            {
                m_RowFound = true;
                RBW = rbw;
                VBW = vbw;
                P1 = p1;
                P2 = p2;
                P3 = p3;
                Detector = detector;
                MinErr6db = minErr6db;
                MaxErr6db = maxErr6db;
                Tune2DacDelta = tune2DacDelta;
            }

            public object GetColumn(string colName)
            {
                object retValue = null;
                switch (colName.ToUpper())
                {
                    case "RBW":
                        retValue = RBW;
                        break;
                    case "VBW":
                        retValue = VBW;
                        break;
                    case "P1":
                        retValue = P1;
                        break;
                    case "P2":
                        retValue = P2;
                        break;
                    case "P3":
                        retValue = P3;
                        break;
                    case "DETECTOR":
                        retValue = Detector;
                        break;
                    case "MINERR6DB":
                        retValue = MinErr6db;
                        break;
                    case "MAXERR6DB":
                        retValue = MaxErr6db;
                        break;
                    case "TUNE2DACDELTA":
                        retValue = Tune2DacDelta;
                        break;
                }
                return retValue;
            }
        }
    }
}
