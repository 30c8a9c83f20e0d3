/*
 * Holds one delivery-order header record for the user panel as a flat set of string, integer and
 * decimal properties, each backed by a private field with a non-null default. Properties tagged
 * with AttributeMapping name a DORHDTM column, except BPN_NAME01, which names VARIABLE. The rest
 * carry status, activity, security, audit and extra-panel data and have no mapping tag.
 * UID02804AUI hands an instance to its business object, gets one back, and reads DATA_STATUS_CODE
 * and the Exceptions list to decide whether the returned instance replaces what the view shows.
 */
namespace Ixlelin.UserPanel
{
    using System;
    using System.Collections.Generic;

    using Dot.StreamObject;

    public class UID02804AE : EntityObject
    {
        /// <summary>
        /// Delivery number
        /// </summary>
        private string _DO_NO = "";

        /// <summary>
        /// Only DO_NO feeds PK_DATA, and the LOOKUP branch of UID02804AUI falls back to this column
        /// when no lookup option is chosen, so it serves as the record's key column.
        /// </summary>
        [AttributeMapping(TableName = "DORHDTM", ColumnName = "DO_NO")]
        public String DO_NO
        {
            get
            {
                return _DO_NO;
            }
            set
            {
                _DO_NO = value;
            }
        }

        /// <summary>
        /// Revision counter
        /// </summary>
        private Int32 _ODTP_XREV = 0;

        /// <summary>
        /// Starts at 0 rather than at a value from the table, so an instance that nothing has
        /// filled reports revision 0.
        /// </summary>
        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ODTP_XREV")]
        public Int32 ODTP_XREV
        {
            get
            {
                return _ODTP_XREV;
            }
            set
            {
                _ODTP_XREV = value;
            }
        }

        /// <summary>
        /// Status
        /// </summary>
        private string _ODTP_STATUS = "";

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ODTP_STATUS")]
        public String ODTP_STATUS
        {
            get
            {
                return _ODTP_STATUS;
            }
            set
            {
                _ODTP_STATUS = value;
            }
        }

        /// <summary>
        /// Reference code
        /// </summary>
        private string _ODTP_CODE = "";

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "ODTP_CODE")]
        public String ODTP_CODE
        {
            get
            {
                return _ODTP_CODE;
            }
            set
            {
                _ODTP_CODE = value;
            }
        }

        /// <summary>
        /// Reference code
        /// </summary>
        private string _COMP_CODE = "";

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "COMP_CODE")]
        public String COMP_CODE
        {
            get
            {
                return _COMP_CODE;
            }
            set
            {
                _COMP_CODE = value;
            }
        }

        /// <summary>
        /// Reference code
        /// </summary>
        private string _SVIA_CODE = "";

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "SVIA_CODE")]
        public String SVIA_CODE
        {
            get
            {
                return _SVIA_CODE;
            }
            set
            {
                _SVIA_CODE = value;
            }
        }

        /// <summary>
        /// Reference code
        /// </summary>
        private string _BPN_CODE = "";

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "BPN_CODE")]
        public String BPN_CODE
        {
            get
            {
                return _BPN_CODE;
            }
            set
            {
                _BPN_CODE = value;
            }
        }

        /// <summary>
        /// Business partner name
        /// </summary>
        private string _BPN_NAME01 = "";

        /// <summary>
        /// Unlike its neighbours, this maps to the table name VARIABLE rather than DORHDTM. It is
        /// also absent from the any-column lookup list that UID02804AUI builds, so an any-column
        /// lookup does not search it.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "BPN_NAME01")]
        public String BPN_NAME01
        {
            get
            {
                return _BPN_NAME01;
            }
            set
            {
                _BPN_NAME01 = value;
            }
        }

        /// <summary>
        /// Reference code
        /// </summary>
        private string _CCY_CODE = "";

        [AttributeMapping(TableName = "DORHDTM", ColumnName = "CCY_CODE")]
        public String CCY_CODE
        {
            get
            {
                return _CCY_CODE;
            }
            set
            {
                _CCY_CODE = value;
            }
        }

        /// <summary>
        /// Exchange rate
        /// </summary>
        private decimal _XCHG_RATE = 0;

        /// <summary>
        /// Held as decimal, not double, so a rate such as 1.1 keeps its exact base-10 value; a
        /// freshly built instance gives 0 to any calculation that uses it.
        /// </summary>
        [AttributeMapping(TableName = "DORHDTM", ColumnName = "XCHG_RATE")]
        public decimal XCHG_RATE
        {
            get
            {
                return _XCHG_RATE;
            }
            set
            {
                _XCHG_RATE = value;
            }
        }

        /// <summary>
        /// Revision remark
        /// </summary>
        private String _DO_ODTP_RMKS = "";

        /// <summary>
        /// The any-column lookup in UID02804AUI searches this remark together with the code
        /// columns, while the numeric revision and rate are left out of that list.
        /// </summary>
        [AttributeMapping(TableName = "DORHDTM", ColumnName = "DO_ODTP_RMKS")]
        public String DO_ODTP_RMKS
        {
            get
            {
                return _DO_ODTP_RMKS;
            }
            set
            {
                _DO_ODTP_RMKS = value;
            }
        }

        /// <summary>
        /// LogisticException
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        private string _DATA_ATVT_CODE = "";

        /// <summary>
        /// UID02804AUI takes over an entity returned by a retrieve only when this reads exactly
        /// "Verified". An instance whose status is never changed from its default is therefore not
        /// shown, and only its Exceptions reach the view.
        /// </summary>
        public String DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        public String DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }

        public String ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

        public String P_DATA
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }

        /// <summary>
        /// Defaults to a new Wxf instance, so reading it never yields null unless a caller assigns
        /// null.
        /// </summary>
        public Wxf Wxf
        {
            get { return _Wxf; }
            set { _Wxf = value; }
        }


        /// <summary>
        /// Read-only and computed on every access: it prefixes DO_NO with "DO_NO=" and passes the
        /// result to ZZGeneral.Base64Encoder, so DO_NO "D100" encodes the text "DO_NO=D100". This
        /// name=value shape matches what the PICKUP branch of UID02804AUI splits on '=' and reads
        /// back under the key DO_NO.
        /// </summary>
        public String PK_DATA
        {
            get
            {
                return Ixlelin.Framework.Util.ZZGeneral.Base64Encoder("DO_NO=" + DO_NO);
            }
        }

        /// <summary>
        /// The six USECURITY_CODE properties are plain pass-throughs with empty-string defaults and
        /// no mapping tag; nothing in this class reads or checks them.
        /// </summary>
        public String USECURITY_CODE1
        {
            get
            {
                return _USECURITY_CODE1;
            }
            set
            {
                _USECURITY_CODE1 = value;
            }
        }

        public String USECURITY_CODE2
        {
            get
            {
                return _USECURITY_CODE2;
            }
            set
            {
                _USECURITY_CODE2 = value;
            }
        }

        public String USECURITY_CODE3
        {
            get
            {
                return _USECURITY_CODE3;
            }
            set
            {
                _USECURITY_CODE3 = value;
            }
        }

        public String USECURITY_CODE4
        {
            get
            {
                return _USECURITY_CODE4;
            }
            set
            {
                _USECURITY_CODE4 = value;
            }
        }

        public String USECURITY_CODE5
        {
            get
            {
                return _USECURITY_CODE5;
            }
            set
            {
                _USECURITY_CODE5 = value;
            }
        }

        public String USECURITY_CODE6
        {
            get
            {
                return _USECURITY_CODE6;
            }
            set
            {
                _USECURITY_CODE6 = value;
            }
        }

        /// <summary>
        /// Its backing field defaults to 50, not 0, so an instance that nothing has filled already
        /// carries that value.
        /// </summary>
        public int USECURITY_RIGHT
        {
            get
            {
                return _USECURITY_RIGHT;
            }
            set
            {
                _USECURITY_RIGHT = value;
            }
        }

        /// <summary>
        /// The four audit properties hold dates and users as strings, not DateTime, so setting them
        /// involves no parsing or format check.
        /// </summary>
        public String UZADD_DATE
        {
            get
            {
                return _UZADD_DATE;
            }
            set
            {
                _UZADD_DATE = value;
            }
        }

        public String UZADD_USER
        {
            get
            {
                return _UZADD_USER;
            }
            set
            {
                _UZADD_USER = value;
            }
        }

        public String UZCHG_DATE
        {
            get
            {
                return _UZCHG_DATE;
            }
            set
            {
                _UZCHG_DATE = value;
            }
        }

        public String UZCHG_USER
        {
            get
            {
                return _UZCHG_USER;
            }
            set
            {
                _UZCHG_USER = value;
            }
        }

        /// <summary>
        /// "Unproven" is the only status this class sets itself; any other value must be assigned
        /// from outside.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";

        /// <summary>
        /// _ATVT_CODE
        /// </summary>
        private string _ATVT_CODE = "";

        /// <summary>
        /// P_DATA
        /// </summary>
        private string _P_DATA = "";

        /// <summary>
        /// WXF
        /// </summary>
        private Wxf _Wxf = new Wxf();

        /// <summary>
        /// USECURITY_CODE1
        /// </summary>
        private string _USECURITY_CODE1 = "";

        /// <summary>
        /// USECURITY_CODE2
        /// </summary>
        private string _USECURITY_CODE2 = "";

        /// <summary>
        /// USECURITY_CODE3
        /// </summary>
        private string _USECURITY_CODE3 = "";

        /// <summary>
        /// USECURITY_CODE4
        /// </summary>
        private string _USECURITY_CODE4 = "";

        /// <summary>
        /// USECURITY_CODE5
        /// </summary>
        private string _USECURITY_CODE5 = "";

        /// <summary>
        /// USECURITY_CODE6
        /// </summary>
        private string _USECURITY_CODE6 = "";

        /// <summary>
        /// USECURITY_RIGHT
        /// </summary>
        private int _USECURITY_RIGHT = 50;

        /// <summary>
        /// UZADD_DATE
        /// </summary>
        private string _UZADD_DATE = "";

        /// <summary>
        /// UZADD_USER
        /// </summary>
        private string _UZADD_USER = "";

        /// <summary>
        /// UZCHG_DATE
        /// </summary>
        private string _UZCHG_DATE = "";

        /// <summary>
        /// UZCHG_USER
        /// </summary>
        private string _UZCHG_USER = "";
    }
}
