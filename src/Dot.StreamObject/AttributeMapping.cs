namespace Dot.StreamObject
{
    using System;

    /// <summary>
    /// Maps an entity property, or a column of a query, to TABLE.COLUMN.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        private string _Name = "";
        private string _TableName = "";
        private string _ColumnName = "";
        private bool _Key = false;

        public String Name
        {
            get { return _Name != "" ? _Name : _ColumnName; }
            set { _Name = value; }
        }

        public String TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }

        public String ColumnName
        {
            get { return _ColumnName; }
            set { _ColumnName = value; }
        }

        /// <summary>
        /// Part of the table's primary key
        /// </summary>
        public bool Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
    }
}
