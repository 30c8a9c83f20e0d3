/*
 * Delivery order header of table DORHDTM, with one property per column, each mapped through
 * AttributeMapping so that EntityObject's Mappings, TableName and Load reach it by reflection.
 * DO_NO is the only Key column. The document type, company, supply via, business partner and
 * currency codes sit beside it as plain columns and carry the same names as the key columns of
 * ZUODTPTM, ZNCOMPTM, SVIATBM, BPNRTBM and CCYRTBM. The Z-prefixed columns hold the add and change
 * stamps and the security fields. Every field starts at a default that Load leaves in place when
 * its column is DBNull.
 */
namespace Ixlelin.Entity
{
    using System;

    using Dot.StreamObject;

    /// <summary>
    /// Delivery order header (DORHDTM)
    /// </summary>
    public class DORHDTMEntity : EntityObject
    {
        private string _DO_NO = "";
        /// <summary>
        /// Int32, so Load converts the stored revision to Int32 with Convert.ChangeType.
        /// </summary>
        private Int32 _ODTP_XREV = 0;
        private string _ODTP_STATUS = "";
        private string _ODTP_CODE = "";
        private string _COMP_CODE = "";
        private string _SVIA_CODE = "";
        private string _BPN_CODE = "";
        private string _CCY_CODE = "";
        /// <summary>
        /// The header keeps its own rate column, and Load fills it from the header row, not from
        /// CCYRTBM.
        /// </summary>
        private decimal _XCHG_RATE = 0;
        private string _DO_ODTP_RMKS = "";
        /// <summary>
        /// DateTime.MinValue marks a date not read yet; a DBNull column keeps it.
        /// </summary>
        private DateTime _ZADD_DATE = DateTime.MinValue;
        private string _ZADD_USER = "";
        /// <summary>
        /// Same default as ZADD_DATE, so an unchanged or unread header shows DateTime.MinValue here
        /// too.
        /// </summary>
        private DateTime _ZCHG_DATE = DateTime.MinValue;
        private string _ZCHG_USER = "";
        /// <summary>
        /// Six separate code columns, each mapped on its own, so the row read by Load must contain
        /// all six.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";
        private string _ZSECURITY_CODE2 = "";
        private string _ZSECURITY_CODE3 = "";
        private string _ZSECURITY_CODE4 = "";
        private string _ZSECURITY_CODE5 = "";
        private string _ZSECURITY_CODE6 = "";
        /// <summary>
        /// Int32, converted from the stored value by Load like the other numeric columns.
        /// </summary>
        private Int32 _ZSECURITY_RIGHT = 0;

        /// <summary>
        /// Every mapping in this class names DORHDTM, so whichever one GetProperties returns first
        /// gives the same table name.
        /// </summary>
        [AttributeMapping(TableName = "DORHDTM", ColumnName = "DO_NO", Key = true)]
        public String DO_NO
        {
            get { return _DO_NO; }
            set { _DO_NO = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ODTP_XREV")]
        public Int32 ODTP_XREV
        {
            get { return _ODTP_XREV; }
            set { _ODTP_XREV = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ODTP_STATUS")]
        public String ODTP_STATUS
        {
            get { return _ODTP_STATUS; }
            set { _ODTP_STATUS = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ODTP_CODE")]
        public String ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "COMP_CODE")]
        public String COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "SVIA_CODE")]
        public String SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "BPN_CODE")]
        public String BPN_CODE
        {
            get { return _BPN_CODE; }
            set { _BPN_CODE = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "CCY_CODE")]
        public String CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "XCHG_RATE")]
        public decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "DO_ODTP_RMKS")]
        public String DO_ODTP_RMKS
        {
            get { return _DO_ODTP_RMKS; }
            set { _DO_ODTP_RMKS = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get { return _ZADD_DATE; }
            set { _ZADD_DATE = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZADD_USER")]
        public String ZADD_USER
        {
            get { return _ZADD_USER; }
            set { _ZADD_USER = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get { return _ZCHG_DATE; }
            set { _ZCHG_DATE = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZCHG_USER")]
        public String ZCHG_USER
        {
            get { return _ZCHG_USER; }
            set { _ZCHG_USER = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZSECURITY_CODE1")]
        public String ZSECURITY_CODE1
        {
            get { return _ZSECURITY_CODE1; }
            set { _ZSECURITY_CODE1 = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZSECURITY_CODE2")]
        public String ZSECURITY_CODE2
        {
            get { return _ZSECURITY_CODE2; }
            set { _ZSECURITY_CODE2 = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZSECURITY_CODE3")]
        public String ZSECURITY_CODE3
        {
            get { return _ZSECURITY_CODE3; }
            set { _ZSECURITY_CODE3 = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZSECURITY_CODE4")]
        public String ZSECURITY_CODE4
        {
            get { return _ZSECURITY_CODE4; }
            set { _ZSECURITY_CODE4 = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZSECURITY_CODE5")]
        public String ZSECURITY_CODE5
        {
            get { return _ZSECURITY_CODE5; }
            set { _ZSECURITY_CODE5 = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZSECURITY_CODE6")]
        public String ZSECURITY_CODE6
        {
            get { return _ZSECURITY_CODE6; }
            set { _ZSECURITY_CODE6 = value; }
        }

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ZSECURITY_RIGHT")]
        public Int32 ZSECURITY_RIGHT
        {
            get { return _ZSECURITY_RIGHT; }
            set { _ZSECURITY_RIGHT = value; }
        }
    }
}
