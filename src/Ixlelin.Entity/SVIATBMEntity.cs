/*
 * Supply via row of table SVIATBM that holds only its key column SVIA_CODE, which starts empty
 * until EntityObject.Load fills it.
 */
namespace Ixlelin.Entity
{
    using System;

    using Dot.StreamObject;

    /// <summary>
    /// Supply via master (SVIATBM)
    /// </summary>
    public class SVIATBMEntity : EntityObject
    {
        private string _SVIA_CODE = "";

        [AttributeMapping(TableName = "SVIATBM", ColumnName = "SVIA_CODE", Key = true)]
        public String SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }
    }
}
