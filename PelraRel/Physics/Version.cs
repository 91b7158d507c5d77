using System;
using System.Runtime.Serialization;

namespace PelraRel.Physics
{
    [Serializable()]
    public class Version : IVersion, ISerializable
    {
        private int m_Major;
        private int m_Minor;
        private int m_Build;
        private int m_Revision;

        public Version(string versionString)
        {
            // When "Version=" appears after the first character, spaces and that label are
            // stripped and the third comma-separated field is parsed; fewer than three fields
            // makes the index throw, and a null string throws at IndexOf.
            if (versionString.IndexOf("Version=", 0) > 0)
            {
                versionString = versionString.Replace(" ", "").Replace("Version=", "");

                versionString = versionString.Split(',')[2];
            }

            InitVersionInformation(versionString);
        }

        public int Major 
        {
            get 
            {
                return m_Major;
            }
        }
        
        public int Minor 
        {
            get 
            {
                return m_Minor;
            }
        }

        public int Build 
        {
            get 
            {
                return m_Build;
            }
        }

        public int Revision 
        {
            get 
            {
                return m_Revision;
            }
        }

        private void InitVersionInformation(string versionString)
        {
            // Null leaves every part at 0. Parts that are missing stay 0, so "3.1" gives 3.1.0.0.
            if (versionString != null)
            {
                string[] verParts = versionString.Split('.');

                try
                {
                    if (verParts.Length > 0)
                    {
                        // Versions are required to have at least a major version
                        m_Major = int.Parse(verParts[0]);

                        if (verParts.Length > 1)
                        {
                            m_Minor = int.Parse(verParts[1]);

                            if (verParts.Length > 2)
                            {
                                m_Build = int.Parse(verParts[2]);

                                if (verParts.Length > 3)
                                {
                                    m_Revision = int.Parse(verParts[3]);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any part that is not a number rejects the whole string.
                    throw new ArgumentException("'version' parameter is not a valid version string");
                }
            }
        }

        /// <summary>
        /// Leaves all four parts at 0, the same result a null string gives.
        /// </summary>
        public Version()
        {
        }

        /// <summary>
        /// Reads back the four keys written by GetObjectData; the key names in both methods must
        /// stay identical or deserialization throws.
        /// </summary>
        public Version(SerializationInfo info, StreamingContext context)
        {
            m_Major = info.GetInt32("Version+m_Major");
            m_Minor = info.GetInt32("Version+m_Minor");
            m_Build = info.GetInt32("Version+m_Build");
            m_Revision = info.GetInt32("Version+m_Revision");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context )
        {
            info.AddValue("Version+m_Major", m_Major);
            info.AddValue("Version+m_Minor", m_Minor);
            info.AddValue("Version+m_Build", m_Build);
            info.AddValue("Version+m_Revision", m_Revision);
        }
        
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is Version))
                return false;

            Version version = obj as Version;

            if (version.Major == Major &&
                version.Minor == Minor &&
                version.Build == Build &&
                version.Revision == Revision)
                return true;

            return false;
        }

        /// <summary>
        /// The parameters are typed object, so the null check compares references and does not
        /// re-enter operator==, which lets the operators call this without recursing.
        /// </summary>
        public static bool Equals(object obj1, object obj2)
		{
			if (obj1 == null)
				return (obj2 == null);

			// Two Versions compare all four parts; otherwise obj1's own Equals decides.
			if (obj1 is Version && obj2 is Version)
				return (((Version)obj1).Equals(obj2));

			return (obj1.Equals(obj2));
		}

        public static bool operator== (Version obj1, Version obj2)
        {
            return Version.Equals(obj1, obj2);
        }

		public static bool operator!= (Version obj1, Version obj2)
		{
			return !(Version.Equals(obj1, obj2));
		}

        public static bool operator>(Version obj1, Version obj2) 
        {   
            // Null counts as less than any version, and two nulls are not greater than each other.
            if (obj1 == null)
                return false;

            if (obj2 == null) 
                return true;

            if (obj1 == obj2) 
                return false; 
            
            if (obj1.Major > obj2.Major) 
                return true;

            if (obj1.Major < obj2.Major) 
                return false;

            if (obj1.Minor > obj2.Minor) 
                return true;

            if (obj1.Minor < obj2.Minor) 
                return false;
            
            if (obj1.Build > obj2.Build) 
                return true;

            if (obj1.Build < obj2.Build) 
                return false;

            if (obj1.Revision > obj2.Revision) 
                return true;

            if (obj1.Revision < obj2.Revision) 
                return false;

            return false;
        }


        public static bool operator<(Version obj1, Version obj2) 
        {   
            // Swaps the arguments of >, so null < v is true for any non-null v.
            return (obj2 > obj1); 
        }
            
        public static bool operator>=(Version obj1, Version obj2) 
        {     
            // Null >= null is true because == treats two nulls as equal.
            if (obj1 == obj2 || obj1 > obj2) 
                return true; 
            
            return false;
        }

        public static bool operator<=(Version obj1, Version obj2) 
        {
            if (obj1 == obj2 || obj1 < obj2) 
                return true; 
            
            return false;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            hash = hash ^ Major.GetHashCode();
            hash = hash ^ Minor.GetHashCode();
            hash = hash ^ Build.GetHashCode();
            hash = hash ^ Revision.GetHashCode();
            return hash;
        }
        
        public override string ToString()
        {
            return m_Major.ToString() + "." + m_Minor.ToString() + "." + m_Build.ToString() + "." + m_Revision.ToString();
        }

    }
}
