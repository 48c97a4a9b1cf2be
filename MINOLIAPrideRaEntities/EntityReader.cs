using System;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// Copies a data row into the entity's properties of the same names.
    /// </summary>
    internal static class EntityReader
    {
        /// <summary>
        /// Columns with no writable property of their name, and NULL columns, are skipped. Enums
        /// are read from their name or their number.
        /// </summary>
        public static void Fill(object entity, IDataRecord reader)
        {
            Type type = entity.GetType();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                PropertyInfo property = type.GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                object value = reader.GetValue(i);
                if (property == null || !property.CanWrite || value == null || value is DBNull)
                    continue;
                property.SetValue(entity, Convert(value, property.PropertyType), null);
            }
        }

        private static object Convert(object value, Type target)
        {
            if (target.IsInstanceOfType(value))
                return value;
            if (target.IsEnum)
                return value is string ? Enum.Parse(target, (string)value) : Enum.ToObject(target, value);
            if (target == typeof(Guid))
                return Guid.Parse(value.ToString());
            return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }
}
