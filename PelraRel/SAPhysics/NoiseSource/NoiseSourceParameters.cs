/*
 * Holds the noise source settings: source type, power, EEPROM format, temperature read flag and
 * two EEPROM byte blocks. It moves them between object, text and binary serialization forms.
 * ToString writes one Name=value line per setting, and ParsePropertyFromString reads one such pair
 * back, so the two must agree on names and on the comma-separated byte format. Equals, GetHashCode
 * and the == operator compare all six settings, including every block byte. The binary path writes
 * the blocks only when Algorithm.TypeInterfaceSupported accepts INoiseSourceParams2 for the type
 * name; otherwise the reading constructor falls back to empty blocks and a null
 * m_NoiseSourceParams2.
 */
namespace PelraRel.SAPhysics.NoiseSource
{
    #region Using Directives

    using System;
    using System.Text;
    using System.Runtime.Serialization;
    using PelraRel.Physics;

    #endregion

    /// <summary>
    /// Contains the physics parameters for noise sources.
    /// </summary>
    [Serializable]
    public class NoiseSourceParameters :
        PhysicsParameters,
        INoiseSourceParams2,
        INoiseSourceParams,
        ISerializable
    {
        #region Member Variables

            #region 35.12 Updates

                /// <summary>
                /// Holds the noise source parameters.
                /// </summary>
                protected INoiseSourceParams m_NoiseSourceParams;

                /// <summary>
                /// States the noise source type.
                /// </summary>
                protected NoiseSourceType m_NoiseSourceType;

                /// <summary>
                /// States if the noise source power is on or off.
                /// </summary>
                protected bool m_PowerOn;

            #endregion

            #region 36.12 Updates

                /// <summary>
                /// Holds the EEPROM format type.
                /// </summary>
                protected EepromFormatType m_EepromFormatType;

                /// <summary>
                /// States if the temperature read is on or off.
                /// </summary>
                protected bool m_TemperatureReadOn;

                /// <summary>
                /// Holds the noise source parameters.
                /// </summary>
                protected INoiseSourceParams2 m_NoiseSourceParams2;

                /// <summary>
                /// Stores the index block parameters for the noise
                /// source EEPROM.
                /// </summary>
                protected byte[] m_EepromIndexBlock;

                /// <summary>
                /// Stores the data block parameters for the noise source
                /// EEPROM.
                /// </summary>
                protected byte[] m_EepromDataBlock;

            #endregion

        #endregion

        #region Properties

            #region 35.12 Updates

                /// <summary>
                /// Gets the noise source parameters.
                /// </summary>
                public INoiseSourceParams NoiseSourceParams
                {
                    get
                    {
                        return m_NoiseSourceParams;
                    }
                }

                /// <summary>
                /// Gets or sets the noise source type.
                /// </summary>
                public virtual NoiseSourceType NoiseSourceType
                {
                    get
                    {
                        return m_NoiseSourceType;
                    }
                    set
                    {
                        m_NoiseSourceType = value;
                    }
                }

                /// <summary>
                /// Gets or sets the noise source power.
                /// </summary>
                public virtual bool PowerOn
                {
                    get
                    {
                        return m_PowerOn;
                    }
                    set
                    {
                        m_PowerOn = value;
                    }
                }

            #endregion

            #region 36.12 Updates
        
                /// <summary>
                /// Gets or sets the EEPROM format type.
                /// </summary>
                public virtual EepromFormatType EepromFormatType
                {
                    get
                    {
                        return m_EepromFormatType;
                    }
                    set
                    {
                        m_EepromFormatType = value;
                    }
                }

                /// <summary>
                /// Gets or sets the temperature read on flag.
                /// </summary>
                public virtual bool TemperatureReadOn
                {
                    get
                    {
                        return m_TemperatureReadOn;
                    }
                    set
                    {
                        m_TemperatureReadOn = value;
                    }
                }

                /// <summary>
                /// Gets the noise source parameters 2.
                /// </summary>
                public INoiseSourceParams2 NoiseSourceParams2
                {
                    get
                    {
                        return m_NoiseSourceParams2;
                    }
                }

                /// <summary>
                /// Gets or sets the EEPROM Index block.
                /// </summary>
                public virtual byte[] EepromIndexBlock
                {
                    get
                    {
                        return m_EepromIndexBlock;
                    }

                    set
                    {
                        m_EepromIndexBlock = value;
                    }
                }

                /// <summary>
                /// Gets or sets the EEPROM Data block.
                /// </summary>
                public virtual byte[] EepromDataBlock
                {
                    get
                    {
                        return m_EepromDataBlock;
                    }

                    set
                    {
                        m_EepromDataBlock = value;
                    }
                }

            #endregion

        #endregion

        #region Operators

            /// <summary/>
            public static bool operator == (NoiseSourceParameters obj1, NoiseSourceParameters obj2)
            {
                // The check goes through the static Equals, which handles a null on either side,
                // so comparing against null does not dereference a null operand.
                return (NoiseSourceParameters.Equals(obj1, obj2));
            }

            /// <summary/>
            public static bool operator != (NoiseSourceParameters obj1, NoiseSourceParameters obj2)
            {
                // Inequality is defined as the negation of ==, so it follows the same null rules
                // and the same field-by-field comparison.
                return (false == (obj1 == obj2) );
            }

        #endregion

        #region Operations

            #region 35.12 Updates

            /// <summary>
            /// Compares two objects for equality.
            /// </summary>
            /// <param name="o"></param>
            /// <param name="o2"></param>
            /// <returns></returns>
            public static new bool Equals(object o, object o2)
            {
                // Two nulls are equal, and a null against anything else is not. Two
                // NoiseSourceParameters go to the instance Equals. Any other mix uses o's own
                // Equals, so a non-null o against a null o2 ends in the override's null check and
                // gives false.
                if (null == o) 
                    return (null == o2); 

                else if((o is NoiseSourceParameters) && (o2 is NoiseSourceParameters))
                return ((NoiseSourceParameters)o).Equals((NoiseSourceParameters)o2);

                else return o.Equals(o2);
            }

            /// <summary>
            /// Checks to see if the object is equal to another object.
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public override bool Equals(object obj)
            {
                // obj2 is null whenever obj is not a NoiseSourceParameters, and the two guards
                // below return before obj2 is ever dereferenced.
                NoiseSourceParameters obj2 = obj as NoiseSourceParameters;
                bool bReturn = false;
                if (null == obj)
                    return (false);
                else if ((obj is NoiseSourceParameters) == false)
                    return (false);

                // The four scalar settings are ANDed into bReturn. The block checks below can
                // still return false early before the result is used.
                bReturn = true;
                bReturn &= NoiseSourceType == obj2.NoiseSourceType;
                bReturn &= PowerOn == obj2.PowerOn;
                bReturn &= EepromFormatType == obj2.EepromFormatType;
                bReturn &= TemperatureReadOn == obj2.TemperatureReadOn;

                // A block that is null on one side only makes the objects unequal, while two null
                // blocks count as equal and skip the byte loop. The length test runs before the
                // loop, so indexing obj2's block inside it stays in range.
                if (
                    ((null == EepromIndexBlock) && (null != obj2.EepromIndexBlock))
                    || (null != EepromIndexBlock) && (null == obj2.EepromIndexBlock))
                    return (false);

                else if (
                    (null != EepromIndexBlock)
                    && ((EepromIndexBlock.Length != obj2.EepromIndexBlock.Length)))
                    return (false);

                if (null != EepromIndexBlock)
                {
                    // Every byte is compared, with no early exit, and any mismatch clears bReturn
                    // for good.
                    for (int i = 0; i < EepromIndexBlock.Length; i++)
                    {
                        bReturn &= EepromIndexBlock[i] == obj2.EepromIndexBlock[i];
                    }
                }
                // The data block follows the same null, length and byte rules as the index block.
                if (
                    ((null == EepromDataBlock) && (null != obj2.EepromDataBlock))
                    || (null != EepromDataBlock) && (null == obj2.EepromDataBlock))
                    return (false);

                else if (
                    (null != EepromDataBlock)
                    && ((EepromDataBlock.Length != obj2.EepromDataBlock.Length)))
                    return (false);

                if (null != EepromDataBlock)
                {
                    for (int i = 0; i < EepromDataBlock.Length; i++)
                    {
                        bReturn &= EepromDataBlock[i] == obj2.EepromDataBlock[i];
                    }
                }

                return (bReturn);
            }

            /// <summary>
            /// Computes the hash code for this object.
            /// </summary>
            /// <returns></returns>
            public override int GetHashCode()
            {
                // Each setting's hash and each block byte's hash are XORed together, so objects
                // that Equals calls equal get equal hashes. XOR ignores order and cancels pairs:
                // blocks {1,2} and {2,1} hash alike, and a block of {5,5} adds nothing, the same
                // as a null block.
                int iReturn = 0;
                iReturn ^= NoiseSourceType.GetHashCode();
                iReturn ^= PowerOn.GetHashCode();
                iReturn ^= EepromFormatType.GetHashCode();
                iReturn ^= TemperatureReadOn.GetHashCode();
                if (null != EepromIndexBlock)
                {
                    for (int i = 0; i < EepromIndexBlock.Length; i++)
                    {
                        iReturn ^= EepromIndexBlock[i].GetHashCode();
                    }
                }

                if (null != EepromDataBlock)
                {
                    for (int i = 0; i < EepromDataBlock.Length; i++)
                    {
                        iReturn ^= EepromDataBlock[i].GetHashCode();
                    }
                }

                return (iReturn);
            }

            /// <summary>
            /// Parses a string property for a name/value pair.
            /// </summary>
            /// <param name="name"></param>
            /// <param name="val"></param>
            public override void ParsePropertyFromString(string name, string val)
            {
                // Names are matched case-sensitively, and a name that matches none of the six is
                // ignored without error. Enum.Parse and Boolean.Parse throw on text they cannot
                // read, and the property then keeps its old value.
                if (String.Compare(name, "NoiseSourceType") == 0)
                {
                    NoiseSourceType =
                        (NoiseSourceType)Enum.Parse(typeof(NoiseSourceType), val);
                }

                else if (String.Compare(name, "PowerOn") == 0)
                {
                    PowerOn = Boolean.Parse(val);
                }

                else if (String.Compare(name, "EepromFormatType") == 0)
                {
                    EepromFormatType =
                        (EepromFormatType)Enum.Parse(typeof(EepromFormatType), val);
                }

                else if (String.Compare(name, "TemperatureReadOn") == 0)
                {
                    TemperatureReadOn = Boolean.Parse(val);
                }

                else if (String.Compare(name, "EepromIndexBlock") == 0)
                {
                    // A blank or whitespace-only value sets the block to null, which matches the
                    // empty value that ToString writes for a null block. An empty array written by
                    // ToString therefore comes back as null.
                    if(val.Trim() == string.Empty)
                    {
                        EepromIndexBlock = null;
                    }
                    else 
                    {
                        string[] vals = val.Split(new char[] { ',' });

                        // The existing array is reused when its length matches the number of
                        // comma-separated items; otherwise a new one is assigned first. For
                        // example, "1,2,3" yields a three-byte block {1,2,3}. Byte.Parse throws on
                        // text outside 0 to 255, as in "1,300". Bytes before the failing one are
                        // already written, and the block keeps them.
                        if ((null == EepromIndexBlock)
                            || (EepromIndexBlock.Length != vals.Length))
                        {
                            EepromIndexBlock = new byte[vals.Length];
                        }

                        for (int i = 0; i < EepromIndexBlock.Length; i++)
                        {
                            EepromIndexBlock[i] = Byte.Parse(vals[i]);
                        }
                    }
                }

                else if (String.Compare(name, "EepromDataBlock") == 0)
                {
                    if (val.Trim() == string.Empty)
                    {
                        EepromDataBlock = null;
                    }
                    else
                    {
                        // Same parsing rules as the index block: blank gives null, the length
                        // follows the item count, and a failing item leaves earlier bytes written.
                        string[] vals = val.Split(new char[] { ',' });

                        if ((null == EepromDataBlock)
                            || (EepromDataBlock.Length != vals.Length))
                        {
                            EepromDataBlock = new byte[vals.Length];
                        }

                        for (int i = 0; i < EepromDataBlock.Length; i++)
                        {
                            EepromDataBlock[i] = Byte.Parse(vals[i]);
                        }
                    }
                }

            }

            /// <summary>
            /// Serializes this class to a string.
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Each line uses exactly the names that ParsePropertyFromString accepts. Enum
                // values are written by member name, which Enum.Parse reads back.
                StringBuilder sbReturn = new StringBuilder();
                sbReturn.AppendLine("NoiseSourceType="
                    + NoiseSourceType.ToString());
                sbReturn.AppendLine("PowerOn="
                    + PowerOn.ToString());
                sbReturn.AppendLine("EepromFormatType="
                    + EepromFormatType.ToString());
                sbReturn.AppendLine("TemperatureReadOn="
                    + TemperatureReadOn.ToString());

                // A null block is written with an empty value. Otherwise the bytes are written in
                // decimal, separated by commas: {10,0,255} gives "EepromIndexBlock=10,0,255".
                if (null == EepromIndexBlock)
                {
                    sbReturn.AppendLine("EepromIndexBlock=");
                }
                else 
                {
                    sbReturn.Append("EepromIndexBlock=");
                    for (int i = 0; i < EepromIndexBlock.Length; i++)
                    {
                        sbReturn.Append(
                            (i > 0 ? "," : "")
                            + EepromIndexBlock[i].ToString());
                    }
                    // This ends the block's line after the last byte, keeping one setting per
                    // line.
                    sbReturn.AppendLine("");
                }

                if (null == EepromDataBlock)
                {
                    sbReturn.AppendLine("EepromDataBlock=");
                }
                else
                {
                    sbReturn.Append("EepromDataBlock=");
                    for (int i = 0; i < EepromDataBlock.Length; i++)
                    {
                        sbReturn.Append(
                            (i > 0 ? "," : "")
                            + EepromDataBlock[i].ToString());
                    }
                    sbReturn.AppendLine("");
                }

                return (sbReturn.ToString());
            }

            /// <summary>
            /// Returns a cloned copy of this object.
            /// </summary>
            /// <returns></returns>
            public override object Clone()
            {
                // MemberwiseClone copies field references. Without the steps below, the clone's
                // self-references and byte arrays would still point at this instance.
                NoiseSourceParameters obj =
                    MemberwiseClone() as NoiseSourceParameters;

                // m_NoiseSourceParams is always repointed to the clone. m_NoiseSourceParams2 is
                // repointed only when it was set here, so an instance deserialized without block
                // data keeps a null second reference in its clone.
                obj.m_NoiseSourceParams = obj;
                if (null != m_NoiseSourceParams2)
                {
                    obj.m_NoiseSourceParams2 = obj;
                }

                // Each block gets its own array, so changing a byte in the clone leaves this
                // instance unchanged and Equals still compares the contents.
                if (null != EepromIndexBlock)
                {
                    obj.EepromIndexBlock =
                        new byte[EepromIndexBlock.Length];

                    Array.Copy(
                        EepromIndexBlock,
                        obj.EepromIndexBlock,
                        EepromIndexBlock.Length);
                }

                if (null != EepromDataBlock)
                {
                    obj.EepromDataBlock =
                        new byte[EepromDataBlock.Length];

                    Array.Copy(
                        EepromDataBlock,
                        obj.EepromDataBlock,
                        EepromDataBlock.Length);
                }

                return (obj);
            }

            /// <summary>
            /// Constructor: Default.
            /// </summary>
            public NoiseSourceParameters()
            {
                // Both interface fields refer to the instance itself, so NoiseSourceParams and
                // NoiseSourceParams2 return this object.
                m_NoiseSourceParams = this;
                m_NoiseSourceParams2 = this;
            }

            /// <summary>
            /// Constructor: Serialiation.
            /// </summary>
            /// <param name="info"></param>
            /// <param name="context"></param>
            public NoiseSourceParameters(
                SerializationInfo info,
                StreamingContext context)
                : base(info, context)
            {
                // The four scalar values are read outside any try. A missing key makes GetValue
                // throw out of the constructor, unlike the block data below.
                m_NoiseSourceParams = this;
                m_NoiseSourceType = (NoiseSourceType)info.GetValue(
                    "NoiseSourceParameters+m_NoiseSourceType",
                    typeof(NoiseSourceType));

                m_PowerOn = (bool)info.GetValue(
                    "NoiseSourceParameters+m_PowerOn",
                    typeof(bool));

                m_EepromFormatType = (EepromFormatType)info.GetValue(
                    "NoiseSourceParameters+m_EepromFormatType",
                    typeof(EepromFormatType));

                m_TemperatureReadOn = (bool)info.GetValue(
                    "NoiseSourceParameters+m_TemperatureReadOn",
                    typeof(bool));

                // The blocks are read together. If either read throws, for example because
                // GetObjectData skipped them, both blocks become empty arrays, even one that was
                // already read. NoiseSourceParams2 then returns null.
                try
                {
                    m_EepromIndexBlock = (byte[])info.GetValue(
                        "NoiseSourceParameters+m_EepromIndexBlock",
                        typeof(byte[]));

                    m_EepromDataBlock = (byte[])info.GetValue(
                        "NoiseSourceParameters+m_EepromDataBlock",
                        typeof(byte[]));

                    m_NoiseSourceParams2 = this;
                }
                catch
                {
                    m_NoiseSourceParams2 = null;
                    m_EepromIndexBlock = new byte[0];
                    m_EepromDataBlock = new byte[0];
                }
            }

            /// <summary>
            /// GetObjectData: Serialization.
            /// </summary>
            /// <param name="info"></param>
            /// <param name="context"></param>
            public void GetObjectData(
                SerializationInfo info,
                StreamingContext context)
            {
                // Get Client versions
                string strGivenClientVersion = ClientVersion.ToString();
                string strGivenServerVersion =
                    Algorithm.ServerVersion.Major.ToString() + "."
                    + Algorithm.ServerVersion.Minor.ToString() + ".0.0";

                // The runtime type's assembly-qualified name gets the client version text replaced
                // by the server version. If the client version text does not occur in the name,
                // Replace leaves the name as it was.
                string strGivenClientName =
                    GetType().AssemblyQualifiedName.Replace(
                    strGivenClientVersion,
                    strGivenServerVersion);

                // The base class writes its own values first. The keys below carry the class-name
                // prefix, and they must match the keys that the serialization constructor reads.
                base.GetObjectData(info, context);

                info.AddValue(
                    "NoiseSourceParameters+m_NoiseSourceType",
                    m_NoiseSourceType);
                info.AddValue(
                    "NoiseSourceParameters+m_PowerOn",
                    m_PowerOn);
                info.AddValue(
                    "NoiseSourceParameters+m_EepromFormatType",
                    m_EepromFormatType);
                info.AddValue(
                    "NoiseSourceParameters+m_TemperatureReadOn",
                    m_TemperatureReadOn);

                // The blocks are added only when the type name is reported to support
                // INoiseSourceParams2. Without them, the reading constructor takes its catch path
                // and gets empty blocks.
                if (Algorithm.TypeInterfaceSupported(
                    strGivenClientName,
                    "INoiseSourceParams2"))
                {
                    info.AddValue(
                        "NoiseSourceParameters+m_EepromIndexBlock",
                        m_EepromIndexBlock);

                    info.AddValue(
                        "NoiseSourceParameters+m_EepromDataBlock",
                        m_EepromDataBlock);
                }
            }

            #endregion
                
        #endregion
    }
}
