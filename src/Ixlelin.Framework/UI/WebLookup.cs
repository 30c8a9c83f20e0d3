/*
 * WebOption collects value and caption pairs and writes them either as a select list, with the
 * option whose value equals Text selected, or, when hidden, as a single hidden input. WebLookup
 * pairs one WebOption with a search box and a button. It writes nothing unless the view status it
 * is given equals its WebOption's VIEW_STATUS_CODE. Both inputs are named by their component's
 * Name, which is how Window.OnInit reads their posted values back.
 */
namespace Ixlelin.Framework.UI
{
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// The columns the quick lookup searches: a list, or the one hidden value where STATUS_CODE is HIDDEN.
    /// </summary>
    public class WebOption : AComponent
    {
        /// <summary>
        /// Each pair is (value posted, caption shown); options are written in the order Add was
        /// called.
        /// </summary>
        private List<KeyValuePair<string, string>> _Options = new List<KeyValuePair<string, string>>();

        public void Add(string cValue, string cCaption)
        {
            _Options.Add(new KeyValuePair<string, string>(cValue, cCaption));
        }

        public void Render(HtmlTextWriter objWriter)
        {
            if (IsHidden)
            {
                // An empty Text falls back to the first option's value, so a hidden option list
                // with no posted value needs at least one option added before Render.
                Text = Text != "" ? Text : _Options[0].Key;
                RenderInput(objWriter, "", "hidden", "");
                return;
            }
            objWriter.Write("<select name=\"" + Name + "\" id=\"" + Name + "\">");
            foreach (KeyValuePair<string, string> objOption in _Options)
            {
                // Key is compared with Text exactly and case-sensitively; when nothing matches, no
                // option is marked and the browser shows the first one.
                objWriter.Write("<option value=\"" + HttpUtility.HtmlEncode(objOption.Key) + "\"" + (objOption.Key == Text ? " selected" : "") + ">"
                    + HttpUtility.HtmlEncode(objOption.Value) + "</option>");
            }
            objWriter.Write("</select>");
        }
    }

    /// <summary>
    /// The quick lookup: the columns of XWebOption, the text and a button that posts LOOKUP;
    /// shown in XWebOption's VIEW_STATUS_CODE.
    /// </summary>
    public class WebLookup : AComponent
    {
        private WebOption _XWebOption = new WebOption();

        public WebLookup()
        {
            // The search box posts under this fixed name, and Window.OnInit copies that posted
            // value back into Text.
            Name = "Txt_Quick_Lookup";
        }

        public WebOption XWebOption { get { return _XWebOption; } set { _XWebOption = value; } }

        public void Render(HtmlTextWriter objWriter, ZZCaptions objCaptions, string cUID_CODE, string cVIEW_STATUS_CODE)
        {
            // For example, an option list set to "VIEW" writes nothing at all while the screen is
            // in "EDIT".
            if (cVIEW_STATUS_CODE != _XWebOption.VIEW_STATUS_CODE)
            {
                return;
            }
            objWriter.Write("<div class=\"look\">");
            _XWebOption.Render(objWriter);
            objWriter.Write(" <input type=\"search\" name=\"" + Name + "\" id=\"" + Name + "\" value=\"" + HttpUtility.HtmlEncode(Text) + "\">"
                + " <button type=\"button\" onclick=\"XEvent('LOOKUP', 'VIEW')\">" + HttpUtility.HtmlEncode(objCaptions.Caption(cUID_CODE, "btn_LOOKUP")) + "</button></div>");
        }
    }
}
