namespace Ixlelin.Framework.Business
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    using Dot.StreamObject;

    /// <summary>
    /// Base of the business logic: the transaction, the screen and the signed-in user it runs for.
    /// </summary>
    public class BLogic
    {
        private StreamContext _Trans = null;
        private string _UID_CODE = "";
        private string _ZZLiveBlock = "";
        private string _ZZLOGON_ID = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public String UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }

        public String ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        public String ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }

        /// <summary>
        /// The rows a statement returns on Trans, each as VContexts.
        /// </summary>
        protected List<VContexts> Rows(string cSQL, params object[] objValues)
        {
            List<VContexts> objRows = new List<VContexts>();
            foreach (DataRow objRow in Trans.Query(cSQL, objValues).Rows)
            {
                objRows.Add(new VContexts(objRow));
            }
            return objRows;
        }
    }
}
