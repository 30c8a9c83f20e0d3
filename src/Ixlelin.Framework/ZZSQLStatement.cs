/*
 * Turns a stored query definition into a ZZQLite: Process looks up the code, takes the first
 * matching row's SELECT, FROM, WHERE and ORDER texts and hands on the row limit. oZZQLite stays
 * null until a Process call succeeds.
 */
namespace Ixlelin.Framework
{
    using System;
    using System.Data;

    using Dot.StreamObject;
    using Ixlelin.Framework.Business;

    /// <summary>
    /// Query definitions (ZZSQLSTMT): Process(code) reads one into oZZQLite.
    /// </summary>
    public class ZZSQLStatement : BLogic
    {
        private int _Restrict = 0;
        private ZZQLite _oZZQLite = null;

        /// <summary>
        /// Rows the query returns at most (0 = all)
        /// </summary>
        public int Restrict
        {
            get { return _Restrict; }
            set { _Restrict = value; }
        }

        public ZZQLite oZZQLite
        {
            get { return _oZZQLite; }
        }

        public void Process(string cUSQL_CODE)
        {
            DataTable objTable = Trans.Query("SELECT * FROM ZZSQLSTMT WHERE USQL_CODE = @p0", cUSQL_CODE);
            if (objTable.Rows.Count == 0)
            {
                // An unknown code throws, and oZZQLite keeps whatever an earlier call built.
                throw new LogisticException("USQL_CODE", "DataNotFd", cUSQL_CODE);
            }
            VContexts objStatement = new VContexts(objTable.Rows[0]);
            _oZZQLite = new ZZQLite(objStatement.getValue("SQL_SELECT"), objStatement.getValue("SQL_FROM"),
                objStatement.getValue("SQL_WHERE"), objStatement.getValue("SQL_ORDER"));
            // Restrict is copied only here, so set it before calling Process.
            _oZZQLite.Restrict = _Restrict;
        }
    }
}
