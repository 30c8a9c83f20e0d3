/*
 * Maps entity classes to table rows by reflection. Properties carrying AttributeMapping are
 * collected in the order GetProperties returns them, and the table name is taken from the first of
 * those mappings. Load copies a DataRow's columns into the mapped properties and then marks the
 * entity Verified.
 */
namespace Dot.StreamObject
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Base of the entities: properties carrying AttributeMapping are the columns of one table.
    /// </summary>
    public class EntityObject
    {
        private bool _Verified = false;

        /// <summary>
        /// The entity was read from its table, or saved to it.
        /// </summary>
        public bool Verified
        {
            get { return _Verified; }
            set { _Verified = value; }
        }

        internal static List<KeyValuePair<PropertyInfo, AttributeMapping>> Mappings(Type objType)
        {
            List<KeyValuePair<PropertyInfo, AttributeMapping>> objMappings = new List<KeyValuePair<PropertyInfo, AttributeMapping>>();
            foreach (PropertyInfo objProperty in objType.GetProperties())
            {
                foreach (AttributeMapping objMapping in objProperty.GetCustomAttributes(typeof(AttributeMapping), true))
                {
                    objMappings.Add(new KeyValuePair<PropertyInfo, AttributeMapping>(objProperty, objMapping));
                }
            }
            return objMappings;
        }

        internal static string TableName(Type objType)
        {
            // The type needs at least one mapped property, or indexing [0] throws; because only
            // the first mapping is read, every mapping of a type has to carry the same TableName.
            return Mappings(objType)[0].Value.TableName;
        }

        internal void Load(DataRow objRow)
        {
            foreach (KeyValuePair<PropertyInfo, AttributeMapping> objMapping in Mappings(GetType()))
            {
                // The column is looked up by ColumnName, so the row must contain every mapped
                // column or the DataRow indexer throws.
                object oValue = objRow[objMapping.Value.ColumnName];
                // A DBNull column leaves the property at its current value, e.g. the "" or 0 its
                // field starts with.
                if (oValue != DBNull.Value)
                {
                    // ChangeType with the invariant culture converts the stored value to the
                    // property's type, e.g. an integer column into an Int32 property.
                    objMapping.Key.SetValue(this, Convert.ChangeType(oValue, objMapping.Key.PropertyType, CultureInfo.InvariantCulture), null);
                }
            }
            _Verified = true;
        }
    }
}
