/*
 * Cursor over a query result. Open runs CommandText on the StreamContext and buffers every
 * returned row in a DataTable; the caller then reads columns by index, calls MoveNext and tests
 * EOF until it is true. Top limits only how many rows EOF lets through, not what the query
 * returns.
 */
namespace Dot.StreamObject
{
    using System.Data;

    /// <summary>
    /// Runs CommandText and walks its rows, at most Top of them (0 = all).
    /// </summary>
    public class QueryRows
    {
        private StreamContext _Trans;
        private string _CommandText = "";
        private int _Top = 0;
        private DataTable _Table = new DataTable();
        private int _Index = 0;

        public QueryRows(StreamContext objTrans)
        {
            _Trans = objTrans;
        }

        public string CommandText
        {
            get { return _CommandText; }
            set { _CommandText = value; }
        }

        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        public void Open()
        {
            _Table = _Trans.Query(_CommandText);
            _Index = 0;
        }

        public bool EOF
        {
            // With 10 rows and Top 3, EOF turns true at index 3; with Top 0 it turns true at index
            // 10.
            get { return _Index >= _Table.Rows.Count || (_Top > 0 && _Index >= _Top); }
        }

        public object this[int nColumn]
        {
            // Reads the column of the current row, so it throws once the index has run past the
            // buffered rows.
            get { return _Table.Rows[_Index][nColumn]; }
        }

        public void MoveNext()
        {
            _Index++;
        }

        public void Close()
        {
            // Close empties the buffer without resetting the index, so EOF is true until Open runs
            // again.
            _Table = new DataTable();
        }
    }
}
