namespace Ixlelin.Framework
{
    using System;
    using System.Data;

    using Ixlelin.Framework.Business;

    /// <summary>
    /// Document numbers (ZZHDKEY): the next number of (company, document type, class), taken
    /// inside the transaction; KEY_PREFIX and the counter padded with zeros to 12 characters.
    /// A new counter starts at 1 with the class as its prefix.
    /// </summary>
    public class ZZHDKeyLib : BLogic
    {
        private const int KEY_LENGTH = 12;

        private string _COMP_CODE = "";
        private string _ODTP_CODE = "";
        private string _ODTP_CLASS_CODE = "";
        private string _ORD_NO = "";

        public String COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }

        public String ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }

        public String ODTP_CLASS_CODE
        {
            get { return _ODTP_CLASS_CODE; }
            set { _ODTP_CLASS_CODE = value; }
        }

        public String ORD_NO
        {
            get { return _ORD_NO; }
        }

        public void Process()
        {
            DataRow objRow = Trans.Query("INSERT INTO ZZHDKEY (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE, KEY_PREFIX, LAST_NO) VALUES (@p0, @p1, @p2, @p2, 1)"
                + " ON CONFLICT (COMP_CODE, ODTP_CODE, ODTP_CLASS_CODE) DO UPDATE SET LAST_NO = ZZHDKEY.LAST_NO + 1 RETURNING KEY_PREFIX, LAST_NO",
                _COMP_CODE, _ODTP_CODE, _ODTP_CLASS_CODE).Rows[0];
            string cPrefix = objRow["KEY_PREFIX"].ToString();
            _ORD_NO = cPrefix + objRow["LAST_NO"].ToString().PadLeft(KEY_LENGTH - cPrefix.Length, '0');
        }
    }
}
