namespace Ixlelin.Framework.UI
{
    using System.Collections.Generic;

    using Ixlelin.Framework.Business;

    /// <summary>
    /// The screen's field dependencies (ZZDEPEND): leaving a code looked up in UGET_CODE by
    /// KEY_COLUMN fills TARGET_FIELD from SOURCE_COLUMN of the row found.
    /// </summary>
    public class XDepend : BLogic
    {
        private List<VContexts> _Depends = new List<VContexts>();

        public List<VContexts> Depends
        {
            get { return _Depends; }
        }

        public void Process()
        {
            _Depends = Rows("SELECT * FROM ZZDEPEND WHERE UID_CODE = @p0", UID_CODE);
        }
    }
}
