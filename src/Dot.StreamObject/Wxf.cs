/*
 * Builds a result table in two phases. XDeclareStart clears it, XDeclare adds one object column
 * per mapping under its Name, and XDeclareFinal appends PK_DATA as the last column. Each record
 * then goes AddNew, values set by name, Update; a row joins the table only on Update.
 */
namespace Dot.StreamObject
{
    using System;
    using System.Data;

    /// <summary>
    /// A query's result set: the declared columns, then PK_DATA, one row a record.
    /// </summary>
    public class Wxf
    {
        private DataTable _Table = new DataTable();
        private DataRow _Row = null;

        public DataTable Table
        {
            get { return _Table; }
        }

        public void XDeclareStart()
        {
            _Table = new DataTable();
        }

        public void XDeclare(AttributeMapping objAttributeMapping)
        {
            // Name falls back to ColumnName, and a second column with the same name makes
            // DataTable throw.
            _Table.Columns.Add(objAttributeMapping.Name, typeof(object));
        }

        public void XDeclareFinal()
        {
            _Table.Columns.Add("PK_DATA", typeof(string));
        }

        public void AddNew()
        {
            _Row = _Table.NewRow();
        }

        public object this[string cName]
        {
            get { return _Row[cName]; }
            // A null value is stored as DBNull, the form a DataRow accepts for a missing value.
            set { _Row[cName] = value ?? DBNull.Value; }
        }

        public String PK_DATA
        {
            get { return Convert.ToString(_Row["PK_DATA"]); }
            set { _Row["PK_DATA"] = value; }
        }

        public void Update()
        {
            // Adds the row built since the last AddNew.
            _Table.Rows.Add(_Row);
        }
    }
}
