/*
 * Maps one calibration table of multiplier input attenuation rows to an entity type generated at
 * run time, and exposes it as a collection of VWMultiplierInputAttenuationRow values addressed by
 * index. Initialize picks the table name, adding the current family as a suffix when it applies,
 * and the value column. It then emits the entity type and closes each private generic method over
 * it. The public GetRow, SetRow and Indices members call those methods through reflection while
 * holding the shared connection lock. Writes wait in the pending-add and pending-update
 * dictionaries, which reads also check, until AddNewIndexes queues them as inserts and updates and
 * FlushTable flushes the table.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Xml;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	/// <summary>
	/// Depends on inherited state: file name, family list, value column, the queued insert, update
	/// and delete lists, and the factory. Initialize and the generic methods read and fill that
	/// state.
	/// </summary>
	public class VWMultiplierInputAttenuationCalFile : BaseCalFile
	{
		/// <summary>
		/// Raised with the index and the row object that was stored. It fires after SetFileRow
		/// accepts a write, and during NotifyAll for every stored row. Handlers get the same
		/// instance that the pending dictionaries hold.
		/// </summary>
		public delegate void ItemChangedEventHandler(
			object sender,
			VWMultiplierInputAttenuationChangedEventArgs e);
		public event ItemChangedEventHandler ItemChanged;

		/// <summary>
		/// Raised by Blank once every stored row has been queued for deletion, before those deletes
		/// reach the database.
		/// </summary>
		public delegate void BlankedEventHandler(object sender);
		public event BlankedEventHandler Blanked;

		#region Declarations

		/// <summary>
		/// Name of the table the generated type maps to. BuildCalTableType sets it, and the raw
		/// DELETE, the bulk copy and the flush use it, so it is unset until Initialize has run.
		/// </summary>
		private string m_InternalTableName;
		/// <summary>
		/// Closed generic methods bound to the generated entity type in Initialize. They are null
		/// before then, which is why each public entry point calls Initialize first.
		/// </summary>
		private MethodInfo m_GetRowGenericMethod;
		private MethodInfo m_SetRowGenericMethod;
		private MethodInfo m_GetIndicesGenericMethod;

		/// <summary>
		/// Rows written with addRow for indices the table does not hold yet, keyed by index.
		/// AddNewIndexes turns them into inserts.
		/// </summary>
		private Dictionary<int, VWMultiplierInputAttenuationRow> m_PendingAdds;
		/// <summary>
		/// Rows written over indices that already exist in the table. GetFileRow returns these
		/// ahead of the stored copy, and AddNewIndexes turns them into updates.
		/// </summary>
		private Dictionary<int, VWMultiplierInputAttenuationRow> m_PendingUpdates;
		/// <summary>
		/// Set only when AddNewIndexes queues at least one insert or update, so FlushTable skips a
		/// table with nothing new.
		/// </summary>
		private bool m_FlushNeeded;

		#endregion  // Declarations

		#region Constructor

		public VWMultiplierInputAttenuationCalFile()
			: base()
		{
			m_PendingAdds = new Dictionary<int, VWMultiplierInputAttenuationRow>();
			m_PendingUpdates = new Dictionary<int, VWMultiplierInputAttenuationRow>();
		}

		#endregion  // Constructor

		#region CalFile Properties

		/// <summary>
		/// Names the row's columns in the same order as the row properties and the generated table
		/// columns.
		/// </summary>
		public enum MixerStateColumn
		{
			StartFrequency,
			StopFrequency,
			MixingMode,
			MMM_Multiplier1,
			MMM_Multiplier2,
			VDubbya_Multiplier3,
			LOHarmonicNumber,
			AttenuationType,
			IFType,
			Value,
			TemperatureType,
			Temperature,
			DetectorValue
		}

		#region VWMultiplierInputAttenuationRow Class

		/// <summary>
		/// Detached, strongly typed copy of one table row that holds enum settings where the table
		/// holds strings and flags. RowFound tells a real row apart from the empty placeholder that
		/// GetFileRow returns when an index has no data.
		/// </summary>
		public class VWMultiplierInputAttenuationRow
		{
			private bool m_RowFound;
			#region AttenuationType Enum

			/// <summary>
			/// Stored in the table by member name through ToString and read back with a
			/// case-sensitive TryParse. Renaming a member therefore makes existing rows load with
			/// the default value.
			/// </summary>
			public enum AttenuationTypeSetting
			{
				Peak,
				Min,
				Max
			}

			#endregion // AttenuationType Enum
			#region IFType Enum

			public enum IFTypeSetting
			{
				Swept,
				Dif40,
				DifB2X,
				DifH1G,
				DifExternal
			}

			#endregion // IFType Enum
			#region MixingMode Enum

			/// <summary>
			/// Stored text that does not parse loads as Normal.
			/// </summary>
			public enum MixerState
			{
				Normal,
				Alternate,
				Mix322_5,
				Mix9922_5
			}

			#endregion  // MixingMode Enum
			#region MMM_Multiplier1 Enum

			/// <summary>
			/// Stored as its member name; text that does not parse loads as x0.
			/// </summary>
			public enum Multiplier1Setting
			{
				x0,
				x1,
				x2,
				x3
			}

			#endregion  // MMM_Multiplier1 Enum
			#region VDubbya_Multiplier3 or MMM_Multiplier2 Enum

			/// <summary>
			/// Stored in a boolean column: x2 is written as true and x1 as false, and on load true
			/// becomes x2 and false becomes x1. Both MMM_Multiplier2 and VDubbya_Multiplier3 use
			/// this enum.
			/// </summary>
			public enum Multiplier2Setting
			{
				x1,
				x2
			}

			#endregion // VDubbya_Multiplier3 or MMM_Multiplier2 Enum
			#region Temperature Enum

			/// <summary>
			/// The TemperatureType column may be null; null or text that does not parse loads as
			/// Room.
			/// </summary>
			public enum TemperatureTypeSetting
			{
				Room,
				Hot,
				Cold
			}

			#endregion  // Temperature Enum

			public double StartFrequency { get; set; }
			public double StopFrequency { get; set; }
			public MixerState MixingMode { get; set; }
			public Multiplier1Setting MMM_Multiplier1 { get; set; }
			public Multiplier2Setting MMM_Multiplier2 { get; set; }
			public Multiplier2Setting VDubbya_Multiplier3 { get; set; }
			public int LOHarmonicNumber { get; set; }
			public AttenuationTypeSetting AttenuationType { get; set; }
			public IFTypeSetting IFType { get; set; }
			public double Value { get; set; }
			public TemperatureTypeSetting TemperatureType { get; set; }
			public double Temperature { get; set; }
			public double DetectorValue { get; set; }
			public bool RowFound { get { return m_RowFound; } }

			/// <summary>
			/// Builds a placeholder with RowFound false, whose properties keep their defaults (zero
			/// and the first enum member).
			/// </summary>
			public VWMultiplierInputAttenuationRow()
			{
				m_RowFound = false;
			}

			/// <summary>
			/// Builds a row from explicit values and marks it found, so the indexer getter accepts
			/// it when it comes back from the pending dictionaries.
			/// </summary>
			public VWMultiplierInputAttenuationRow(
					double StartFrequencyIn,
					double StopFrequencyIn,
					MixerState MixingModeIn,
					Multiplier1Setting MMM_Multiplier1In,
					Multiplier2Setting MMM_Multiplier2In,
					Multiplier2Setting VDubbya_Multiplier3In,
					int LOHarmonicNumberIn,
					AttenuationTypeSetting AttenuationTypeIn,
					IFTypeSetting IFTypeIn,
					double ValueIn,
					TemperatureTypeSetting TemperatureTypeIn,
					double TemperatureIn,
					double DetectorValueIn)
			{
				StartFrequency = StartFrequencyIn;
				StopFrequency = StopFrequencyIn;
				MixingMode = MixingModeIn;
				MMM_Multiplier1 = MMM_Multiplier1In;
				MMM_Multiplier2 = MMM_Multiplier2In;
				VDubbya_Multiplier3 = VDubbya_Multiplier3In;
				LOHarmonicNumber = LOHarmonicNumberIn;
				AttenuationType = AttenuationTypeIn;
				IFType = IFTypeIn;
				Value = ValueIn;
				TemperatureType = TemperatureTypeIn;
				Temperature = TemperatureIn;
				DetectorValue = DetectorValueIn;
				m_RowFound = true;
			}

			/// <summary>
			/// Converts a table entity into a row. Any value that cannot be mapped is replaced with
			/// a fixed default rather than throwing.
			/// </summary>
			public VWMultiplierInputAttenuationRow(IVWMultiplierInputAttenuationCalTable tableRow)
			{
				StartFrequency = tableRow.StartFrequency;
				StopFrequency = tableRow.StopFrequency;

				MixerState mixerStateResult;
				// TryParse is case-sensitive here, so a stored "alternate" fails and becomes
				// Normal, not Alternate.
				if (Enum.TryParse<MixerState>(tableRow.MixingMode, out mixerStateResult))
				{
					MixingMode = mixerStateResult;
				}
				else
				{
					MixingMode = MixerState.Normal;
				}

				Multiplier1Setting multiplier1SettingResult;
				if (Enum.TryParse<Multiplier1Setting>(tableRow.MMM_Multiplier1, out multiplier1SettingResult))
				{
					MMM_Multiplier1 = multiplier1SettingResult;
				}
				else
				{
					MMM_Multiplier1 = Multiplier1Setting.x0;
				}

				// The table keeps this multiplier as a flag, where true means x2 and false means
				// x1.
				if (tableRow.MMM_Multiplier2)
				{
					MMM_Multiplier2 = Multiplier2Setting.x2;
				}
				else
				{
					MMM_Multiplier2 = Multiplier2Setting.x1;
				}

				if (tableRow.VDubbya_Multiplier3)
				{
					VDubbya_Multiplier3 = Multiplier2Setting.x2;
				}
				else
				{
					VDubbya_Multiplier3 = Multiplier2Setting.x1;
				}

				LOHarmonicNumber = tableRow.LOHarmonicNumber;

				AttenuationTypeSetting attenuationTypeSettingResult;
				if (Enum.TryParse<AttenuationTypeSetting>(tableRow.AttenuationType, out attenuationTypeSettingResult))
				{
					AttenuationType = attenuationTypeSettingResult;
				}
				else
				{
					AttenuationType = AttenuationTypeSetting.Peak;
				}

				IFTypeSetting ifTypeSettingResult;
				if (Enum.TryParse<IFTypeSetting>(tableRow.IFType, out ifTypeSettingResult))
				{
					IFType = ifTypeSettingResult;
				}
				else
				{
					IFType = IFTypeSetting.Swept;
				}

				Value = tableRow.Value;

				// A null column and an unparseable text both end up as Room.
				if (tableRow.TemperatureType != null)
				{
					TemperatureTypeSetting temperatureTypeSettingResult;
					if (Enum.TryParse<TemperatureTypeSetting>(tableRow.TemperatureType, out temperatureTypeSettingResult))
					{
						TemperatureType = temperatureTypeSettingResult;
					}
					else
					{
						TemperatureType = TemperatureTypeSetting.Room;
					}
				}
				else
				{
					TemperatureType = TemperatureTypeSetting.Room;
				}

				// A missing temperature becomes NaN, which differs from every measured value,
				// including 0.
				if (tableRow.Temperature.HasValue)
				{
					Temperature = tableRow.Temperature.Value;
				}
				else
				{
					Temperature = double.NaN;
				}

				// A missing detector value reads as 0, so unlike Temperature it cannot be told
				// apart from a stored zero.
				if (tableRow.DetectorValue.HasValue)
				{
					DetectorValue = tableRow.DetectorValue.Value;
				}
				else
				{
					DetectorValue = 0;
				}

				m_RowFound = true;
			}

			/// <summary>
			/// Copies every property and the RowFound flag into a new instance. All members are
			/// value types, so edits to the copy never reach the original.
			/// </summary>
			public VWMultiplierInputAttenuationRow Clone()
			{
				VWMultiplierInputAttenuationRow clonedRow = new VWMultiplierInputAttenuationRow();

				clonedRow.StartFrequency = StartFrequency;
				clonedRow.StopFrequency = StopFrequency;
				clonedRow.MixingMode = MixingMode;
				clonedRow.MMM_Multiplier1 = MMM_Multiplier1;
				clonedRow.MMM_Multiplier2 = MMM_Multiplier2;
				clonedRow.VDubbya_Multiplier3 = VDubbya_Multiplier3;
				clonedRow.LOHarmonicNumber = LOHarmonicNumber;
				clonedRow.AttenuationType = AttenuationType;
				clonedRow.IFType = IFType;
				clonedRow.Value = Value;
				clonedRow.TemperatureType = TemperatureType;
				clonedRow.Temperature = Temperature;
				clonedRow.DetectorValue = DetectorValue;
				clonedRow.m_RowFound = m_RowFound;

				return clonedRow;
			}

			/// <summary>
			/// Writes every column except Index onto an entity, turning enums into their names and
			/// the two multiplier settings into flags. Callers set Index themselves, as
			/// AddNewIndexes and both Copy methods do before calling this.
			/// </summary>
			public void CopyTo(IVWMultiplierInputAttenuationCalTable tableRow)
			{
				tableRow.StartFrequency = StartFrequency;
				tableRow.StopFrequency = StopFrequency;
				tableRow.MixingMode = MixingMode.ToString();
				tableRow.MMM_Multiplier1 = MMM_Multiplier1.ToString();
				if (MMM_Multiplier2 == Multiplier2Setting.x2)
				{
					tableRow.MMM_Multiplier2 = true;
				}
				else
				{
					tableRow.MMM_Multiplier2 = false;
				}
				if (VDubbya_Multiplier3 == Multiplier2Setting.x2)
				{
					tableRow.VDubbya_Multiplier3 = true;
				}
				else
				{
					tableRow.VDubbya_Multiplier3 = false;
				}
				tableRow.LOHarmonicNumber = LOHarmonicNumber;
				tableRow.AttenuationType = AttenuationType.ToString();
				tableRow.IFType = IFType.ToString();
				tableRow.Value = Value;
				tableRow.TemperatureType = TemperatureType.ToString();
				tableRow.Temperature = (float)Temperature;
				tableRow.DetectorValue = (float)DetectorValue;
			}
		}

		#endregion  // VWMultiplierInputAttenuationRow Class

		#endregion  // Cal File Properties

		/// <summary>
		/// The getter throws IndexOutOfRangeException when no pending update, stored row or pending
		/// add has the index. The setter passes addRow as false, so it can replace an existing or
		/// pending row but never creates one; to add a row, call SetRow with addRow true.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public VWMultiplierInputAttenuationRow this[int index]
		{
			get
			{
				VWMultiplierInputAttenuationRow row = GetRow( index );
				if (row.RowFound == false)
				{
					throw new IndexOutOfRangeException("Index was not found in the cal file");
				}
				return row;
			}
			set
			{
				bool result = SetRow(index, value, false);
				if (result == false)
				{
					throw new IndexOutOfRangeException("Index was not found in the cal file");
				}
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public List<int> Indices
		{
			get
			{
				// Takes the shared connection lock before Initialize, so the one-time setup and
				// the query do not interleave with other users of the connection.
				lock (AlignDataFactory.MainDataConnectionLock)
				{
					Initialize();
					return (List<int>) m_GetIndicesGenericMethod.Invoke(this, new object[0]);
				}
			}
		}

		#region CalFile Methods

		/// <summary>
		/// Runs once per instance, guarded by m_Initialized. The value column must be settled
		/// before BuildCalTableType runs, because the generated Value property maps to the column
		/// named in m_CurrentValueColumn.
		/// </summary>
		protected override void Initialize()
		{
			if (!m_Initialized)
			{
				string calTableName = m_FileName + m_FileNameExtension;

				// The family suffix is added only when a family list and a current family are both
				// set and the list contains that family, ignoring case. For example, file name
				// "Att", extension "_X" and family "B" in the list give "Att_X_B"; otherwise the
				// name is "Att_X".
				if ((m_FamilyList != null) && (m_CurrentFamily != null))
				{
					if (m_FamilyList.Contains(m_CurrentFamily, StringComparer.InvariantCultureIgnoreCase))
					{
						calTableName = m_FileName + m_FileNameExtension + "_" + m_CurrentFamily;
					}
				}

				// An explicit CurrentValueColumn wins. Otherwise a non-empty DefaultValueColumn is
				// used, and if neither is set the column named Value.
				if (CurrentValueColumn == null)
				{
					if ((DefaultValueColumn == null) || (DefaultValueColumn.Equals("")))
					{
						CurrentValueColumn = "Value";
					}
					else
					{
						CurrentValueColumn = DefaultValueColumn;
					}
				}

				// Each private generic method is looked up by name and closed over the generated
				// type once, so later calls only need Invoke.
				m_GenCalTableType = BuildCalTableType(calTableName);
				MethodInfo getRowBaseMethod = typeof(VWMultiplierInputAttenuationCalFile).GetMethod("GetFileRow",
							BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_GetRowGenericMethod = getRowBaseMethod.MakeGenericMethod(m_GenCalTableType);

				MethodInfo setRowBaseMethod = typeof(VWMultiplierInputAttenuationCalFile).GetMethod("SetFileRow",
							BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_SetRowGenericMethod = setRowBaseMethod.MakeGenericMethod(m_GenCalTableType);

				MethodInfo addNewIndexesBaseMethod = typeof(VWMultiplierInputAttenuationCalFile).GetMethod("AddNewIndexes",
							BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_AddNewIndexesGenericMethod = addNewIndexesBaseMethod.MakeGenericMethod(m_GenCalTableType);

				// The Type array picks the Copy overload that takes a DbConnection. By name alone
				// GetMethod would match both overloads and throw AmbiguousMatchException.
				MethodInfo copyBaseDbMethod = typeof(VWMultiplierInputAttenuationCalFile).GetMethod("Copy",
							BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance,
							null,
							new Type[1] { typeof(System.Data.Common.DbConnection) },
							null);
				m_CopyGenericMethod = copyBaseDbMethod.MakeGenericMethod(m_GenCalTableType);

				MethodInfo notifyAllBaseMethod = typeof(VWMultiplierInputAttenuationCalFile).GetMethod("NotifyAll",
							BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_NotifyAllGenericMethod = notifyAllBaseMethod.MakeGenericMethod(m_GenCalTableType);

				MethodInfo getIndicesBaseMethod = typeof(VWMultiplierInputAttenuationCalFile).GetMethod("GetIndices",
							BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_GetIndicesGenericMethod = getIndicesBaseMethod.MakeGenericMethod(m_GenCalTableType);

				MethodInfo getInternalTableBaseMethod = typeof(VWMultiplierInputAttenuationCalFile)
					.GetMethod("GetInternalTable",
						BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_GetInternalTableGenericMethod = getInternalTableBaseMethod.MakeGenericMethod(m_GenCalTableType);

				MethodInfo blankBaseMethod = typeof(VWMultiplierInputAttenuationCalFile).GetMethod("Blank",
							BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				m_BlankGenericMethod = blankBaseMethod.MakeGenericMethod(m_GenCalTableType);

				// Set last, so an exception part-way through leaves the instance uninitialized and
				// the next call repeats the whole setup.
				m_Initialized = true;
			}
		}

		/// <summary>
		///  Cannot be batched. Records are created and updated separately.
		/// </summary>
		protected override void FlushTable()
		{
			// m_FlushNeeded is cleared only after FlushByTableName returns, so an exception there
			// leaves the flag set for the next flush.
			if (m_FlushNeeded)
			{
				this.FlushByTableName(m_InternalTableName);
				m_FlushNeeded = false;
			}
		}

		/// <summary>
		/// Emits a public class named after the table in a new run-only dynamic assembly and makes
		/// it implement IVWMultiplierInputAttenuationCalTable. It then decorates the class with
		/// LinqToDB Table and Column attributes so the generic queries below map to that table.
		/// Each call defines a fresh assembly; the once-only guard in Initialize limits this to one
		/// per successful setup.
		/// </summary>
		private Type BuildCalTableType(string tableName)
		{
			m_InternalTableName = tableName;	// Save.  Some methods need it.

			AssemblyName assemblyName = new AssemblyName("GenericCalTable");
			AssemblyBuilder assemblyBuilder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
			ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule(assemblyName.Name);

			TypeBuilder calFileTypeBuilder = moduleBuilder.DefineType(tableName, TypeAttributes.Public);

			// IVWMultiplierInputAttenuationCalTable

			calFileTypeBuilder.AddInterfaceImplementation(typeof(IVWMultiplierInputAttenuationCalTable));

			Type iVWMultiplierInputAttenuationCalTableType = typeof(IVWMultiplierInputAttenuationCalTable);
			// Each helper call adds one property of the interface. The names and types must match
			// the interface members, and the nullable doubles match the columns declared without
			// NOT NULL below.
			PropertyBuilder indexPropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "Index", typeof(int), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder startFrequencyPropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "StartFrequency", typeof(double), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder stopFrequencyPropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "StopFrequency", typeof(double), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder mixingModePropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "MixingMode", typeof(string), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder mmm_Multiplier1PropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "MMM_Multiplier1", typeof(string), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder mmm_Multiplier2PropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "MMM_Multiplier2", typeof(bool), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder vDubbya_Multiplier3PropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "VDubbya_Multiplier3", typeof(bool), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder loHarmonicNumberPropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "LOHarmonicNumber", typeof(int), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder attenuationTypePropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "AttenuationType", typeof(string), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder ifTypePropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "IFType", typeof(string), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder valuePropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "Value", typeof(double), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder temperatureTypePropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "TemperatureType", typeof(string), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder temperaturePropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "Temperature", typeof(double?), iVWMultiplierInputAttenuationCalTableType);
			PropertyBuilder detectorValuePropertyBuilder = BuildFieldAndProperty(calFileTypeBuilder, "DetectorValue", typeof(double?), iVWMultiplierInputAttenuationCalTableType);
			// End of IVWMultiplierInputAttenuationCalTable

			// Apply Attributes
			Type tableAttributeType = typeof(TableAttribute);
			PropertyInfo[] tablePropertyInfo = tableAttributeType.GetProperties();
			// The TableAttribute receives the table name, so every query runs against the table,
			// including any family suffix, chosen in Initialize.
			CustomAttributeBuilder tableAttributeBuilder = new CustomAttributeBuilder(typeof(TableAttribute).GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { tablePropertyInfo[0] }, new object[] { tableName });
			calFileTypeBuilder.SetCustomAttribute(tableAttributeBuilder);

			Type columnAttributeType = typeof(ColumnAttribute);
			// Index is the primary key, which LinqToDB uses to find the row when an entity is
			// updated or deleted; this is why each entity built below has its Index set.
			CustomAttributeBuilder atttributeAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType"), columnAttributeType.GetProperty("IsPrimaryKey") },
				new object[] { @"m_Index", @"Int NOT NULL", true });
			indexPropertyBuilder.SetCustomAttribute(atttributeAttributeBuilder);

			CustomAttributeBuilder startFrequencyAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "StartFrequency", @"m_StartFrequency", @"Double NOT NULL" });
			startFrequencyPropertyBuilder.SetCustomAttribute(startFrequencyAttributeBuilder);

			CustomAttributeBuilder stopFrequencyAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "StopFrequency", @"m_StopFrequency", @"Double NOT NULL" });
			stopFrequencyPropertyBuilder.SetCustomAttribute(stopFrequencyAttributeBuilder);

			CustomAttributeBuilder mixingModeAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "MixingMode", @"m_MixingMode", @"varchar(50) NOT NULL" });
			mixingModePropertyBuilder.SetCustomAttribute(mixingModeAttributeBuilder);

			CustomAttributeBuilder mmm_Multiplier1AttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "MMM_Multiplier1", @"m_MMM_Multiplier1", @"varchar(10) NOT NULL" });
			mmm_Multiplier1PropertyBuilder.SetCustomAttribute(mmm_Multiplier1AttributeBuilder);

			CustomAttributeBuilder mmm_Multiplier2AttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "MMM_Multiplier2", @"m_MMM_Multiplier2", @"Boolean NOT NULL" });
			mmm_Multiplier2PropertyBuilder.SetCustomAttribute(mmm_Multiplier2AttributeBuilder);

			CustomAttributeBuilder vDubbya_Multiplier3AttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "VDubbya_Multiplier3", @"m_VDubbya_Multiplier3", @"Boolean NOT NULL" });
			vDubbya_Multiplier3PropertyBuilder.SetCustomAttribute(vDubbya_Multiplier3AttributeBuilder);

			CustomAttributeBuilder loHarmonicNumberAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "LOHarmonicNumber", @"m_LOHarmonicNumber", @"Int NOT NULL" });
			loHarmonicNumberPropertyBuilder.SetCustomAttribute(loHarmonicNumberAttributeBuilder);

			CustomAttributeBuilder attenuationTypeAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "AttenuationType", @"m_AttenuationType", @"char(10) NOT NULL" });
			attenuationTypePropertyBuilder.SetCustomAttribute(attenuationTypeAttributeBuilder);

			CustomAttributeBuilder ifTypeAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "IFType", @"m_IFType", @"varchar(50) NOT NULL" });
			ifTypePropertyBuilder.SetCustomAttribute(ifTypeAttributeBuilder);

			// The Value property maps to whichever column Initialize selected, so one generated
			// type reads and writes only that value column. All other column names are fixed.
			CustomAttributeBuilder valueAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { m_CurrentValueColumn, @"m_Value", "Double NOT NULL" });
			valuePropertyBuilder.SetCustomAttribute(valueAttributeBuilder);

			// TemperatureType, Temperature and DetectorValue are declared nullable, matching the
			// null handling in the row constructor.
			CustomAttributeBuilder temperatureTypeAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "TemperatureType", @"m_TemperatureType", @"char(10)" });
			temperatureTypePropertyBuilder.SetCustomAttribute(temperatureTypeAttributeBuilder);

			CustomAttributeBuilder temperatureAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "Temperature", @"m_Temperature", "Double" });
			temperaturePropertyBuilder.SetCustomAttribute(temperatureAttributeBuilder);

			CustomAttributeBuilder detectorValueAttributeBuilder = new CustomAttributeBuilder(columnAttributeType.GetConstructor(Type.EmptyTypes), new object[] { },
				new PropertyInfo[] { columnAttributeType.GetProperty("Name"), columnAttributeType.GetProperty("Storage"), columnAttributeType.GetProperty("DbType") },
				new object[] { "DetectorValue", @"m_DetectorValue", "Double" });
			detectorValuePropertyBuilder.SetCustomAttribute(detectorValueAttributeBuilder);


			// CreateType completes the type; no members can be added after this point.
			return calFileTypeBuilder.CreateType();
		}

		/// <summary>
		/// Empties both pending dictionaries, discarding writes that AddNewIndexes has not yet
		/// moved onto the insert and update queues.
		/// </summary>
		protected override void ClearPendingAdds()
		{
			m_PendingAdds.Clear();
			m_PendingUpdates.Clear();
		}

		/// <summary>
		/// Reports whether any ItemChanged handler is attached.
		/// </summary>
		protected override bool ValidItemChangedHandler()
		{
			if (ItemChanged != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Builds the event arguments only when someone is listening.
		/// </summary>
		private void SendItemChanged(int index, VWMultiplierInputAttenuationRow value)
		{
			if (ItemChanged != null)
			{
				ItemChanged(this, new VWMultiplierInputAttenuationChangedEventArgs(index, value));
			}
		}

		#endregion

		#region Generic Methods (Called via Reflection)

		/// <summary>
		/// Reflection is needed because the entity type exists only at run time. The returned row
		/// may be the very instance stored in a pending dictionary, so changing it changes the
		/// pending data.
		/// </summary>
		public VWMultiplierInputAttenuationRow GetRow(int index)
		{
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				Initialize();
				return (VWMultiplierInputAttenuationRow)m_GetRowGenericMethod.Invoke(this, new object[] { index });
			}
		}

		// Applies only to current Tuning Family and Current Value Column
		public bool SetRow(int index, VWMultiplierInputAttenuationRow value, bool addRow)
		{
			// Returns false only when the index is neither stored nor pending and addRow is false;
			// SetFileRow holds the order of checks.
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				Initialize();
				return (bool)m_SetRowGenericMethod.Invoke(this, new object[] { index, value, addRow });
			}
		}

		/// <summary>
		/// Looks for the index in three places, in order: pending updates, then the table, then
		/// pending adds. A pending update wins over the stored row, and a pending add is checked
		/// only when the table has no such row. If all three miss, the placeholder with RowFound
		/// false is returned.
		/// </summary>
		private VWMultiplierInputAttenuationRow GetFileRow<T>(int index) where T : class, IVWMultiplierInputAttenuationCalTable
		{
			VWMultiplierInputAttenuationRow vWMultiplierInputAttenuationRow = new VWMultiplierInputAttenuationRow();

			if (m_PendingUpdates.ContainsKey(index))
			{
				vWMultiplierInputAttenuationRow = m_PendingUpdates[index];
				return vWMultiplierInputAttenuationRow;
			}

			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IQueryable<T> query = QueryRow<T>(index, m_Factory.DataConnection);

				// Only the first match is used; Index is the primary key, so there is at most one.
				foreach (T row in query)
				{
					vWMultiplierInputAttenuationRow = new VWMultiplierInputAttenuationRow(row);
					break;
				}
			}

			if (vWMultiplierInputAttenuationRow.RowFound == false)
			{
				if (m_PendingAdds.ContainsKey(index))
				{
					vWMultiplierInputAttenuationRow = m_PendingAdds[index];
				}
			}

			return vWMultiplierInputAttenuationRow;
		}

		/// <summary>
		/// Decides how a write is held. A row that exists in the table becomes a pending update, an
		/// index already pending as an add has its row replaced, and a new index is accepted only
		/// when addRow is true. Each accepted write raises ItemChanged, and nothing is written to
		/// the database here.
		/// </summary>
		private bool SetFileRow<T>(int index, VWMultiplierInputAttenuationRow valueRow, bool addRow) where T : class, IVWMultiplierInputAttenuationCalTable, new()
		{
			bool found = false;

			lock (AlignDataFactory.MainDataConnectionLock)
			{
				// Need to call CopyTo every time - so that we set all the properties. The current Value column does not give
				// us all the properties.
				IQueryable<T> query = QueryRow<T>(index, m_Factory.DataConnection);
				foreach (T fileRow in query)
				{
					valueRow.CopyTo(fileRow);
					found = true;
					break;
				}
			}

			if (found)
			{
				// The caller's row object is stored by reference, so later edits to it change the
				// pending update.
				m_PendingUpdates[index] = valueRow;

				SendItemChanged(index, valueRow);

				return true;
			}

			// Reached only when the table has no such row, so an index added earlier but not yet
			// inserted is overwritten in place.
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

			// Without addRow an unknown index is rejected, and no event is raised.
			return false;
		}

		/// <summary>
		/// Moves the pending dictionaries onto the inherited insert and update queues as entities,
		/// then empties both dictionaries. Until those rows reach the table, reads are served from
		/// the table alone.
		/// </summary>
		private void AddNewIndexes<T>()
			where T : class, IVWMultiplierInputAttenuationCalTable, new()
		{
			// Add any pending adds to the neededInserts list
			foreach (KeyValuePair<int, VWMultiplierInputAttenuationRow> kvp in m_PendingAdds)
			{
				T row = new T();
				// Index has to be set separately because CopyTo leaves it untouched.
				row.Index = kvp.Key;
				// Populate all the fields with the data from the row
				kvp.Value.CopyTo(row);
				m_NeededInserts.Add(row);
				// The flag is raised once per row, so empty dictionaries leave it as it was.
				m_FlushNeeded = true;
			}
			m_PendingAdds.Clear();

			foreach (KeyValuePair<int, VWMultiplierInputAttenuationRow> kvp in m_PendingUpdates)
			{
				T row = new T();
				row.Index = kvp.Key;
				// Populate all the fields with the data from the row
				kvp.Value.CopyTo(row);
				m_NeededUpdates.Add(row);
				m_FlushNeeded = true;
			}
			m_PendingUpdates.Clear();
		}

		/// <summary>
		/// Replaces the table contents with the given rows. It deletes all rows at once with a
		/// direct DELETE command, then queues one insert per entry and submits. If the DELETE
		/// fails, the error is traced and the method returns with no rows queued.
		/// </summary>
		private void Copy<T>(Dictionary<int, VWMultiplierInputAttenuationRow> values)
			where T : class, IVWMultiplierInputAttenuationCalTable, new()
		{
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IDbCommand cmd = m_Factory.MainDataConnection.CreateCommand();
				cmd.CommandText = "DELETE FROM " + m_InternalTableName;
				// IDbCommand measures this timeout in seconds.
				cmd.CommandTimeout = 5000;
				try
				{
					cmd.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "Error deleting table entries: {0}", e.Message);
					return;
				}
			}

			foreach (KeyValuePair<int, VWMultiplierInputAttenuationRow> kvp in values)
			{
				T row = new T();
				row.Index = kvp.Key;
				kvp.Value.CopyTo(row);		// Copy Row Data To T row
				m_NeededInserts.Add(row);
			}

			// Tell the factory that this table is dirty and needs saved	
			SafeSubmit(); // submit deletes & adds
		}

		/// <summary>
		/// Replaces this table's rows with those of the table of the same name in another database.
		/// It queues deletes for all current rows and submits them, then reads the source with an
		/// explicit column list and bulk-copies the result into this table.
		/// </summary>
		private void Copy<T>(System.Data.Common.DbConnection fromDb) where T : class, IVWMultiplierInputAttenuationCalTable
		{
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IQueryable<T> query = m_Factory.DataConnection.GetTable<T>()
					.Select(calFile => calFile);
				// AddRange runs the query, so the rows are read while the lock is held.
				m_NeededDeletes.AddRange(query);
			}

			// Tell the factory that this table is dirty and needs saved
			SafeSubmit();   // submit deletes	
							// Copy the table elements (column renaming may occur)
			System.Data.Common.DbCommand dbc = fromDb.CreateCommand();
			dbc.CommandText = GetSelectStatementWithAllColumnNames(m_InternalTableName, m_Factory.ConnectionString);
			dbc.CommandTimeout = 240;
			using (System.Data.Common.DbDataReader dbReader = dbc.ExecuteReader())
			{
				BulkCopyHelper bcp = new BulkCopyHelper(m_Factory.ConnectionString);
				try
				{
					bcp.DestinationTableName = m_InternalTableName;
					bcp.WriteToServer(dbReader);
				}
				catch (Exception ex)
				{
					// Only the message of the bulk-copy error is carried into the new exception.
					throw new Exception("Error in Copy" + Environment.NewLine + ex.Message);
				}
			}
			// End Copy the table elements
		}

		/// <summary>
		/// Raises ItemChanged for every row in the table, using any pending update in place of the
		/// stored values. Pending adds are not in the table, so they get no event. The rows are
		/// materialized with ToList inside the lock block and the events are raised outside it.
		/// </summary>
		private void NotifyAll<T>()
			where T : class, IVWMultiplierInputAttenuationCalTable, new()
		{
			List<T> query;

			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IQueryable<T> queryable = m_Factory.DataConnection.GetTable<T>()
					.Select(calfile => calfile);
				query = queryable.ToList<T>();
			}

			foreach (T row in query)
			{
				VWMultiplierInputAttenuationRow currentRow = new VWMultiplierInputAttenuationRow(row);
				if (m_PendingUpdates.ContainsKey(row.Index))
				{
					currentRow = m_PendingUpdates[row.Index];
				}
				SendItemChanged(row.Index, currentRow);
			}
		}

		/// <summary>
		/// Returns the table indices followed by the pending-add indices. Pending updates are not
		/// added again, because their indices already come from the table.
		/// </summary>
		private List<int> GetIndices<T>() where T : class, IVWMultiplierInputAttenuationCalTable
		{
			List<int> values;
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				values = m_Factory.DataConnection.GetTable<T>()
					.Select(calFile => calFile.Index).ToList<int>();
			}
			values.AddRange(m_PendingAdds.Keys.ToArray());
			return values;
		}

		/// <summary>
		/// Returns the LinqToDB table for the generated type typed as object, since the entity type
		/// exists only at run time.
		/// </summary>
		private object GetInternalTable<T>() where T : class, IVWMultiplierInputAttenuationCalTable
		{
			ITable<T> table;
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				table = m_Factory.DataConnection.GetTable<T>();
			}
			return table;
		}

		/// <summary>
		/// Queues deletes for every stored row and raises Blanked. The deletes take effect only
		/// once the queued changes are submitted, and the pending dictionaries are left as they
		/// are.
		/// </summary>
		private void Blank<T>()
			where T : class, IVWMultiplierInputAttenuationCalTable, new()
		{
			lock (AlignDataFactory.MainDataConnectionLock)
			{
				IQueryable<T> query = m_Factory.DataConnection.GetTable<T>()
					.Select(calFile => calFile);
				m_NeededDeletes.AddRange(query);
			}
			// Don't call notify all as we want to notify after we have told the factory about the deletes

			if (Blanked != null)
			{
				Blanked(this);
			}
		}
		#endregion  // Generic Methods (Called via Reflection)

		#region Query Methods

		/// <summary>
		/// Gets a single row of the table and returns it
		/// </summary>
		/// <typeparam name="T">The table type to search in</typeparam>
		/// <param name="selectIndex">The index of the row</param>
		/// <param name="conn">The connection to query</param>
		/// <returns>A query for the row with the given index</returns>
		private IQueryable<T> QueryRow<T>(int selectIndex, DataConnection conn) where T : class, IVWMultiplierInputAttenuationCalTable
		{
			// LinqToDB translates Equals on the int Index into an equality filter, which matches
			// at most one row for the primary key.
			return conn.GetTable<T>().Where(calFile => calFile.Index.Equals(selectIndex));
		}

		#endregion  // Query Methods
	}
}
