namespace Ixlelin.Framework.UI
{
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// The button beside a code field that lists the rows of its UGET_CODE's query; picking one
    /// puts its ACTIVE_FIELD (TABLE.COLUMN) into the field.
    /// </summary>
    public class WebBrowser : AComponent
    {
        private string _Data_Viewer = "";
        private string _ACTIVE_FIELD = "";

        public string Data_Viewer { get { return _Data_Viewer; } set { _Data_Viewer = value; } }
        public string ACTIVE_FIELD { get { return _ACTIVE_FIELD; } set { _ACTIVE_FIELD = value; } }

        public void RenderButton(HtmlTextWriter objWriter, string cField)
        {
            objWriter.Write(" <button type=\"button\" class=\"brw\" onclick=\"XBrowse('" + HttpUtility.HtmlEncode(UGET_CODE) + "', '"
                + HttpUtility.HtmlEncode(_ACTIVE_FIELD.Substring(_ACTIVE_FIELD.IndexOf('.') + 1)) + "', '" + cField + "')\">...</button>");
        }
    }
}
