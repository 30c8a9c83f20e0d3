/*
 * Delivery order line of table DORDTLM with a two-column key, DO_NO and DO_LINE, both flagged Key;
 * DO_LINE is Int32, so Load converts the stored number to Int32.
 */
namespace Ixlelin.Entity
{
    using System;

    using Dot.StreamObject;

    /// <summary>
    /// Delivery order line (DORDTLM)
    /// </summary>
    public class DORDTLMEntity : EntityObject
    {
        private string _DO_NO = "";
        private Int32 _DO_LINE = 0;

        [AttributeMapping(TableName = "DORDTLM", ColumnName = "DO_NO", Key = true)]
        public String DO_NO
        {
            get { return _DO_NO; }
            set { _DO_NO = value; }
        }

        [AttributeMapping(TableName = "DORDTLM", ColumnName = "DO_LINE", Key = true)]
        public Int32 DO_LINE
        {
            get { return _DO_LINE; }
            set { _DO_LINE = value; }
        }
    }
}
