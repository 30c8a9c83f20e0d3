/*
 * Window gathers the parts of one screen page, which are its tab panels, an optional lookup, form
 * and cell panel, a toolbar, status fields and messages. They are filled through the Add methods,
 * then OnInit copies the posted request into them, then Render writes the whole page. OnInit lets
 * the panels read their own prefixed keys and gives every form control and both lookup inputs the
 * value posted under its Name. Render loads the captions once from DbName and passes that one
 * table to each part, writing them inside a single form that posts back to the screen's own page.
 */
namespace Ixlelin.Framework.UI
{
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;

    using Dot.StreamObject;
    using Ixlelin.Framework.Exceptions;
    using Ixlelin.Framework.Resources;

    /// <summary>
    /// The page of a screen: OnInit puts the posted values into its parts, Render writes them all.
    /// </summary>
    public class Window
    {
        /// <summary>
        /// Panels and toolbar start as empty instances, so OnInit and Render call them without a
        /// null check. Lookup, form and cell panel start null and are skipped until they are added.
        /// </summary>
        private WebPanels _Panels = new WebPanels();
        private WebLookup _LookUp = null;
        private XForm _WebForm = null;
        private WebCellsPanel _WxfPanel = null;
        private WebBTNS _ToolBar = new WebBTNS();
        private StreamContext _Trans = null;
        private XStatus _WindowsStatus = new XStatus();
        private List<LogisticException> _Exceptions = new List<LogisticException>();
        private string _ZZLiveBlock = "";
        private string _LOGON_LANG = "";
        private string _DbName = "";
        private string _VIEW_STATUS_CODE = "";
        private string _VIEW_STAGEU_CODE = "";
        private string _UID_CODE = "";
        private string _Template = "";

        public StreamContext Trans { get { return _Trans; } set { _Trans = value; } }
        public XStatus WindowsStatus { get { return _WindowsStatus; } set { _WindowsStatus = value; } }
        public List<LogisticException> Exceptions { get { return _Exceptions; } set { _Exceptions = value; } }
        public string ZZLiveBlock { get { return _ZZLiveBlock; } set { _ZZLiveBlock = value; } }
        public string LOGON_LANG { get { return _LOGON_LANG; } set { _LOGON_LANG = value; } }
        public string DbName { get { return _DbName; } set { _DbName = value; } }
        public string VIEW_STATUS_CODE { get { return _VIEW_STATUS_CODE; } set { _VIEW_STATUS_CODE = value; } }
        public string VIEW_STAGEU_CODE { get { return _VIEW_STAGEU_CODE; } set { _VIEW_STAGEU_CODE = value; } }
        public string UID_CODE { get { return _UID_CODE; } set { _UID_CODE = value; } }
        public string Template { get { return _Template; } set { _Template = value; } }

        public void AddPanels(WebPanels objPanels)
        {
            // This replaces the panels rather than merging them, so tabs and state from any
            // earlier call are dropped.
            _Panels = objPanels;
        }

        public void AddLookUp(WebLookup objLookUp)
        {
            _LookUp = objLookUp;
        }

        public void AddWebForm(XForm objWebForm)
        {
            _WebForm = objWebForm;
        }

        public void AddWxfPanel(WebCellsPanel objWxfPanel)
        {
            _WxfPanel = objWxfPanel;
        }

        public void AddToolBar(WebBTNS objToolBar)
        {
            _ToolBar = objToolBar;
        }

        public void OnInit(HttpContext objHttpContext)
        {
            // The panels read their own ZZPanels$-prefixed keys; the components below are read by
            // their plain Name.
            _Panels.OnInit(objHttpContext);
            List<AComponent> objComponents = new List<AComponent>();
            if (_WebForm != null)
            {
                objComponents.AddRange(_WebForm.Objects);
            }
            if (_LookUp != null)
            {
                objComponents.Add(_LookUp);
                // The option list is a separate component with its own Name, so the selected
                // column is copied apart from the search text.
                objComponents.Add(_LookUp.XWebOption);
            }
            foreach (AComponent objComponent in objComponents)
            {
                // When the name is not posted, as on a first open, ?? keeps the Text set before
                // OnInit. A posted empty string still overwrites it.
                objComponent.Text = objHttpContext.Request[objComponent.Name] ?? objComponent.Text;
            }
        }

        public void Render(HtmlTextWriter objWriter)
        {
            // One caption table is built per Render and shared by every part, so DbName must be
            // set before Render is called.
            ZZCaptions objCaptions = new ZZCaptions();
            objCaptions.DbName = _DbName;
            objCaptions.LoadCaption();

            objWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + _UID_CODE))
                + "</title><style>" + XResource.STYLE + "</style><script>" + XResource.SCRIPT + "</script></head><body>");
            // The form posts back to the page named after UID_CODE; for example, "ORD01" posts to
            // ORD01.aspx.
            objWriter.Write("<form method=\"post\" id=\"XForm\" action=\"" + _UID_CODE + ".aspx\">");
            // Parts are written in page order. Status fields and panel state come first inside the
            // form, so they post with every event.
            _WindowsStatus.Render(objWriter);
            _Panels.Render(objWriter, objCaptions, _UID_CODE);
            _ToolBar.Render(objWriter, objCaptions, _UID_CODE, _VIEW_STATUS_CODE);
            if (_LookUp != null)
            {
                _LookUp.Render(objWriter, objCaptions, _UID_CODE, _VIEW_STATUS_CODE);
            }
            foreach (LogisticException objException in _Exceptions)
            {
                // Each exception becomes one message line, with its text taken from ZZMessage
                // using the shared captions.
                objWriter.Write("<div class=\"msg\">" + HttpUtility.HtmlEncode(ZZMessage.Text(objException, objCaptions, _UID_CODE)) + "</div>");
            }
            if (_WebForm != null)
            {
                _WebForm.Render(objWriter, _VIEW_STATUS_CODE);
            }
            if (_WxfPanel != null)
            {
                _WxfPanel.Render(objWriter, objCaptions);
            }
            objWriter.Write("</form></body></html>");
        }
    }
}
