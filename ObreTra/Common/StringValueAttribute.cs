using System;

namespace ObreTra.Common
{
    /// <summary>
    /// Text carried by an enum member, read back by AlignmentNameMethods.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            StringValue = value;
        }

        public string StringValue { get; }
    }
}
