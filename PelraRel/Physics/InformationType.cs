using System;

namespace PelraRel.Physics
{
    ///<summary>
    ///Severity of a reported message
    ///</summary>
    [Serializable]
	public enum InformationType
	{
        ///<summary>An error has ocurred.</summary>
        Error,

        ///<summary>A warning of a condition out of normal operation.</summary>
        Warning,

        ///<summary> Information, such as progress report</summary>
		Information,

        ///<summary>An error after which the instrument cannot go on.</summary>
        Fatal,

        // Other names in use for the severities above.
        WARNING = Warning,
        VALUABLE = Information,
        Informational = Information,
	}
}
