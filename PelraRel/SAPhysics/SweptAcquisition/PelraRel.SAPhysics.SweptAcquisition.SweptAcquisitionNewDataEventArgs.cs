/*
 * Presents one swept-bucket result object through the ISweptAcquisitionNewDataEventArgs interface
 * without keeping any data of its own, routing each property read and each setter or method call
 * to the held instance. A constructor fixes m_selector once, and each property and method then
 * switches on it. The choice between forwarding and throwing is made on every call, but it cannot
 * change over the wrapper's life. Callers can ask Implements whether the held type has a named
 * property, and ContainedObject hands back the held instance for direct use. Reads and writes act
 * on that instance at the moment of the call, with nothing cached in between.
 */
using System; 






namespace PelraRel.SAPhysics.SweptAcquisition
{
    /// <summary>
    /// Wraps one result object and forwards every member to it. The m_selector value picks the held
    /// type: -1 means nothing is held, and 0 means m_SweptBucketsNewData is the target.
    /// </summary>
    public class SweptAcquisitionNewDataEventArgs : ISweptAcquisitionNewDataEventArgs
	{
	    /// <summary>
	    /// This is the only place data lives, so everything read through the wrapper comes from
	    /// this instance at the time of the call. It stays null after the parameterless
	    /// constructor.
	    /// </summary>
	    private PelraRel.SAPhysics.SweptBuckets.NewDataEventArgs m_SweptBucketsNewData;
	    /// <summary>
	    /// Assigned only in the two constructors, so it is either -1 or 0 for the whole life of the
	    /// object. The switches test this value rather than m_SweptBucketsNewData, which is why a
	    /// null pIn still counts as held.
	    /// </summary>
	    private int m_selector;
	    
	    /// <summary>
	    /// With no held object, m_selector stays -1. Every getter, setter and method then throws
	    /// InvalidOperationException, and Implements returns false.
	    /// </summary>
	    public SweptAcquisitionNewDataEventArgs()
		{
		    // Any value other than 0 sends every forwarding switch to its default branch.
		    // Implements turns this case into false rather than an exception.
		    m_selector = -1;
		}


	    /// <summary>
	    /// Sets m_selector to 0 even when pIn is null. In that case the forwarding calls fail with
	    /// NullReferenceException, not InvalidOperationException.
	    /// </summary>
	    public SweptAcquisitionNewDataEventArgs(PelraRel.SAPhysics.SweptBuckets.NewDataEventArgs pIn)
		{
	        // Stored by reference without copying. Changes made by other holders of pIn show
	        // through this wrapper, and changes made here show in pIn.
	        m_SweptBucketsNewData = pIn;
	        // Setting 0 unconditionally means the selector reflects which constructor was used,
	        // not whether pIn actually held an object.
	        m_selector = 0;
		}







		
				        /// <summary>
				        /// Each getter and setter pair below follows the same pattern. Case 0
				        /// forwards to m_SweptBucketsNewData, and any other selector throws.
				        /// </summary>
				        public int[] AcquisitionPoints
		{
			get
			{
                // The selector is checked on each access, not once per wrapper. A default-built
                // wrapper therefore constructs without error and only fails when a member is first
                // used.
                switch (m_selector)
                {
                    case 0:
		                // Returns the held object's own array reference. Changes to its elements
		                // are seen by the held object.
		                return m_SweptBucketsNewData.AcquisitionPoints;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		/// <summary>
		/// There is no check on arg here. Null or an array of any length goes to the held object,
		/// and any rule on it is that object's to keep.
		/// </summary>
		public void SetAcquisitionPoints(int[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            // The array is passed straight through to the held object, so it owns the
		            // reference afterwards.
		            m_SweptBucketsNewData.SetAcquisitionPoints(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public double ActualSweepTime
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                // A double is returned by value, so callers get a snapshot. A later
		                // SetActualSweepTime on the held object is not reflected in a value
		                // already read.
		                return m_SweptBucketsNewData.ActualSweepTime;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetActualSweepTime(double arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetActualSweepTime(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public bool ADCOverRange
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.ADCOverRange;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetADCOverRange(bool arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            // The write lands on the shared held instance. ADCOverRange read back through
		            // ContainedObject, or through any other reference to that instance, shows the
		            // new flag at once.
		            m_SweptBucketsNewData.SetADCOverRange(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public int[] ChunkCount
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                // Like AcquisitionPoints, this hands out the held array itself. A caller
		                // that edits its elements changes the held object's chunk counts without
		                // any setter call.
		                return m_SweptBucketsNewData.ChunkCount;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetChunkCount(int[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            // ChunkCount and ChunkIndex are forwarded separately. This wrapper does not
		            // check that their lengths agree, so setting one without the other leaves any
		            // pairing to the held object.
		            m_SweptBucketsNewData.SetChunkCount(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public int[] ChunkIndex
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.ChunkIndex;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetChunkIndex(int[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetChunkIndex(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public double[] Data1
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                // Data1 and Data1Float are separate properties here. Setting one through
		                // this wrapper does not touch the other, and any link between them is up
		                // to the held object's own code.
		                return m_SweptBucketsNewData.Data1;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetData1(double[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            // The array reference is handed over as is, so the caller and the held object
		            // share it after this call. Later edits by the caller change the held data.
		            m_SweptBucketsNewData.SetData1(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public float[] Data1Float
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.Data1Float;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetData1Float(float[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetData1Float(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public double[] Data2
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.Data2;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetData2(double[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetData2(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public float[] Data2Float
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.Data2Float;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetData2Float(float[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetData2Float(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public double[] Data3
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.Data3;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetData3(double[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetData3(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public float[] Data3Float
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.Data3Float;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetData3Float(float[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetData3Float(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public int DataTrace
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                // Returned as an int by value. No range check on the trace number is made
		                // here, in either this getter or SetDataTrace.
		                return m_SweptBucketsNewData.DataTrace;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetDataTrace(int arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetDataTrace(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public bool ExtSwitchBoxUsed
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.ExtSwitchBoxUsed;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetExtSwitchBoxUsed(bool arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetExtSwitchBoxUsed(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public double MaximumSweepRateInHzPerSec
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                // The value is read from the held object on each call. Two reads separated
		                // by a SetMaximumSweepRateInHzPerSec on the same instance can differ.
		                return m_SweptBucketsNewData.MaximumSweepRateInHzPerSec;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetMaximumSweepRateInHzPerSec(double arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetMaximumSweepRateInHzPerSec(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public float[] NoiseFactorBuckets
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.NoiseFactorBuckets;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetNoiseFactorBuckets(float[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetNoiseFactorBuckets(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public bool NoiseFactorBucketsReturned
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.NoiseFactorBucketsReturned;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetNoiseFactorBucketsReturned(bool arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            // The flag and NoiseFactorBuckets travel through separate members, and this
		            // wrapper does not keep them consistent. For example,
		            // SetNoiseFactorBucketsReturned(true) while NoiseFactorBuckets is still null
		            // is passed on unchanged.
		            m_SweptBucketsNewData.SetNoiseFactorBucketsReturned(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public int NumberOfBackgroundBuckets
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.NumberOfBackgroundBuckets;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetNumberOfBackgroundBuckets(int arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            // This count is not checked against NumberOfBuckets or the length of the data
		            // arrays. A count of 0 or a negative value goes through as given.
		            m_SweptBucketsNewData.SetNumberOfBackgroundBuckets(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public int NumberOfBuckets
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                // Reported by the held object. This wrapper does not derive the count from
		                // the length of Data1 or any other array, so the two can disagree if they
		                // are set independently.
		                return m_SweptBucketsNewData.NumberOfBuckets;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetNumberOfBuckets(int arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetNumberOfBuckets(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public double RBWNoiseBandwidth
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.RBWNoiseBandwidth;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetRBWNoiseBandwidth(double arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetRBWNoiseBandwidth(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public double[] RemotedData1
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                // RemotedData1 is a separate member from Data1. Reading one does not read
		                // or fill the other in this wrapper.
		                return m_SweptBucketsNewData.RemotedData1;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetRemotedData1(double[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetRemotedData1(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public float[] RemotedData1Float
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.RemotedData1Float;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetRemotedData1Float(float[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetRemotedData1Float(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public double[] RemotedData2
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.RemotedData2;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetRemotedData2(double[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetRemotedData2(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public float[] RemotedData2Float
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.RemotedData2Float;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetRemotedData2Float(float[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetRemotedData2Float(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public double[] RemotedData3
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.RemotedData3;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetRemotedData3(double[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetRemotedData3(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public float[] RemotedData3Float
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.RemotedData3Float;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetRemotedData3Float(float[] arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetRemotedData3Float(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public bool RFPreselectorOverloaded
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.RFPreselectorOverloaded;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetRFPreselectorOverloaded(bool arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetRFPreselectorOverloaded(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public string SelectedAutorangeMode
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                // Strings are immutable, so handing out the held reference lets no caller
		                // change the mode text in place, unlike the array properties above.
		                return m_SweptBucketsNewData.SelectedAutorangeMode;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetSelectedAutorangeMode(string arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            // Null or empty text is forwarded unchecked. The wrapper does not compare it
		            // against any list of modes.
		            m_SweptBucketsNewData.SetSelectedAutorangeMode(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public bool SelectedDitherState
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.SelectedDitherState;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetSelectedDitherState(bool arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetSelectedDitherState(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        /// <summary>
		        /// A Guid is a value type, so callers get a copy and cannot change the held
		        /// identifier through it.
		        /// </summary>
		        public System.Guid SweepIdentifier
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                return m_SweptBucketsNewData.SweepIdentifier;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetSweepIdentifier(System.Guid arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            // The Guid is passed by value. The held object keeps its own copy, and later
		            // changes to the caller's variable do not reach it.
		            m_SweptBucketsNewData.SetSweepIdentifier(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public double TriggerInterpolatorTime
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                // Returned by value like the other double members. The wrapper adds no
		                // conversion, so the number is exactly what the held object reports.
		                return m_SweptBucketsNewData.TriggerInterpolatorTime;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetTriggerInterpolatorTime(double arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetTriggerInterpolatorTime(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		        public string TriggerTime
		{
			get
			{
                switch (m_selector)
                {
                    case 0:
		                // The trigger time stays a string. Nothing here parses or formats it, so
		                // its form is whatever the held object stores.
		                return m_SweptBucketsNewData.TriggerTime;
                    default:
		                throw new InvalidOperationException("Contained type does not implement"); 
			    }
			}
		}
		public void SetTriggerTime(string arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            m_SweptBucketsNewData.SetTriggerTime(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
	    /// <summary>
	    /// Tells whether the held object's runtime type has a public instance property with this
	    /// exact, case-sensitive name. Setters are methods, so a name like "SetData1" returns false
	    /// here.
	    /// </summary>
	    public bool Implements(string propertyName)
	    {
	        // This switch has no default branch. A selector of -1 falls out of it to the return
	        // false below instead of throwing like the other members.
	        switch (m_selector)
	        {
	            case 0:
		            // GetProperty throws ArgumentNullException for a null name. It throws
		            // AmbiguousMatchException if more than one property matches, for example
		            // through a hiding "new" property.
		            return (m_SweptBucketsNewData.GetType().GetProperty(propertyName) != null);
	        }
            // Reached when no object is held, so a default-built wrapper reports no properties.
            return false;
        }


        /// <summary>
        /// Returns the held instance itself, not a copy. Changes made through it are visible
        /// through this wrapper.
        /// </summary>
        public object ContainedObject()
        {
            // The result is typed as object, so callers must cast it. A cast to the SweptBuckets
            // NewDataEventArgs type succeeds when an instance is held, and a held null comes back
            // as null.
            switch (m_selector)
            {
		        case 0:
		            return m_SweptBucketsNewData;
            }
	    // Implements answers false for an empty wrapper, but this throws. Code that may hold a
	    // default-built wrapper must be ready to catch InvalidOperationException here.
	    throw new InvalidOperationException("Contained type does not implement"); 
        }


#region Methods
		/// <summary>
		/// Forwards to the held object like the property setters and throws when nothing is held.
		/// </summary>
		public void setInformation(PelraRel.Physics.PhysicsInformation[] info)
		{
	        switch (m_selector)
	        {
	            case 0:
		            // The info array goes to the held object without a null or length check, and
		            // the wrapper keeps no copy of it.
		            m_SweptBucketsNewData.setInformation(info);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
		
		public void SetRequestID(System.Guid arg)
		{
	        switch (m_selector)
	        {
	            case 0:
		            // The wrapper has no RequestID getter. An ID set here can be read back only
		            // from the held object, for example through ContainedObject.
		            m_SweptBucketsNewData.SetRequestID(arg);
	                break;
	            default:
		            throw new InvalidOperationException("Contained type does not implement"); 
	        }
		}
		
#endregion
       }
}
