/*
 * Holds a source service command value and an optional list of numeric parameters as a physics
 * parameter set, and exposes itself through the ICRFSServiceCommandParams interface. Equality
 * operators, Equals and GetHashCode compare the command and the parameter values. ToString writes
 * "Name=value" lines that ParsePropertyFromString can read back, using the invariant culture for
 * the numbers. Clone gives each copy its own parameter array. Binary serialization stores both
 * fields under fixed keys that the serialization constructor reads back.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;


using PelraRel.Physics;

using PelraRel.SAPhysics.CRFSServiceCommand;

namespace PelraRel.SAPhysics.CRFSServiceCommand
{
    /// <summary>
    /// Concrete physical source service command 
    /// All the default values need to be reset in this derived class
    /// </summary>
    [Serializable]
    public class CRFSServiceCommandParameters : PhysicsParameters, ICRFSServiceCommandParams, ISerializable
    {
        #region Protected Members

        /// <summary>
        /// Set to this object by both constructors, so CRFSServiceCommandParams returns the
        /// instance itself typed as the interface.
        /// </summary>
        protected ICRFSServiceCommandParams m_CRFSServiceCommandParams;
        protected QUAVIRIXSourceServiceCommand m_ServiceCommand;
        
        /// <summary>
        /// Null means no parameters; parsing an empty or blank string sets it back to null.
        /// </summary>
        protected double[] m_Parameters;


        #endregion

        #region public properties

        [Browsable(false)]
        public ICRFSServiceCommandParams CRFSServiceCommandParams
        {
            get
            {
                return m_CRFSServiceCommandParams;
            }
        }

        [Category("Source Service Command")]
        public virtual QUAVIRIXSourceServiceCommand ServiceCommand
        {
            get
            {
                return this.m_ServiceCommand;
            }
            set
            {
                this.m_ServiceCommand = value;
            }
        }

        [Category("Source Service Command")]
        [Browsable(false)]
        public virtual double[] Parameters
        {
            get
            {
                return m_Parameters;
            }
            set
            {
                m_Parameters = value;
            }
        }

        #endregion

        #region operators for comparison

        /// <summary>
        /// Routes through the static Equals below, so comparing two null references gives true
        /// instead of throwing.
        /// </summary>
        public static bool operator ==(CRFSServiceCommandParameters obj1, CRFSServiceCommandParameters obj2)
        {
            return CRFSServiceCommandParameters.Equals(obj1, obj2);
        }

        public static bool operator !=(CRFSServiceCommandParameters obj1, CRFSServiceCommandParameters obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Handles a null first argument itself, uses the typed instance Equals when both are this
        /// class, and otherwise falls back to the first object's own Equals.
        /// </summary>
        public static bool Equals(object o, object o2)
        {
            if (o == null)
                return o2 == null;
            else if ((o is CRFSServiceCommandParameters) && (o2 is CRFSServiceCommandParameters))
                return ((CRFSServiceCommandParameters)o).Equals((CRFSServiceCommandParameters)o2);
            else
                return o.Equals(o2);
        }

        /// <summary>
        /// overloaded from objects
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            CRFSServiceCommandParameters b = obj as CRFSServiceCommandParameters;
            // A null argument, or one of another type that leaves b null, returns false before b
            // is dereferenced.
            if (obj == null) return false;
            if (!(obj is CRFSServiceCommandParameters)) return false;
            bool value = true;

            value &= this.ServiceCommand == b.ServiceCommand;


            // Exactly one null array means the objects differ; both null counts as equal
            // parameters.
            if ((this.Parameters == null && b.Parameters != null) || (this.Parameters != null && b.Parameters == null)) return false;

			// Arrays of different lengths differ, for example [1,2] against [1,2,3], so the loop
			// below never reads past the end of b's array.
			if(this.Parameters != null && this.Parameters.Length != b.Parameters.Length) return false;

			for (int i = 0; this.Parameters != null && i < this.Parameters.Length; i++)
			{
				// Compares element by element with ==, so an array containing NaN never equals
				// another array.
				value &= this.Parameters[i] == b.Parameters[i];
			}

            return value;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            // Combines the command's hash and, when present, the array's hash with XOR; with no
            // parameters the hash is the command's alone.
            hash ^= this.ServiceCommand.GetHashCode();
            if (this.Parameters != null)
                hash ^= this.Parameters.GetHashCode();
            return hash;
        }
        #endregion

        #region overrides

        public override void ParsePropertyFromString(string name, string val)
        {
            // Names are matched with case; a name other than these two is ignored.
            if (string.Compare(name, "ServiceCommand") == 0)
            {
                // Enum.Parse throws for a value that is not a member name or number of the enum.
                this.ServiceCommand = (QUAVIRIXSourceServiceCommand)Enum.Parse(typeof(QUAVIRIXSourceServiceCommand), val);
            }
            else if (string.Compare(name, "Parameters") == 0)
            {
                if (val.Trim() == string.Empty)
                {
                    this.Parameters = null;
                }
                else
                {
                    // Splits on commas only, so "1.5,2" gives two values; each piece is parsed
                    // with the invariant culture, which matches what ToString writes.
                    string[] parameters = val.Split(new char[] { ',' });

                    // Reuses the existing array when the count matches and replaces it only when
                    // the count changes.
                    if (this.Parameters == null ||
                        this.Parameters.Length != parameters.Length)
                    {
                        this.Parameters = new double[parameters.Length];
                    }

                    for (int i = 0; i < this.Parameters.Length; i++)
                    {
                        // A piece that is not a number, such as the empty piece in "1,,2", makes
                        // double.Parse throw and leaves earlier elements already overwritten.
                        this.Parameters[i] = double.Parse(parameters[i], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>
        /// Generate a string that represents the current object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Each property is written as a "Name=value" line, which is the same name and value
            // format ParsePropertyFromString accepts.
            sb.Append("ServiceCommand=" + this.ServiceCommand.ToString() + Environment.NewLine);

            if (this.Parameters == null)
            {
                // A null array is written as an empty value, which the parser turns back into
                // null.
                sb.Append("Parameters=" + Environment.NewLine);
            }
            else
            {
                sb.Append("Parameters=");
                for (int i = 0; i < this.Parameters.Length; i++)
                    sb.Append((i > 0? ",": "")+this.Parameters[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                sb.Append(Environment.NewLine);
            }

            return sb.ToString();
        }

        #endregion

        #region clone
        /// <summary>
        /// Create a new physical source that is an exact copy of this physical source.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone copies the array reference, so the clone would otherwise share and
            // mutate the same parameter values.
            CRFSServiceCommandParameters obj = this.MemberwiseClone() as CRFSServiceCommandParameters;

            if (obj.Parameters != null)
            {
                obj.Parameters = new double[this.Parameters.Length];
                Array.Copy(this.Parameters, obj.Parameters, this.Parameters.Length);
            }
            return obj;
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public CRFSServiceCommandParameters()
        {
            this.m_CRFSServiceCommandParams = this;
        }

        #region interface for serialization

        /// <summary>
        ///  see ISerializable 
        ///  constructor for being serialized 
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public CRFSServiceCommandParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.m_CRFSServiceCommandParams = this;

            // These keys must match those written in GetObjectData exactly; the class-name prefix
            // keeps them apart from the keys the base class stores.
            m_ServiceCommand = (QUAVIRIXSourceServiceCommand)info.GetValue("CRFSServiceCommandParameters+m_ServiceCommand", typeof(QUAVIRIXSourceServiceCommand));
            m_Parameters = (double[])info.GetValue("CRFSServiceCommandParameters+m_Parameters", typeof(Double[]));
        }

        /// <summary>
        /// copies the object data in the info container for serialization
        /// ISerializable interface
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first, matching the base(info, context) call made by the
            // serialization constructor.
            base.GetObjectData(info, context);
            info.AddValue("CRFSServiceCommandParameters+m_ServiceCommand", this.m_ServiceCommand);
            info.AddValue("CRFSServiceCommandParameters+m_Parameters", this.m_Parameters);
        }

        #endregion
    }
}
