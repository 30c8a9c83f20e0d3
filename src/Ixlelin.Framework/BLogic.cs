namespace Ixlelin.Framework.Business
{
    using System;

    using Dot.StreamObject;

    /// <summary>
    /// Base of the business logic: the transaction and the signed-in user it runs for.
    /// </summary>
    public class BLogic
    {
        private StreamContext _Trans = null;
        private string _ZZLiveBlock = "";
        private string _ZZLOGON_ID = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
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
    }
}
