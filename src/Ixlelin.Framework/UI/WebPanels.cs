namespace Ixlelin.Framework.UI
{
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// The screen's tabs and the state each screen keeps in them ([UID_CODE, name]), which goes out
    /// with the page as ZZPanels$UID_CODE$name and comes back with the post.
    /// </summary>
    public class WebPanels
    {
        private const string PREFIX = "ZZPanels$";

        private VContexts _Values = new VContexts();
        private Dictionary<string, VContexts> _Contexts = new Dictionary<string, VContexts>();
        private List<VContexts> _Tabs = new List<VContexts>();

        public List<VContexts> Tabs
        {
            get { return _Tabs; }
        }

        public string this[string cUID_CODE, string cName]
        {
            get { return _Values[cUID_CODE + "$" + cName]; }
            set { _Values[cUID_CODE + "$" + cName] = value; }
        }

        /// <summary>
        /// Keeps the values as they are when the page is written.
        /// </summary>
        public void setValue(string cUID_CODE, string cName, VContexts objValues)
        {
            _Contexts[cUID_CODE + "$" + cName] = objValues;
        }

        public VContexts getVContexts(string cUID_CODE, string cName)
        {
            return VContexts.Parse(this[cUID_CODE, cName]);
        }

        /// <summary>
        /// The state as posted for a screen's panel; "" when none.
        /// </summary>
        public static string Posted(HttpContext objHttpContext, string cUID_CODE, string cName)
        {
            return objHttpContext.Request[PREFIX + cUID_CODE + "$" + cName] ?? "";
        }

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string cKey in objHttpContext.Request.Params.AllKeys)
            {
                if (cKey != null && cKey.StartsWith(PREFIX))
                {
                    _Values[cKey.Substring(PREFIX.Length)] = objHttpContext.Request[cKey];
                }
            }
        }

        /// <summary>
        /// The tabs, the current screen's marked; a click posts ACTIVETAB to the tab's screen.
        /// </summary>
        public void Render(HtmlTextWriter objWriter, ZZCaptions objCaptions, string cUID_CODE)
        {
            objWriter.Write("<div class=\"tabs\">");
            foreach (VContexts objTab in _Tabs)
            {
                objWriter.Write("<button type=\"button\" class=\"tab" + (objTab["TAB_UID_CODE"] == cUID_CODE ? " on" : "") + "\" onclick=\"XTab('"
                    + HttpUtility.HtmlEncode(objTab["TAB_URL"]) + "')\">" + HttpUtility.HtmlEncode(objCaptions.Caption(cUID_CODE, objTab["LABEL_ID"])) + "</button>");
            }
            objWriter.Write("</div>");
            foreach (KeyValuePair<string, VContexts> objContext in _Contexts)
            {
                _Values[objContext.Key] = objContext.Value.ToString();
            }
            foreach (string cKey in _Values.Names)
            {
                objWriter.Write("<input type=\"hidden\" name=\"" + PREFIX + HttpUtility.HtmlEncode(cKey) + "\" value=\"" + HttpUtility.HtmlEncode(_Values[cKey]) + "\">");
            }
        }
    }
}
