using System.Collections;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace HADS
{
	public class Key
	{
  
		private static string[] ms_BoardIDs;
		private static string[] ms_Options;
		private static string ms_Family;
		private static string ms_Model;
    
		private string m_Name;
		private string m_Model;
		private string m_Boards;
        private string m_CustomVerifier;
        private PelraRel.Physics.CustomKeysRequirementHandler m_CustomHandler;
		private string m_Options;
		private string m_RequiresKey;
		private string m_DefinitionFile;
		private string m_Family;

		private bool m_Verified;
		private bool m_Active;

        private List<string> m_MatchedHardware;

		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		public string Model
		{
			get
			{
				return m_Model;
			}
			set
			{
				m_Model = value;
			}
		}

		public string Boards
		{
			get
			{
				return m_Boards;
			}
			set
			{
				m_Boards = value;
			}
		}

        public string CustomVerifier
        {
            get
            {
                return m_CustomVerifier;
            }
            set
            {
                m_CustomVerifier = value;
                m_CustomHandler = new PelraRel.Physics.CustomKeysRequirementHandler(value);
            }
        }

		public string Options
		{
			get
			{
				return m_Options;
			}
			set
			{
				m_Options = value;
			}
		}

		public string RequiresKey
		{
			get
			{
				return m_RequiresKey;
			}
			set
			{
				m_RequiresKey = value;
			}
		}

		public string DefinitionFile
		{
			get
			{
				return m_DefinitionFile;
			}
			set
			{
				m_DefinitionFile = value;
			}
		}

		public string Family
		{
			get
			{
				return m_Family;
			}
			set
			{
				m_Family = value;
			}
		} 
        
		public bool Active
		{
			get
			{
				return m_Active;
			}
			set
			{
				m_Active = value;
				// Assigning Active, even to false, marks the key as verified.
				m_Verified = true;
			}
		}

		public bool AlreadyVerified
		{
			get
			{
				return m_Verified;
			}
		}
        
		public List<string> MatchedHardware
		{
			get
			{
				return m_MatchedHardware;
			}
		}

		/// <summary>
		/// These values are static, so one call sets the unit's configuration for every Key, and it
		/// must come before any Check method.
		/// </summary>
		public static void SetStandards(string model, string family, string[] boardIDs, string[] options)
		{
			ms_Model = model;
			ms_Options = options;
			ms_Family = family;

			//This line is necessary if board revisions are used (Rev_2, Rev_3, etc.)
			//It removes the big revision, however we still want it for replacement keys
			ms_BoardIDs = new string[boardIDs.Length];
			// Everything from the last underscore on is dropped, so "IOB_Rev_3" becomes "IOB_Rev".
			// IDs without an underscore stay as given.
			for(int count=0;count < boardIDs.Length; count ++)
			{
				int start = boardIDs[count].LastIndexOf("_"); 
				int end = boardIDs[count].Length;
				if(end > start && start != -1)
				{
					ms_BoardIDs[count] = boardIDs[count].Remove(start, end - start);
				}
				else
				{
					ms_BoardIDs[count] = boardIDs[count];
				}
			}
		}

		public bool CheckModel()
		{
			if ((m_Model == null)||(m_Model.Equals("")))
			{
				// no model element or no model value so automatic match
				return true;
			}
			// This is an exact, case-sensitive comparison against the unit's model.
			return m_Model.Equals(ms_Model);
		}

		public bool CheckFamily()
		{
            // The single family is wrapped in an array so it goes through the same logic as boards
            // and options.
            string[] familyArray = { ms_Family };
			return CheckParameterWithLogic(m_Family, familyArray);
		}

		//Performs parsing of logic across multiple lists
		//of construct listing:  
		//#=success value, 0=fail value negation of pound sign
		public bool CheckOptions()
		{
			return CheckParameterWithLogic(m_Options, ms_Options);
		}

		//Checks whether the boards required by the key are available,
		//then applies the custom verifier, if any, to the matched boards.
		public bool CheckBoards()
		{
            bool retValue = CheckParameterWithLogic(m_Boards, ms_BoardIDs);

            // This must run right after the board check, since CheckFamily or CheckOptions would
            // replace MatchedHardware.
            if (retValue && m_CustomHandler != null)
                retValue = m_CustomHandler.CheckBoads(MatchedHardware.ToArray(), ms_BoardIDs);

            return retValue;
		}

		//matches all entries of the construct list against the logic list
		private bool CheckParameterWithLogic(string logicList, string[] constructList)
		{
			Regex regEx=null;
			bool retVal=true;
			// The list is reset on every call, before the empty check, so MatchedHardware is never
			// null and reflects only the latest Check call.
			m_MatchedHardware = new List<string>();

			if((logicList == null)||(logicList.Equals("")))
			{
				//no logic list so automatic match
				return true;
			}

			IEnumerator parms=null;
			try
			{
				parms = constructList.GetEnumerator();
			}
			catch (System.Exception e)
			{
				throw new System.Exception(e.Message);
			}

            // Every term naming this installed entry, plain or negated, is replaced by '#', and
            // the entry is recorded as matched once per such term.
            while (parms.MoveNext())
			{
                var key  = ((string)parms.Current);
				//form regular expression search for this pointer for entire logic string
				regEx = new Regex(@"(?<![^+|!])" + Regex.Escape(key) + @"(?![^+|])");
                
				string[] conSet = logicList.Split("+|".ToCharArray());
				foreach(string set in conSet)
				{
					if(	(set[0]=='!' && key.Equals(set.Substring(1)))	||
						(set[0]!='!' && key.Equals(set)))
					{
						logicList = regEx.Replace(logicList,"#");
                        m_MatchedHardware.Add(key);
				    }
                }
			}

			//remove all other references to avoid assumptions like !Oracle
			regEx = new Regex(@"\w+");
			logicList = regEx.Replace(logicList,"0");
			
			//fix issues introduced by removal of all references
			//convert !0 -> #
			regEx = new Regex(@"\!0");
			logicList = regEx.Replace(logicList,"#");
			//convert !# -> 0
			regEx = new Regex(@"\!#");
			logicList = regEx.Replace(logicList,"0");

			//separate into individual options (delimited by +)
			string [] optionList = logicList.Split("+".ToCharArray());
			
			//now look for 0 to determine if any options are disallowed
			regEx = new Regex("#");
            foreach (string option in optionList)
            {
                Match m = regEx.Match(option);
                retVal = retVal && m.Success;
            }

			return retVal;
		}
        public override string ToString()
        {
            return Name;
        }
    }
}
