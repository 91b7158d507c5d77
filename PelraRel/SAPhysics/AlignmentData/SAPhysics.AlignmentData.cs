/*
 * Gives synchronous, blocking access to alignment-data commands sent through a physics request
 * over .NET Remoting. AlignmentDataAccess registers a TCP channel if the process has none and
 * obtains an AlignmentDataRequest from the factory. It subscribes its completed callback, then for
 * each operation sets command fields on the single shared request, calls Process, and blocks on an
 * AutoResetEvent until completed stores the output and any result text. AlignmentDataRequest
 * forwards every property to an AlignmentDataParameters object, which handles equality, hashing,
 * string round-tripping, cloning and versioned serialization. CompleteEventArgs carries the scalar
 * and array outputs back.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Collections.Specialized;
using System.Runtime.Serialization;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using PelraRel.Physics;
namespace PelraRel.SAPhysics.AlignmentData
{
	/// <summary>
	/// One request object is reused by every call, so field values such as Index, InputData or
	/// FamilyMember persist into later calls that do not set them.
	/// </summary>
	public class AlignmentDataAccess
	{
		private AlignmentDataRequest m_AlignmentDataRequest;
		private PhysicsRequestFactory m_requestFactory;
		/// <summary>
		/// Last OutputData delivered to completed; only ReadValue returns it.
		/// </summary>
		private double m_Value;
		private int m_Index;
		/// <summary>
		/// Text assembled by completed; empty means the last request succeeded. It starts null, but
		/// every blocking call waits for completed to assign it before checking.
		/// </summary>
		private string m_ExceptionString;
		/// <summary>
		/// Created unsignalled; each Set releases one WaitOne and resets itself, pairing one
		/// completion with one Process call.
		/// </summary>
		private AutoResetEvent m_AutoReset = new AutoResetEvent(false);
		public AlignmentDataAccess(string host)
		{
			if (host == null)
			{
				host = "localhost";
			}
			// A channel is added only when the process has no registered channels of any kind.
			// Port 0 lets the OS pick a free port so callbacks can arrive, Full type filtering
			// lets the binary formatter deserialize the event argument types, and includeVersions
			// False omits assembly versions from serialized type names.
			if (ChannelServices.RegisteredChannels.Length == 0)
			{
				ListDictionary lDictionary = new ListDictionary();
				lDictionary["port"] = 0;
				lDictionary["typeFilterLevel"] = "Full";
				lDictionary["includeVersions"] = "False";
				TcpChannel channel = new TcpChannel(lDictionary, new BinaryClientFormatterSinkProvider(lDictionary, null), new BinaryServerFormatterSinkProvider(lDictionary, null));
				ChannelServices.RegisterChannel(channel, false);
			}
			m_requestFactory = new PhysicsRequestFactory(host);
			// The string key selects the request kind; the cast throws InvalidCastException if the
			// factory returns any other type.
			m_AlignmentDataRequest = (AlignmentDataRequest) m_requestFactory.ConstructRequest("AlignmentData");
			// completed is the only code that signals m_AutoReset, so this subscription must be in
			// place before any operation; without it every blocking call would wait forever.
			m_AlignmentDataRequest.Complete += EventShim.Create(this.completed);
		}
		/// <summary>
		/// Any recorded text counts as failure, including informational ResultInformation entries;
		/// for example a single entry "X" yields "X" plus a newline, which is non-empty, so a
		/// general Exception is thrown.
		/// </summary>
		private void CheckForResultInformation()
		{
			if (m_ExceptionString != string.Empty)
			{
				throw new Exception("Error reading from AlignData - " + m_ExceptionString);
			}
		}
		/// <summary>
		/// Each ResultInformation entry is appended followed by a newline. If the argument is not a
		/// CompleteEventArgs, or ResultInformation is null, the resulting exception is caught and
		/// its message becomes the error text, and m_Value keeps its previous value. The finally
		/// block always stores the text and signals, so the waiting caller wakes even on failure.
		/// </summary>
		public void completed(object sender, object alignDataOutputs)
		{
			StringBuilder builder = new StringBuilder();
			try
			{
				for (int i = 0; i < ((CompleteEventArgs)alignDataOutputs).ResultInformation.Length; i++)
				{
					builder.Append(((CompleteEventArgs)alignDataOutputs).ResultInformation[i].ToString());
					builder.Append(Environment.NewLine);
				}
				m_Value = ((CompleteEventArgs)alignDataOutputs).OutputData;
			}
			catch (Exception e)
			{
				builder.Append(e.Message);
			}
			finally
			{
				m_ExceptionString = builder.ToString();
				m_AutoReset.Set();
			}
		}
		/// <summary>
		/// Sends Read for one index of one file; FamilyMember and InputData are left as the
		/// previous call set them. The value is returned only after CheckForResultInformation
		/// passes.
		/// </summary>
		public double ReadValue(int fileID, int index)
		{
			m_Index = index;
			m_AlignmentDataRequest.Command = CommandType.Read;
			m_AlignmentDataRequest.Index = index;
			m_AlignmentDataRequest.FileNumber = fileID;
			m_AlignmentDataRequest.Process();
			m_AutoReset.WaitOne();
			CheckForResultInformation();
			return m_Value;
		}
		public void WriteValue(int fileID, int index, double val)
		{
			m_Index = index;
			m_AlignmentDataRequest.Command = CommandType.Modify;
			m_AlignmentDataRequest.FamilyMember = ProductFamilyMember.None;
			m_AlignmentDataRequest.Index = index;
			m_AlignmentDataRequest.FileNumber = fileID;
			m_AlignmentDataRequest.InputData = System.Convert.ToDouble(val);
			m_AlignmentDataRequest.Process();
			m_AutoReset.WaitOne();
			CheckForResultInformation();
		}
		/// <summary>
		/// The comparisons are case-sensitive and culture-based, so "exa" matches nothing. A string
		/// matching none of the three leaves FamilyMember at whatever the previous call set, and a
		/// null family throws NullReferenceException before anything is sent.
		/// </summary>
		public void WriteValue(int fileID, int index, double val, string family)
		{
			m_Index = index;
			m_AlignmentDataRequest.Command = CommandType.Modify;
			if (family.CompareTo("EXA") == 0)
			{
				m_AlignmentDataRequest.FamilyMember = ProductFamilyMember.EXA;
			}
			if (family.CompareTo("MXA") == 0)
			{
				m_AlignmentDataRequest.FamilyMember = ProductFamilyMember.MXA;
			}
			if (family.CompareTo("EXT") == 0)
			{
				m_AlignmentDataRequest.FamilyMember = ProductFamilyMember.EXT;
			}
			m_AlignmentDataRequest.Index = index;
			m_AlignmentDataRequest.FileNumber = fileID;
			m_AlignmentDataRequest.InputData = System.Convert.ToDouble(val);
			m_AlignmentDataRequest.Process();
			m_AutoReset.WaitOne();
			CheckForResultInformation();
		}
		/// <summary>
		/// Sends Store for a single file with FamilyMember None; Index and InputData are not reset.
		/// </summary>
		public void StoreValue(int fileID)
		{
			m_AlignmentDataRequest.Command = CommandType.Store;
			m_AlignmentDataRequest.FamilyMember = ProductFamilyMember.None;
			m_AlignmentDataRequest.FileNumber = fileID;
			m_AlignmentDataRequest.Process();
			m_AutoReset.WaitOne();
			CheckForResultInformation();
		}
		/// <summary>
		/// Sends the Get command for one file.
		/// </summary>
		public void InitValue(int fileID)
		{
			m_AlignmentDataRequest.Command = CommandType.Get;
			m_AlignmentDataRequest.FamilyMember = ProductFamilyMember.None;
			m_AlignmentDataRequest.FileNumber = fileID;
			m_AlignmentDataRequest.Process();
			m_AutoReset.WaitOne();
			CheckForResultInformation();
		}
		/// <summary>
		/// Sends the DefaultData command for one file.
		/// </summary>
		public void DefaultFile(int fileID)
		{
			m_AlignmentDataRequest.Command = CommandType.DefaultData;
			m_AlignmentDataRequest.FamilyMember = ProductFamilyMember.None;
			m_AlignmentDataRequest.FileNumber = fileID;
			m_AlignmentDataRequest.Process();
			m_AutoReset.WaitOne();
			CheckForResultInformation();
		}
		/// <summary>
		/// Same Store command as StoreValue, but with FileNumber -1 and FamilyMember None.
		/// </summary>
		public void StoreAllFilesToDisk()
		{
			m_AlignmentDataRequest.Command = CommandType.Store;
			m_AlignmentDataRequest.FamilyMember = ProductFamilyMember.None;
			m_AlignmentDataRequest.FileNumber = -1;
			m_AlignmentDataRequest.Process();
			m_AutoReset.WaitOne();
			CheckForResultInformation();
		}
		/// <summary>
		/// Identical to StoreAllFilesToDisk except FamilyMember is MXA; the family field is the
		/// only difference between the two requests.
		/// </summary>
		public void StoreNewDefaultsToDisk()
		{
			m_AlignmentDataRequest.Command = CommandType.Store;
			m_AlignmentDataRequest.FamilyMember = ProductFamilyMember.MXA;
			m_AlignmentDataRequest.FileNumber = -1;
			m_AlignmentDataRequest.Process();
			m_AutoReset.WaitOne();
			CheckForResultInformation();
		}
		/// <summary>
		/// Sends RestoreAlignData with FileNumber -1; Index and InputData carry over from earlier
		/// calls.
		/// </summary>
		public void RestoreAlignData()
		{
			m_AlignmentDataRequest.Command = CommandType.RestoreAlignData;
			m_AlignmentDataRequest.FamilyMember = ProductFamilyMember.None;
			m_AlignmentDataRequest.FileNumber = -1;
			m_AlignmentDataRequest.Process();
			m_AutoReset.WaitOne();
			CheckForResultInformation();
		}
	}
	/// <summary>
	/// The interface-typed self-references let a receiver tell which data generations arrived:
	/// after deserialization each one is null if its own field was missing.
	/// </summary>
	[Serializable]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs2, ICompleteEventArgs, ISerializable
	{
		private ICompleteEventArgs m_CompleteEventArgs01;
		private ICompleteEventArgs2 m_CompleteEventArgs2;
		private double m_OutputData;
		private double[] m_OutputDataArr;
		public ICompleteEventArgs CompleteEventArgs01
		{
			get
			{
				return m_CompleteEventArgs01;
			}
		}
		public ICompleteEventArgs2 CompleteEventArgs2
		{
			get
			{
				return m_CompleteEventArgs2;
			}
		}
		public double OutputData
		{
			get
			{
				return m_OutputData;
			}
		}
		/// <summary>
		/// OutputData is read-only as a property; this method is the only way to set it.
		/// </summary>
		public void SetOutputData(double arg)
		{
			m_OutputData = arg;
		}
		public double[] OutputDataArr
		{
			get
			{
				return m_OutputDataArr;
			}
		}
		public void SetOutputDataArr(double[] arg)
		{
			m_OutputDataArr = arg;
		}
		public CompleteEventArgs()
		{
			m_CompleteEventArgs01 = this;
			m_CompleteEventArgs2 = this;
		}
		/// <summary>
		/// The two try blocks are independent. A missing key makes GetValue throw
		/// SerializationException, which nulls only that group's reference and leaves the field at
		/// 0 or null.
		/// </summary>
		public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			try
			{
				m_CompleteEventArgs01 = this;
				m_OutputData = (double) info.GetValue("CompleteEventArgs+m_OutputData", typeof(double));
			}
			catch
			{
				m_CompleteEventArgs01 = null;
			}
			try
			{
				m_CompleteEventArgs2 = this;
				m_OutputDataArr = (double[]) info.GetValue("CompleteEventArgs+m_OutputDataArr", typeof(double[]));
			}
			catch
			{
				m_CompleteEventArgs2 = null;
			}
		}
		/// <summary>
		/// Because the class lists ISerializable again, interface mapping binds
		/// ISerializable.GetObjectData to this public method despite `new`. Both outputs are
		/// written unconditionally, under the same keys the deserialization constructor reads.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("CompleteEventArgs+m_OutputData", m_OutputData);
			info.AddValue("CompleteEventArgs+m_OutputDataArr", m_OutputDataArr);
		}
	}
	/// <summary>
	/// Holds the command fields for one alignment-data request across three interface generations,
	/// which control what is serialized.
	/// </summary>
	[Serializable]
	public class AlignmentDataParameters : PhysicsParameters, IAlignmentDataParams3, IAlignmentDataParams2, IAlignmentDataParams, ISerializable
	{
		protected IAlignmentDataParams m_AlignmentDataParams;
		protected CommandType m_Command;
		protected int m_FileNumber;
		protected int m_Index;
		protected double m_InputData;
		protected IAlignmentDataParams2 m_AlignmentDataParams2;
		protected ProductFamilyMember m_FamilyMember;
		protected IAlignmentDataParams3 m_AlignmentDataParams3;
		protected string m_IndexExpression;
		protected double[] m_InputDataArr;
		public IAlignmentDataParams AlignmentDataParams
		{
			get
			{
				return m_AlignmentDataParams;
			}
		}
		public virtual CommandType Command
		{
			get
			{
				return m_Command;
			}
			set
			{
				m_Command = value;
			}
		}
		public virtual int FileNumber
		{
			get
			{
				return m_FileNumber;
			}
			set
			{
				m_FileNumber = value;
			}
		}
		public virtual int Index
		{
			get
			{
				return m_Index;
			}
			set
			{
				m_Index = value;
			}
		}
		public virtual double InputData
		{
			get
			{
				return m_InputData;
			}
			set
			{
				m_InputData = value;
			}
		}
		public IAlignmentDataParams2 AlignmentDataParams2
		{
			get

			{
				return m_AlignmentDataParams2;
			}
		}
		public virtual ProductFamilyMember FamilyMember
		{
			get
			{
				return m_FamilyMember;
			}
			set
			{
				m_FamilyMember = value;
			}
		}
		public IAlignmentDataParams3 AlignmentDataParams3
		{
			get

			{
				return m_AlignmentDataParams3;
			}
		}
		public virtual string IndexExpression
		{
			get
			{
				return m_IndexExpression;
			}
			set
			{
				m_IndexExpression = value;
			}
		}
		public virtual double[] InputDataArr
		{
			get
			{
				return m_InputDataArr;
			}
			set
			{
				m_InputDataArr = value;
			}
		}
		
		/// <summary>
		/// Routes through the static Equals, so comparing with null never calls a member on a null
		/// reference.
		/// </summary>
		public static bool operator ==(AlignmentDataParameters obj1, AlignmentDataParameters obj2)
		{
			return AlignmentDataParameters.Equals(obj1,obj2);
		}
		public static bool operator !=(AlignmentDataParameters obj1, AlignmentDataParameters obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// Both null gives true; first null and second not gives false; two instances of this type
		/// use the instance Equals; any other pair falls back to o.Equals(o2). `new` hides
		/// object.Equals(object, object).
		/// </summary>
		public new static bool Equals(object o, object o2)
		{
			if (object.ReferenceEquals(o,null))
						return (object.ReferenceEquals(o2,null));
				else if ((o is AlignmentDataParameters) && (o2 is AlignmentDataParameters))
					return ((AlignmentDataParameters) o).Equals((AlignmentDataParameters) o2);
				else
					return o.Equals(o2);
		}
	/// <summary>
	/// Compares field by field. Doubles use ==, so NaN never equals NaN while 0.0 equals -0.0.
	/// Strings compare by value. Arrays are equal when both are null, or when they have the same
	/// length and equal elements; for example {1,2} against {1,3} is false. ParamObj is only used
	/// after the type check has passed.
	/// </summary>
	public override bool Equals(object obj)
	{
	AlignmentDataParameters ParamObj = obj as AlignmentDataParameters;
	if (object.ReferenceEquals(obj,null))
	return false;
	  	else if (!(obj is AlignmentDataParameters))
	  	return false;
	    else	  	
	{
	      	bool result = true;
            result &= Command == ParamObj.Command;
            result &= FileNumber == ParamObj.FileNumber;
            result &= Index == ParamObj.Index;
            result &= InputData == ParamObj.InputData;
            result &= FamilyMember == ParamObj.FamilyMember;
            result &= IndexExpression == ParamObj.IndexExpression;
            if ((InputDataArr == null && ParamObj.InputDataArr != null) || (InputDataArr != null && ParamObj.InputDataArr == null))
            {
            	return false;
            }
            else if (InputDataArr != null && InputDataArr.Length != ParamObj.InputDataArr.Length)
            	return false;
            else
            {
				if (InputDataArr != null)
				{
	            	for (int i = 0; i < InputDataArr.Length; i++)
		            {
		            	result &= InputDataArr[i] == ParamObj.InputDataArr[i];
		            }
				}
            }
            
            
	
	      	return result == true;
     	}
	
	}
	  
	   /// <summary>
	   /// XOR of all field hashes, so array order does not matter and duplicate pairs cancel; for
	   /// example {5,5} contributes 0, the same as an empty or null array.
	   /// </summary>
	   public override int GetHashCode()
		{
		   int returnvalue = 0;
		   returnvalue ^= Command.GetHashCode();
		   returnvalue ^= FileNumber.GetHashCode();
		   returnvalue ^= Index.GetHashCode();
		   returnvalue ^= InputData.GetHashCode();
		   returnvalue ^= FamilyMember.GetHashCode();
		   if(IndexExpression != null)
		   {
		   returnvalue ^= IndexExpression.GetHashCode();
		   }
		   if (InputDataArr != null)
		   {
         for (int i = 0; i < InputDataArr.Length; i++)
         {
         returnvalue ^= InputDataArr[i].GetHashCode();
         }
		   }

		   
		   return returnvalue;
		}
		/// <summary>
		/// Names are matched case-sensitively and unknown names are ignored. int.Parse and
		/// double.Parse use the current culture and throw FormatException on bad text; Enum.Parse
		/// accepts member names or numeric strings.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{

			if (string.Compare(name,"Command") == 0)
			{
				this.Command = (CommandType) Enum.Parse(typeof(CommandType),val);
			}
			else if (string.Compare(name,"FileNumber") == 0)
			{
				this.FileNumber = int.Parse(val);
			}
			else if (string.Compare(name,"Index") == 0)
			{
				this.Index = int.Parse(val);
			}
			else if (string.Compare(name,"InputData") == 0)
			{
				this.InputData = double.Parse(val);
			}
			else if (string.Compare(name,"FamilyMember") == 0)
			{
				this.FamilyMember = (ProductFamilyMember) Enum.Parse(typeof(ProductFamilyMember),val);
			}
            else if (string.Compare(name, "IndexExpression") == 0)
            {
				// Empty text maps to null, so the "IndexExpression=" line written by ToString for
				// a null value reads back as null.
				if (val == null || val.Length == 0)
				{
	                IndexExpression = null;
				}
				else
				{
              	  IndexExpression = val;
				}
            }
            else if (string.Compare(name, "InputDataArr") == 0) 
            {
            	// Whitespace-only text clears the array, and a null val throws at Trim. Otherwise
            	// the text is split on commas, and the existing array is refilled in place when
            	// the lengths match. For example, "1.5,2" gives {1.5, 2}, and any holder of the
            	// old array reference sees the new values.
            	if (val.Trim() == string.Empty)
            	{
            		InputDataArr = null;
            	}
            	else
            	{
	                string[] vals = val.Split(new char[] { ',' });
    	            if (InputDataArr == null || InputDataArr.Length != vals.Length)
        	        {
        	        InputDataArr = new double[vals.Length];

        	        }
        	   		for (int i= 0; i < InputDataArr.Length; i++)
        	   		{
        	   			InputDataArr[i] = double.Parse(vals[i]);
        	   		}
            	}
            }
            
		}
		
		
		
        /// <summary>
        /// Writes one name=value line per field, using the names ParsePropertyFromString accepts. A
        /// null string or array prints nothing after '=', and array elements are joined with
        /// commas.
        /// </summary>
        public override string ToString() 
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Command=" + this.Command.ToString());
            builder.AppendLine("FileNumber=" + this.FileNumber.ToString());
            builder.AppendLine("Index=" + this.Index.ToString());
            builder.AppendLine("InputData=" + this.InputData.ToString());
            builder.AppendLine("FamilyMember=" + this.FamilyMember.ToString());
            if (IndexExpression == null)
            {
                builder.AppendLine("IndexExpression=");
            }
            else
            {
                builder.AppendLine("IndexExpression=" + IndexExpression);
            }
            if (InputDataArr == null) 
            {
            	builder.AppendLine("InputDataArr=");
            }
            else
            {
            	builder.Append("InputDataArr=");
            	for (int i = 0; i < InputDataArr.Length; i++)
            	{
            		builder.Append((i > 0? ",":"") + InputDataArr[i].ToString());
            	}
            	builder.AppendLine("");
          	}
            return builder.ToString();
          }

        /// <summary>
        /// MemberwiseClone is shallow, so the array is copied to give the clone its own storage.
        /// String.Clone returns the same immutable instance.
        /// </summary>
        public override object Clone() 
        {
            AlignmentDataParameters obj = MemberwiseClone() as AlignmentDataParameters;
            if (IndexExpression != null) obj.IndexExpression = IndexExpression.Clone() as string;
            if (InputDataArr != null) 
            {
				obj.InputDataArr = new double[InputDataArr.Length];
            	Array.Copy(InputDataArr,obj.InputDataArr,InputDataArr.Length);
            }
            return obj;
        }
		public AlignmentDataParameters()
		{
			m_AlignmentDataParams = this;
			m_AlignmentDataParams2 = this;
			m_AlignmentDataParams3 = this;
		}
		/// <summary>
		/// The first four keys are required, and a missing one throws out of the constructor.
		/// FamilyMember is optional: if absent, m_AlignmentDataParams2 is null and the family is
		/// None. The expression and array are read as one group: if either is absent,
		/// m_AlignmentDataParams3 is null and the values fall back to "" and a one-element zero
		/// array.
		/// </summary>
		public AlignmentDataParameters(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_AlignmentDataParams = this;
			m_Command = (CommandType) info.GetValue("AlignmentDataParameters+m_Command", typeof(CommandType));
			m_FileNumber = (int) info.GetValue("AlignmentDataParameters+m_FileNumber", typeof(int));
			m_Index = (int) info.GetValue("AlignmentDataParameters+m_Index", typeof(int));
			m_InputData = (double) info.GetValue("AlignmentDataParameters+m_InputData", typeof(double));
			
			try
			{
				m_FamilyMember = (ProductFamilyMember) info.GetValue("AlignmentDataParameters+m_FamilyMember", typeof(ProductFamilyMember));
				m_AlignmentDataParams2 = this;
			}
			catch
			{
				m_AlignmentDataParams2 = null;
				m_FamilyMember = ProductFamilyMember.None;
				
			}
			try
			{
				m_IndexExpression = (string) info.GetValue("AlignmentDataParameters+m_IndexExpression", typeof(string));
				m_InputDataArr = (double[]) info.GetValue("AlignmentDataParameters+m_InputDataArr", typeof(double[]));
				m_AlignmentDataParams3 = this;
			}
			catch
			{
				m_AlignmentDataParams3 = null;
				m_IndexExpression = "";
				m_InputDataArr = new double[1];
				
			}
		}
		/// <summary>
		/// The four base fields are always written. The optional groups are written only when the
		/// inherited m_InterfaceChecker reports the matching interface, mirroring the groups the
		/// deserialization constructor reads.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("AlignmentDataParameters+m_Command", m_Command);
			info.AddValue("AlignmentDataParameters+m_FileNumber", m_FileNumber);
			info.AddValue("AlignmentDataParameters+m_Index", m_Index);
			info.AddValue("AlignmentDataParameters+m_InputData", m_InputData);
			if (m_InterfaceChecker.TypeInterfaceSupported("IAlignmentDataParams2"))
			{
				info.AddValue("AlignmentDataParameters+m_FamilyMember", m_FamilyMember);
			}
			
			if (m_InterfaceChecker.TypeInterfaceSupported("IAlignmentDataParams3"))
			{
				info.AddValue("AlignmentDataParameters+m_IndexExpression", m_IndexExpression);
				info.AddValue("AlignmentDataParameters+m_InputDataArr", m_InputDataArr);
			}
		}
	}
	/// <summary>
	/// Stores its state in the inherited m_Parameters as an AlignmentDataParameters; every property
	/// accessor forwards there.
	/// </summary>
	public class AlignmentDataRequest : PhysicsRequest, IAlignmentDataRequest3
	{
		public bool notifyFlag;
		/// <summary>
		/// The `as` cast yields null if m_Parameters holds another type, and the forwarding
		/// accessors would then throw.
		/// </summary>
		public AlignmentDataParameters PhysicsParameters
		{
			get
			{
				return m_Parameters as AlignmentDataParameters;
			}
		}
		/// <summary>
		/// Passes a clone so the algorithm cannot alter this request's live parameters; the result
		/// is null if the algorithm returns some other type.
		/// </summary>
		public CompleteEventArgs PreviewSettings()
		{
			return (m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs);
		}
		/// <summary>
		/// Serialises Complete add and remove; Enter and Exit in try/finally behave like a lock
		/// statement.
		/// </summary>
		object m_eventLock = new object();
		/// <summary>
		/// m_Parameters must be created before any PhysicsParameters access. The defaults are Read,
		/// file 0, index 0, input 0, family None, an empty expression and a single zero element.
		/// </summary>
		public AlignmentDataRequest(IPhysicsAlgorithm algorithm) : base(algorithm)
		{
			m_Parameters = new AlignmentDataParameters();
			m_Parameters.Algorithm = m_algorithm;
			PhysicsParameters.Command = CommandType.Read;
			PhysicsParameters.FileNumber = 0;
			PhysicsParameters.Index = 0;
			PhysicsParameters.InputData = System.Convert.ToDouble(0);
			PhysicsParameters.FamilyMember = ProductFamilyMember.None;
            PhysicsParameters.IndexExpression = "";
            PhysicsParameters.InputDataArr = new double[1];
        }


		public CommandType Command
		{
			get
			{
				return PhysicsParameters.Command;
			}
			set
			{
				PhysicsParameters.Command = value;
			}
		}
		public int FileNumber
		{
			get
			{
				return PhysicsParameters.FileNumber;
			}
			set
			{
				PhysicsParameters.FileNumber = value;
			}
		}
		public int Index
		{
			get
			{
				return PhysicsParameters.Index;
			}
			set
			{
				PhysicsParameters.Index = value;
			}
		}
		public double InputData
		{
			get
			{
				return PhysicsParameters.InputData;
			}
			set
			{
				PhysicsParameters.InputData = value;
			}
		}
		public ProductFamilyMember FamilyMember
		{
			get
			{
				return PhysicsParameters.FamilyMember;
			}
			set
			{
				PhysicsParameters.FamilyMember = value;
			}
		}
        public string IndexExpression
        {
            get
            {
                return PhysicsParameters.IndexExpression;
            }
            set
            {
				PhysicsParameters.IndexExpression = value;
			}
		}
        public double[]InputDataArr
        {
            get
            {
                return PhysicsParameters.InputDataArr;
            }
            set
            {
				PhysicsParameters.InputDataArr = value;
			}
        }
		/// <summary>
		/// There is no backing delegate. Handlers go to the algorithm keyed by the parameters' Guid
		/// only when it implements IAlignmentDataEventsAlgorithm; otherwise add and remove do
		/// nothing.
		/// </summary>
		public event CompleteEventHandler Complete
		{
			add
			{
				Monitor.Enter(m_eventLock);
				try
				{
					IAlignmentDataEventsAlgorithm algorithm = m_algorithm as IAlignmentDataEventsAlgorithm;
					if (algorithm != null)
					{
						algorithm.AddCompleteEventHandler(value,PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);
				}
			}
			remove
			{
				Monitor.Enter(m_eventLock);
				try
				{
					IAlignmentDataEventsAlgorithm algorithm = m_algorithm as IAlignmentDataEventsAlgorithm;
					if (algorithm != null)
					{
						algorithm.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
					}
				}
				finally
				{
					Monitor.Exit(m_eventLock);
				}
			}
		}

        /// <summary>
        /// Produces the same line format as AlignmentDataParameters.ToString, read through the
        /// forwarding properties.
        /// </summary>
        public override string ToString() 
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Command=" + this.Command.ToString());
            builder.AppendLine("FileNumber=" + this.FileNumber.ToString());
            builder.AppendLine("Index=" + this.Index.ToString());
            builder.AppendLine("InputData=" + this.InputData.ToString());
            builder.AppendLine("FamilyMember=" + this.FamilyMember.ToString());
            if (IndexExpression == null)
            {
                builder.AppendLine("IndexExpression=");
            }
            else
            {
                builder.AppendLine("IndexExpression=" + IndexExpression);
            }
            if (InputDataArr == null) 
            {
            	builder.AppendLine("InputDataArr=");
            }
            else
            {
            	builder.Append("InputDataArr=");
            	for (int i = 0; i < InputDataArr.Length; i++)
            	{
            		builder.Append((i > 0? ",":"") + InputDataArr[i].ToString());
            	}
            	builder.AppendLine("");
          	}
            return builder.ToString();
          }


		/// <summary>
		/// Same parsing rules as AlignmentDataParameters.ParsePropertyFromString, but it writes
		/// through this request's forwarding properties.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{

			if (string.Compare(name,"Command") == 0)
			{
				this.Command = (CommandType) Enum.Parse(typeof(CommandType),val);
			}
			else if (string.Compare(name,"FileNumber") == 0)
			{
				this.FileNumber = int.Parse(val);
			}
			else if (string.Compare(name,"Index") == 0)
			{
				this.Index = int.Parse(val);
			}
			else if (string.Compare(name,"InputData") == 0)
			{
				this.InputData = double.Parse(val);
			}
			else if (string.Compare(name,"FamilyMember") == 0)
			{
				this.FamilyMember = (ProductFamilyMember) Enum.Parse(typeof(ProductFamilyMember),val);
			}
            else if (string.Compare(name, "IndexExpression") == 0)
            {
				if (val == null || val.Length == 0)
				{
	                IndexExpression = null;
				}
				else
				{
              	  IndexExpression = val;
				}
            }
            else if (string.Compare(name, "InputDataArr") == 0) 
            {
            	if (val.Trim() == string.Empty)
            	{
            		InputDataArr = null;
            	}
            	else
            	{
	                string[] vals = val.Split(new char[] { ',' });
    	            if (InputDataArr == null || InputDataArr.Length != vals.Length)
        	        {
        	        InputDataArr = new double[vals.Length];

        	        }
        	   		for (int i= 0; i < InputDataArr.Length; i++)
        	   		{
        	   			InputDataArr[i] = double.Parse(vals[i]);
        	   		}
            	}
            }
        }
    }
	/// <summary>
	/// `new static` hides the base Create; the call is passed straight to EventShim1.Create in this
	/// namespace.
	/// </summary>
	public class EventShim : PhysicsResultShim
	{	
		public new static CompleteEventHandler Create(CompleteEventHandler target)
		{
			return PelraRel.SAPhysics.AlignmentData.EventShim1.Create(target);
		}
	}
}
