using System;
using System.Reflection;

namespace ObreTra.Common
{
    /// <summary>
    /// Maps enum members to their StringValue text and back.
    /// </summary>
    public static class AlignmentNameMethods
    {
        public static string GetStringValue(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            StringValueAttribute attribute = field?.GetCustomAttribute<StringValueAttribute>();
            return attribute?.StringValue;
        }

        /// <summary>
        /// The member whose StringValue is text; text that no member carries (such as the empty
        /// name, or an alignment outside the enum) gives the default member.
        /// </summary>
        public static T GetEnumValue<T>(string text) where T : struct, Enum
        {
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                if (GetStringValue(value) == text) return value;
            }
            return default(T);
        }
    }
}
