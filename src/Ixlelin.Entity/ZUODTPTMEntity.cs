/*
 * Document type row of table ZUODTPTM that holds only its key column ODTP_CODE, which starts empty
 * until EntityObject.Load fills it.
 */
namespace Ixlelin.Entity
{
    using System;

    using Dot.StreamObject;

    /// <summary>
    /// Document type master (ZUODTPTM)
    /// </summary>
    public class ZUODTPTMEntity : EntityObject
    {
        private string _ODTP_CODE = "";

        [AttributeMapping(TableName = "ZUODTPTM", ColumnName = "ODTP_CODE", Key = true)]
        public String ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }
    }
}
