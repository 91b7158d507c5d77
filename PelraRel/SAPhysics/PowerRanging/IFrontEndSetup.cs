/*
 * Abstract base for front-end setups that round-trip through text as "Key=Value" lines. Parse also
 * accepts a compact form that uses other separator characters. It reads the Type line to pick one
 * of four concrete setups, then hands every line to that instance's ParsePropertyFromString. Type
 * reports the runtime class name, which is the same string Parse switches on.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.PowerRanging
{

	[Serializable]
    public abstract class IFrontEndSetup : ISerializable
    {
        public abstract PowerRangingMode RangingMode { get;}
	    public abstract double Frequency { get;}
        public abstract double InputPower { get;}
        public abstract double MinFrequency { get;}
        public abstract double MaxFrequency { get;}
        public abstract double NominalPower { get; }
        public abstract double NominalMixerLevelOffset { get; }
        public abstract override bool Equals(Object obj);
        public abstract override int GetHashCode();
        public abstract void GetObjectData(SerializationInfo info, StreamingContext context);
        public abstract void ParsePropertyFromString(string name, string value);
        /// <summary>
        /// The base version emits only the Type line, which is the one key Parse needs to choose a
        /// concrete class.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendLine("Type=" + Type);
            return strBuilder.ToString();
        }
        public static IFrontEndSetup Parse(string str)
        {
            IFrontEndSetup feSetup = null;

    		// Check if string uses new separator characters. If it does, parse it right away.
    		if(!str.Contains("=")) {
    			str = str.Replace("&", "=").Replace("|", System.Environment.NewLine).Replace("%", ",");
    		}

    		// Empty string indicates NoFrontEndSetup (i.e. ramping is not configured at all).
    		if(str.Length > 0) {
    			string[] lines = str.Split(new string[] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
    			string setupType = null;
    			// Get setup type
    			foreach(string line in lines)
    			{
    				// The first Type line wins; Substring(5) skips the five characters of "Type=".
    				if(line.StartsWith("Type=")) {
    					setupType = line.Substring(5);
    					break;
    				}
    			}
    			// Create FE setup based on the type
    			switch (setupType) {
    				case "PelraRel.SAPhysics.PowerRanging.ExtCFrontEndSetup": feSetup = new ExtCFrontEndSetup(); break;
    				case "PelraRel.SAPhysics.PowerRanging.ModularFrontEndSetup": feSetup = new ModularFrontEndSetup(); break;
    				case "PelraRel.SAPhysics.PowerRanging.ManualFrontEndSetup": feSetup = new ManualFrontEndSetup(); break;
    				case "PelraRel.SAPhysics.PowerRanging.AttenuationFrontEndSetup": feSetup = new AttenuationFrontEndSetup(); break;
    				default:
    					// If Type is missing or unrecognized, throw an exception
    					if(setupType == null)
    					{
    						ArgumentException e = new ArgumentException("No Type parameter in parsed string");
    						e.Data["String"] = str;
    						throw e;
    					}
    					else
    					{
    						ArgumentException e = new ArgumentException("Unknown Type parameter: " + setupType);
    						e.Data["String"] = str;
    						throw e;
    					}
    			}
    			// Walk through all input strings and assign their values to the variables
    			foreach (string line in lines)
    			{
    				// A count of 2 splits only at the first '=', so a value keeps any later '='
    				// characters.
    				string[] keyValue = line.Split(new char[] {'='}, 2);
    				feSetup.ParsePropertyFromString(keyValue[0], keyValue[1]);
    			}
    		}
            return feSetup;
        }
        public string Type
        {
            get
            {
                // GetType returns the concrete subclass, not this abstract base.
                return GetType().FullName;
            }
        }
    }
}
