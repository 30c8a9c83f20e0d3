/*
 * ZZBTNS loads the button rows that match its codes, class and data status, and wraps them in a
 * WebBTNS only when at least one row matches. dbToolbar runs that same query but always leaves a
 * WebBTNS, empty when nothing matched. WebBTNS writes a toolbar and keeps only the buttons whose
 * VIEW_STATUS list contains the current view status.
 */
namespace Ixlelin.Framework.UI
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;

    using Ixlelin.Framework.Business;

    /// <summary>
    /// Buttons (ZZBTNS) of the ';'-separated sets BTNS_CODE, of class BTN_CLASS_CODE ('' = any), that
    /// apply to DATA_STATUS_CODE; BTNS is null when there are none.
    /// </summary>
    public class ZZBTNS : BLogic
    {
        private string _BTNS_CODE = "";
        private string _BTN_CLASS_CODE = "";
        private string _DATA_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private WebBTNS _BTNS = null;

        public string BTNS_CODE { get { return _BTNS_CODE; } set { _BTNS_CODE = value; } }
        public string BTN_CLASS_CODE { get { return _BTN_CLASS_CODE; } set { _BTN_CLASS_CODE = value; } }
        public string DATA_STATUS_CODE { get { return _DATA_STATUS_CODE; } set { _DATA_STATUS_CODE = value; } }
        public string VIEW_STAGEU_CODE { get { return _VIEW_STAGEU_CODE; } set { _VIEW_STAGEU_CODE = value; } }
        public WebBTNS BTNS { get { return _BTNS; } }

        public void Process()
        {
            // BTNS_CODE is split on ';', so "STD;EXTRA" matches either set. An empty class matches
            // every class, and a row whose DATA_STATUS is '' applies to every data status. ORDINAL
            // sets the button order.
            List<VContexts> objButtons = Rows("SELECT * FROM ZZBTNS WHERE BTNS_CODE = ANY(@p0) AND (@p1 = '' OR BTN_CLASS_CODE = @p1)"
                + " AND (DATA_STATUS = '' OR DATA_STATUS = @p2) ORDER BY ORDINAL", _BTNS_CODE.Split(';'), _BTN_CLASS_CODE, _DATA_STATUS_CODE);
            // This is reset first, so a run with no matches clears buttons left from an earlier
            // run.
            _BTNS = null;
            if (objButtons.Count > 0)
            {
                _BTNS = new WebBTNS();
                _BTNS.Buttons.AddRange(objButtons);
            }
        }
    }

    /// <summary>
    /// The toolbar: the buttons of BTNS_CODE, never null.
    /// </summary>
    public class dbToolbar : ZZBTNS
    {
        private WebBTNS _XWebBTNS = new WebBTNS();

        public WebBTNS XWebBTNS
        {
            get { return _XWebBTNS; }
        }

        /// <summary>
        /// This method hides the base Process rather than overriding it, so a call made through a
        /// ZZBTNS reference runs only the base and leaves XWebBTNS unchanged.
        /// </summary>
        public new void Process()
        {
            base.Process();
            _XWebBTNS = BTNS ?? new WebBTNS();
        }
    }

    /// <summary>
    /// Buttons, each shown in the view statuses of its VIEW_STATUS; a click posts EVENT_ARGS into EVENT_STATUS.
    /// </summary>
    public class WebBTNS
    {
        private List<VContexts> _Buttons = new List<VContexts>();

        public List<VContexts> Buttons
        {
            get { return _Buttons; }
        }

        public void Render(HtmlTextWriter objWriter, ZZCaptions objCaptions, string cUID_CODE, string cVIEW_STATUS_CODE)
        {
            objWriter.Write("<div class=\"bar\">");
            foreach (VContexts objButton in _Buttons)
            {
                // VIEW_STATUS is a comma list whose items are compared exactly and untrimmed;
                // "VIEW,EDIT" shows the button in VIEW and in EDIT.
                if (Array.IndexOf(objButton["VIEW_STATUS"].Split(','), cVIEW_STATUS_CODE) >= 0)
                {
                    objWriter.Write("<button type=\"button\" name=\"" + objButton["BTN_CODE"] + "\" onclick=\"XEvent('" + HttpUtility.HtmlEncode(objButton["EVENT_ARGS"]) + "', '"
                        + HttpUtility.HtmlEncode(objButton["EVENT_STATUS"]) + "')\">" + HttpUtility.HtmlEncode(objCaptions.Caption(cUID_CODE, objButton["LABEL_ID"])) + "</button> ");
                }
            }
            objWriter.Write("</div>");
        }
    }
}
