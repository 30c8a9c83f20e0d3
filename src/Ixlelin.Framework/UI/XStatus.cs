/*
 * XStatus holds a fixed set of status field names that travel with every post. OnInit reads each
 * one from the request and sets both the view status and the event status to VIEW when they are
 * blank. Render writes each field back as a hidden input.
 */
namespace Ixlelin.Framework.UI
{
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// The screen's status fields, posted back as hidden inputs. A first open is in VIEW.
    /// </summary>
    public class XStatus
    {
        private static readonly string[] FIELDS = { "ZZEventArgs", "ZZEventOpts", "ZZEventStatus", "ZZEventStage", "ZZVIEW_STATUS_CODE",
            "ZZVIEW_STAGEU_CODE", "ZZLiveBlock", "LOGON_LANG", "IsPostBack", "ZZXUID_CODE", "ZZUSQL_CODE" };

        private VContexts _Values = new VContexts();

        public string this[string cName]
        {
            get { return _Values[cName]; }
            set { _Values[cName] = value; }
        }

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string cName in FIELDS)
            {
                // An unposted field reads as null, which the VContexts setter stores as "". That
                // is why the tests below compare with "".
                _Values[cName] = objHttpContext.Request[cName];
            }
            if (_Values["ZZVIEW_STATUS_CODE"] == "")
            {
                _Values["ZZVIEW_STATUS_CODE"] = "VIEW";
            }
            if (_Values["ZZEventStatus"] == "")
            {
                _Values["ZZEventStatus"] = "VIEW";
            }
        }

        /// <summary>
        /// The event fields go out empty, for the buttons to set.
        /// </summary>
        public void Render(HtmlTextWriter objWriter)
        {
            foreach (string cName in FIELDS)
            {
                // IsPostBack always goes out as "1", so the next request is marked as a post back.
                string cValue = cName == "IsPostBack" ? "1" : cName.StartsWith("ZZEvent") ? "" : _Values[cName];
                objWriter.Write("<input type=\"hidden\" name=\"" + cName + "\" id=\"" + cName + "\" value=\"" + HttpUtility.HtmlEncode(cValue) + "\">");
            }
        }
    }
}
