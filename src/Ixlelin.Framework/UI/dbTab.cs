/*
 * Create builds a new WebPanels holding the ZZTAB rows of UID_CODE in ORDINAL order. It discards
 * the earlier panels and any state set on them.
 */
namespace Ixlelin.Framework.UI
{
    using Ixlelin.Framework.Business;

    /// <summary>
    /// The screen's tabs (ZZTAB) as WebPanels.
    /// </summary>
    public class dbTab : BLogic
    {
        private WebPanels _Panels = new WebPanels();

        public WebPanels Panels
        {
            get { return _Panels; }
        }

        public void Create()
        {
            _Panels = new WebPanels();
            _Panels.Tabs.AddRange(Rows("SELECT * FROM ZZTAB WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE));
        }
    }
}
