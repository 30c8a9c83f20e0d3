/*
 * Renders the fields of a screen as HTML inputs written straight to an HtmlTextWriter. The base
 * class holds a field's layout, length and status data. IsEditable, driven by the comma list in
 * STATUS_CODE and the view status passed to Render, decides whether an input is writable.
 * Subclasses override Render to choose the input type, CSS class or element, and WebTextBox can
 * add a WebBrowser pick button after its input. Text is always HTML-encoded on output.
 */
namespace Ixlelin.Framework.UI
{
    using System;
    using System.Web;
    using System.Web.UI;

    using Dot.StreamObject;

    /// <summary>
    /// A control of a screen: where it stands in the form, when it may be edited and its text.
    /// </summary>
    public class AComponent
    {
        private string _Name = "";
        private string _Text = "";
        private string _Caption = "";
        private string _STATUS_CODE = "";
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private string _OnBlurEvents = "";
        private string _UGET_CODE = "";
        private int _Length = 0;
        private int _Height = 0;
        private int _Decimal_Point = 0;
        /// <summary>
        /// Column and row spans start at 1, so a component fills a single cell unless told
        /// otherwise.
        /// </summary>
        private int _COLSPAN = 1;
        private int _ROWSPAN = 1;
        private int _Index = 0;
        private bool _Compulsory = false;
        private bool _NEW_LINE = false;
        private bool _NEW_CELL = false;
        private bool _LINE_REVEAL = false;
        private string _DbName = "";
        private StreamContext _Trans = null;

        public string Name { get { return _Name; } set { _Name = value; } }
        /// <summary>
        /// A null Text is stored as "", so rendering and the "Y" test of WebCheckBox always see a
        /// string.
        /// </summary>
        public string Text { get { return _Text; } set { _Text = value ?? ""; } }
        public string Caption { get { return _Caption; } set { _Caption = value; } }
        /// <summary>
        /// The view statuses, comma separated, in which it may be edited; HIDDEN: never shown
        /// </summary>
        public string STATUS_CODE { get { return _STATUS_CODE; } set { _STATUS_CODE = value; } }
        public string VIEW_STATUS_CODE { get { return _VIEW_STATUS_CODE; } set { _VIEW_STATUS_CODE = value; } }
        public string VIEW_STAGEU_CODE { get { return _VIEW_STAGEU_CODE; } set { _VIEW_STAGEU_CODE = value; } }
        public string OnBlurEvents { get { return _OnBlurEvents; } set { _OnBlurEvents = value; } }
        public string UGET_CODE { get { return _UGET_CODE; } set { _UGET_CODE = value; } }
        public int Length { get { return _Length; } set { _Length = value; } }
        public int Height { get { return _Height; } set { _Height = value; } }
        public int Decimal_Point { get { return _Decimal_Point; } set { _Decimal_Point = value; } }
        public int COLSPAN { get { return _COLSPAN; } set { _COLSPAN = value; } }
        public int ROWSPAN { get { return _ROWSPAN; } set { _ROWSPAN = value; } }
        public int Index { get { return _Index; } set { _Index = value; } }
        public bool Compulsory { get { return _Compulsory; } set { _Compulsory = value; } }
        public bool NEW_LINE { get { return _NEW_LINE; } set { _NEW_LINE = value; } }
        public bool NEW_CELL { get { return _NEW_CELL; } set { _NEW_CELL = value; } }
        public bool LINE_REVEAL { get { return _LINE_REVEAL; } set { _LINE_REVEAL = value; } }
        public string DbName { get { return _DbName; } set { _DbName = value; } }
        public StreamContext Trans { get { return _Trans; } set { _Trans = value; } }

        public bool IsHidden
        {
            // Only the exact text HIDDEN counts. A list such as "HIDDEN,EDIT" is not hidden.
            get { return _STATUS_CODE == "HIDDEN"; }
        }

        public bool IsEditable(string cVIEW_STATUS_CODE)
        {
            // Matching is exact, with no trimming. With STATUS_CODE "EDIT, NEW", the view status
            // "NEW" fails against " NEW". An empty STATUS_CODE splits to one "" entry, so only an
            // empty view status may edit it.
            return Array.IndexOf(_STATUS_CODE.Split(','), cVIEW_STATUS_CODE) >= 0;
        }

        /// <summary>
        /// An input of the given type; readonly (it still posts) where the view status may not edit it.
        /// </summary>
        protected void RenderInput(HtmlTextWriter objWriter, string cVIEW_STATUS_CODE, string cType, string cClass)
        {
            // A hidden component keeps its name and value but turns into a hidden input, whatever
            // type the subclass asked for.
            objWriter.Write("<input type=\"" + (IsHidden ? "hidden" : cType) + "\" class=\"" + cClass + "\" name=\"" + _Name + "\" id=\"" + _Name
                + "\" value=\"" + HttpUtility.HtmlEncode(_Text) + "\"");
            if (_Length > 0)
            {
                // The visible width is one more than the length, capped at 40, while maxlength
                // stays the full length. Length 10 gives size 11 and maxlength 10, and Length 50
                // gives size 40 and maxlength 50.
                objWriter.Write(" size=\"" + Math.Min(_Length + 1, 40) + "\" maxlength=\"" + _Length + "\"");
            }
            if (!IsEditable(cVIEW_STATUS_CODE))
            {
                // Readonly is used rather than disabled, so the value is still posted back. The
                // onblur handler is left out in this case.
                objWriter.Write(" readonly");
            }
            else if (_OnBlurEvents != "")
            {
                objWriter.Write(" onblur=\"" + HttpUtility.HtmlEncode(_OnBlurEvents) + "\"");
            }
            objWriter.Write(">");
        }

        public virtual void Render(HtmlTextWriter objWriter, string cVIEW_STATUS_CODE)
        {
            RenderInput(objWriter, cVIEW_STATUS_CODE, "text", "fld");
        }
    }

    public class WebTextBox : AComponent
    {
        private WebBrowser _Browser = null;

        /// <summary>
        /// The button beside the field that lists the rows to pick its code from
        /// </summary>
        public WebBrowser Browser { get { return _Browser; } set { _Browser = value; } }

        public override void Render(HtmlTextWriter objWriter, string cVIEW_STATUS_CODE)
        {
            base.Render(objWriter, cVIEW_STATUS_CODE);
            // The pick button appears only when the field may be edited in this view status.
            if (_Browser != null && IsEditable(cVIEW_STATUS_CODE))
            {
                _Browser.RenderButton(objWriter, Name);
            }
        }
    }

    public class WebDigitBox : AComponent
    {
        public override void Render(HtmlTextWriter objWriter, string cVIEW_STATUS_CODE)
        {
            RenderInput(objWriter, cVIEW_STATUS_CODE, "text", "fld num");
        }
    }

    /// <summary>
    /// A float box renders exactly like a digit box, with the same input and the "fld num" class.
    /// </summary>
    public class WebFloatBox : WebDigitBox
    {
    }

    public class WebDateBox : AComponent
    {
        public override void Render(HtmlTextWriter objWriter, string cVIEW_STATUS_CODE)
        {
            RenderInput(objWriter, cVIEW_STATUS_CODE, "date", "fld");
        }
    }

    public class WebMemoBox : AComponent
    {
        public override void Render(HtmlTextWriter objWriter, string cVIEW_STATUS_CODE)
        {
            // The textarea is always at least 2 rows high, so Height 0 gives 2 rows and Height 5
            // gives 5.
            objWriter.Write("<textarea class=\"fld\" name=\"" + Name + "\" id=\"" + Name + "\" cols=\"60\" rows=\"" + Math.Max(Height, 2)
                + "\"" + (Length > 0 ? " maxlength=\"" + Length + "\"" : "") + (IsEditable(cVIEW_STATUS_CODE) ? "" : " readonly") + ">"
                + HttpUtility.HtmlEncode(Text) + "</textarea>");
        }
    }

    /// <summary>
    /// Posts Y when ticked.
    /// </summary>
    public class WebCheckBox : AComponent
    {
        public override void Render(HtmlTextWriter objWriter, string cVIEW_STATUS_CODE)
        {
            // The box is ticked only when Text is exactly "Y". HTML readonly does not stop a
            // checkbox from toggling, so a non-editable one cancels its clicks instead.
            objWriter.Write("<input type=\"checkbox\" class=\"fld\" name=\"" + Name + "\" id=\"" + Name + "\" value=\"Y\"" + (Text == "Y" ? " checked" : "")
                + (IsEditable(cVIEW_STATUS_CODE) ? "" : " onclick=\"return false\"") + ">");
        }
    }

    /// <summary>
    /// Text shown, not posted.
    /// </summary>
    public class WebCaption : AComponent
    {
        public override void Render(HtmlTextWriter objWriter, string cVIEW_STATUS_CODE)
        {
            // A span is not a form field, so nothing is posted for it.
            objWriter.Write("<span class=\"cap\" id=\"" + Name + "\">" + HttpUtility.HtmlEncode(Text) + "</span>");
        }
    }

    public class WebHideBox : AComponent
    {
        public WebHideBox()
        {
            // With HIDDEN, IsHidden holds and RenderInput writes a hidden input. It is also
            // readonly for any view status other than HIDDEN.
            STATUS_CODE = "HIDDEN";
        }
    }
}
