using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Holds every known key and the subset found active. ActiveKeys keeps its last built value
    /// until BuildActiveKeys runs again.
    /// </summary>
    public class Keys
    {
        #region Fields

        private Key[] m_Items;
        private Key[] m_ActiveKeys;

        #endregion

        #region Properties

        public Key[] Items
        {
            get
            {
                return m_Items;
            }

            set
            {
                m_Items = value;
            }
        }

        public Key[] ActiveKeys
        {
            get
            {
                return m_ActiveKeys;
            }

            set
            {
                m_ActiveKeys = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create an Active list of keys.
        /// </summary>
        public void BuildActiveKeys()
        {
            // Items must be set before this is called, because a null array throws in the loop.
            // Active keys keep their order from Items. Every key checked gets its Active flag set
            // as a side effect.
            List<Key> tKeyList = new List<Key>();

            // Populate the key list with the active keys
            foreach (Key tKey in m_Items)
            {
                if (IsKeyActive(tKey))
                {
                    // One more
                    tKeyList.Add(tKey);
                }
            }

            // Populate the instance's key list with the active keys
            m_ActiveKeys = tKeyList.ToArray();
        }

        /// <summary>
        /// Check to see if the specified key is active.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool IsKeyActive(Key key)
        {
            // RequiresKey is an expression of key names joined by "+" (and) and "|" (or), each
            // optionally led by "!". Names are rewritten to "#" for active and "0" for inactive,
            // and the string is then read as marks. E.g. "A+B|C" with A and C active and B
            // inactive becomes "#+0|#": the "+0" spoils the leading "#", but "|#" still makes the
            // key active.
            Regex regex = null;
            Match match = null;

            // this key has already been verified?
            if (key.AlreadyVerified)
            {
                return key.Active;
            }

            // the model matches?
            if (!key.CheckModel())
            {
                // the model must match for all versions
                // even if a required key or family is not present
                key.Active = false;

                return false;
            }

            // the family matches?
            if (!key.CheckFamily())
            {
                // the family of the key must match for all versions
                // even if a required key or model is not present
                key.Active = false;

                return false;
            }

            // The Options fields match those of the dial and installed boards ?
            if (!key.CheckOptions())
            {
                // the Options fields must match for all versions
                // even if a required key or other binding is not present
                key.Active = false;

                return false;
            }

            // The Boards field matches the installed boards ?
            if (!key.CheckBoards())
            {
                // the Boards field must match for all versions
                // even if a required key or other binding is not present
                key.Active = false;

                // this key has an invalid Boards field
                return false;
            }

            string tRequiresKey = key.RequiresKey;

            // if this key does not require any other key(s) the key is active
            if ((tRequiresKey == null) || (tRequiresKey.Equals("")))
            {
                key.Active = true;

                return true;
            }

            // step thru the keys
            foreach (Key tKey in m_Items)
            {
                string tIter = tKey.Name;

                // skip this key
                if (tIter.Equals(key.Name))
                {
                    continue;
                }

                // replace the keyname with its active/inactive value
                regex = new Regex(@"\b" + tIter + @"\b");
                // The \b anchors keep a key named A from matching inside AB, and every occurrence
                // of the name is replaced. Required keys are resolved recursively and get their
                // own Active flag set.
                match = regex.Match(tRequiresKey);

                // did we find the key name?
                if (match.Success)
                {
                    // replace the key name with its active value
                    if (IsKeyActive(tKey))
                    {
                        tRequiresKey = regex.Replace(tRequiresKey, "#");
                    }
                    // replace the key name with its inactive value
                    else
                    {
                        tRequiresKey = regex.Replace(tRequiresKey, "0");
                    }
                }
            }

            // any remaining alpha characters are deemed as inactive
            regex = new Regex(@"\w+");
            // Names not found among Items count as inactive. "0" is itself a word, so earlier
            // inactive marks stay "0", and "#" is untouched.
            tRequiresKey = regex.Replace(tRequiresKey, "0");

            // add the active symbol to null signs in front of any key
            regex = new Regex(@"\!0");
            tRequiresKey = regex.Replace(tRequiresKey, "#");

            // replace the inactive symbol (whether originally in the
            // regular expression or added above) for the null sign to signify inactivity
            regex = new Regex(@"\!#");
            // This must run after the "!0" step so that each "!" flips the following mark only
            // once: "!A" gives "#" when A is inactive and "0" when A is active.
            tRequiresKey = regex.Replace(tRequiresKey, "0");

            // if the key begins with a "#", evaluate the subsequent "&&"s
            string tActiveMark = tRequiresKey.Substring(0, 1);
            // RequiresKey is non-empty here, so taking the first character cannot run past the
            // end. Only what follows the first mark is searched below.
            tRequiresKey = tRequiresKey.Remove(0, 1);
            if (tActiveMark.Equals("#"))
            {
                // if any subsequent terms up to the first "|" are inactive, this branch is inactive
                regex = new Regex(@"^[^|]*\+0");
                match = regex.Match(tRequiresKey);
                if (!match.Success)
                {
                    key.Active = true;

                    return true;
                }
            }

            // evaluate the remaining "||"s
            regex = new Regex(@"\|#(\+#)*(?=\||$)");
            // Reached when the first term or one of its "+" terms is inactive. The key is then
            // active only if some "|" is directly followed by an active mark whose "+" terms are
            // all active up to the next "|" or the end.
            match = regex.Match(tRequiresKey);
            key.Active = match.Success;
            return key.Active;
        }

        #endregion
    }
}
