/*
 * Company row of table ZNCOMPTM that holds only its key column COMP_CODE, which starts empty until
 * EntityObject.Load fills it.
 */
namespace Ixlelin.Entity
{
    using System;

    using Dot.StreamObject;

    /// <summary>
    /// Company master (ZNCOMPTM)
    /// </summary>
    public class ZNCOMPTMEntity : EntityObject
    {
        private string _COMP_CODE = "";

        [AttributeMapping(TableName = "ZNCOMPTM", ColumnName = "COMP_CODE", Key = true)]
        public String COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }
    }
}
