namespace Ixlelin.UserPanel.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// One request to UID02804AUI as the host makes it, and the page it writes.
    /// </summary>
    public class Page
    {
        /// <summary>
        /// The live block the seed data knows; every Open sends it first.
        /// </summary>
        public const string LIVE_BLOCK = "LB7F3A9C2E5B1D4086";

        private string _Html = "";

        /// <summary>
        /// Opens the screen with the fields given as "name=value", the seeded live block first.
        /// </summary>
        public static Page Open(params string[] cFields)
        {
            // Each field is split at its first '=', so values may hold '=' ("Txt_Quick_Lookup=a=b"
            // gives the value "a=b"); a field with no '=' throws. Name and value are both
            // URL-encoded.
            string cQuery = string.Join("&", new[] { "ZZLiveBlock=" + LIVE_BLOCK }.Concat(cFields)
                .Select(f => HttpUtility.UrlEncode(f.Substring(0, f.IndexOf('='))) + "=" + HttpUtility.UrlEncode(f.Substring(f.IndexOf('=') + 1))));
            // Gives HttpRuntime an application path and folder outside a hosted server; set before
            // the HttpContext is built.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            // Every field travels in the query string; there is no form body, even for a post.
            HttpContext objContext = new HttpContext(new HttpRequest("UID02804A.aspx", "http://127.0.0.1/UID02804A.aspx", cQuery), new HttpResponse(new StringWriter()));
            // Code that reads HttpContext.Current sees this request.
            HttpContext.Current = objContext;

            UID02804AUI objScreen = new UID02804AUI();
            // OnInit, Process and Render in the order the host calls them.
            objScreen.OnInit(objContext);
            objScreen.Process();
            StringWriter objWriter = new StringWriter();
            objScreen.Render(new HtmlTextWriter(objWriter));

            Page objPage = new Page();
            objPage._Html = objWriter.ToString();
            return objPage;
        }

        /// <summary>
        /// Posts back the page's own fields, changed by cFields, with the event and its status.
        /// </summary>
        public Page Post(string cEvent, string cStatus, params string[] cFields)
        {
            // Only hidden, text and search inputs whose name comes before their value are resent;
            // two inputs with one name make ToDictionary throw.
            Dictionary<string, string> objFields = Regex.Matches(_Html, "<input type=\"(?:hidden|text|search)\"[^>]* name=\"([^\"]+)\"[^>]* value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
            // A textarea replaces an input of the same name; a textarea holding '<' is not
            // matched.
            foreach (Match objMatch in Regex.Matches(_Html, "<textarea[^>]* name=\"([^\"]+)\"[^>]*>([^<]*)</textarea>"))
            {
                objFields[objMatch.Groups[1].Value] = HttpUtility.HtmlDecode(objMatch.Groups[2].Value);
            }
            // Removed so that Open adds LIVE_BLOCK once, whatever block the rendered page carried.
            objFields.Remove("ZZLiveBlock");
            objFields["ZZEventArgs"] = cEvent;
            objFields["ZZEventStatus"] = cStatus;
            // Overrides go in last and are sent as written, without HTML decoding.
            foreach (string cField in cFields)
            {
                objFields[cField.Substring(0, cField.IndexOf('='))] = cField.Substring(cField.IndexOf('=') + 1);
            }
            return Open(objFields.Select(f => f.Key + "=" + f.Value).ToArray());
        }

        public string Html
        {
            get { return _Html; }
        }

        /// <summary>
        /// The value of a field: an input's, a textarea's or a caption's text.
        /// </summary>
        public string this[string cName]
        {
            get
            {
                // The first element with that name or id: its value attribute if one comes before
                // the tag ends, else its text up to the next '<'. No match gives "".
                Match objMatch = Regex.Match(_Html, "(?:name|id)=\"" + Regex.Escape(cName) + "\"[^>]*?(?: value=\"([^\"]*)\"[^>]*>|>([^<]*)<)");
                return HttpUtility.HtmlDecode(objMatch.Groups[1].Success ? objMatch.Groups[1].Value : objMatch.Groups[2].Value);
            }
        }

        public string Status
        {
            get { return this["ZZVIEW_STATUS_CODE"]; }
        }

        public string[] Messages
        {
            // Only divs whose class is exactly "msg", in page order.
            get { return Regex.Matches(_Html, "<div class=\"msg\">([^<]*)</div>").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value)).ToArray(); }
        }

        public string[] Buttons
        {
            // Toolbar button names in page order.
            get { return Regex.Matches(_Html, "<button type=\"button\" name=\"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray(); }
        }

        /// <summary>
        /// The record list's rows: first cell, and the PK_DATA that a click on it posts.
        /// </summary>
        public string[][] Rows
        {
            get
            {
                // Each row is { first cell, PK_DATA, "cur" or "" }; only rows that post PICKUP in
                // VIEW are counted.
                return Regex.Matches(_Html, "<tr( class=\"cur\")? onclick=\"XEvent\\('PICKUP', 'VIEW', '([^']*)'\\)\"><td>([^<]*)").Cast<Match>()
                    .Select(m => new[] { m.Groups[3].Value, m.Groups[2].Value, m.Groups[1].Success ? "cur" : "" }).ToArray();
            }
        }
    }
}
