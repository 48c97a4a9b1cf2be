using System;
using System.Reflection;

namespace MINOLIA.PrideRa.Utilities
{
    /// <summary>
    /// A text carried by an enum member, such as the hex code of a control character.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; private set; }

        /// <summary>
        /// The text of the member's attribute, or null when it has none.
        /// </summary>
        public static string GetStringValue(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            StringValueAttribute attribute = field == null ? null : field.GetCustomAttribute<StringValueAttribute>();
            return attribute == null ? null : attribute.Value;
        }
    }
}
