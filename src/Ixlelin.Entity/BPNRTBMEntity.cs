/*
 * Business partner row of table BPNRTBM, read through EntityObject: BPN_CODE is the key column and
 * BPN_NAME01 a plain one, both starting as empty strings that Load keeps where a column is DBNull.
 */
namespace Ixlelin.Entity
{
    using System;

    using Dot.StreamObject;

    /// <summary>
    /// Business partner master (BPNRTBM)
    /// </summary>
    public class BPNRTBMEntity : EntityObject
    {
        private string _BPN_CODE = "";
        private string _BPN_NAME01 = "";

        [AttributeMapping(TableName = "BPNRTBM", ColumnName = "BPN_CODE", Key = true)]
        public String BPN_CODE
        {
            get { return _BPN_CODE; }
            set { _BPN_CODE = value; }
        }

        [AttributeMapping(TableName = "BPNRTBM", ColumnName = "BPN_NAME01")]
        public String BPN_NAME01
        {
            get { return _BPN_NAME01; }
            set { _BPN_NAME01 = value; }
        }
    }
}
