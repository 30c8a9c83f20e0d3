namespace Ixlelin.Framework
{
    using Ixlelin.Framework.Business;

    /// <summary>
    /// Column keys (ZZCOLUMN): whether a column is in its table's primary key.
    /// </summary>
    public class ZZCOLUMN : BLogic
    {
        private bool _PK_COLUMN_BIT = false;

        public bool PK_COLUMN_BIT
        {
            get { return _PK_COLUMN_BIT; }
        }

        public void getDefault(string cTABLE_NAME, string cCOLUMN_NAME)
        {
            _PK_COLUMN_BIT = Trans.Query("SELECT 1 FROM ZZCOLUMN WHERE TABLE_NAME = @p0 AND COLUMN_NAME = @p1 AND PK_COLUMN_BIT",
                cTABLE_NAME, cCOLUMN_NAME).Rows.Count > 0;
        }
    }
}
