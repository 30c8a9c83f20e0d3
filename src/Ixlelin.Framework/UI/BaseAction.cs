/*
 * Base of the screen handlers. ProcessRequest runs OnInit, then Process, then writes Render's HTML
 * to the response, so each step sees the state the one before left. Process reads ZZEventArgs, so
 * the value present once OnInit returns chooses which On handler runs. Subclasses supply the init,
 * render and event handlers.
 */
namespace Ixlelin.Framework.UI
{
    using System;
    using System.Web;
    using System.Web.UI;

    using Dot.StreamObject;
    using Ixlelin.Framework.Util;

    /// <summary>
    /// A screen as ASP.NET calls it: OnInit, Process (the event posted in ZZEventArgs), Render.
    /// </summary>
    public abstract class BaseAction : IHttpHandler
    {
        private StreamContext _Trans = null;
        private string _DbName = "";
        private string _ZZEventArgs = "";
        private string _ZZVIEW_STATUS_CODE = "";

        public StreamContext Trans { get { return _Trans; } set { _Trans = value; } }
        public string DbName { get { return _DbName; } set { _DbName = value; } }
        public string ZZEventArgs { get { return _ZZEventArgs; } set { _ZZEventArgs = value; } }
        public string ZZVIEW_STATUS_CODE { get { return _ZZVIEW_STATUS_CODE; } set { _ZZVIEW_STATUS_CODE = value; } }

        public bool IsReusable
        {
            // False makes ASP.NET create a handler for each request instead of reusing one, so
            // instance fields such as ZZEventArgs hold a single request's state.
            get { return false; }
        }

        public void ProcessRequest(HttpContext objHttpContext)
        {
            OnInit(objHttpContext);
            Process();
            // The content type is set before the writer wraps Response.Output and before Render
            // writes any HTML.
            objHttpContext.Response.ContentType = "text/html";
            HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
            Render(objTextWriter);
            objTextWriter.Flush();
        }

        public abstract void OnInit(HttpContext objHttpContext);

        public abstract void Render(HtmlTextWriter objTextWriter);

        public abstract void OnRetrieve(String cDefined_Code);

        public abstract void OnDefault();

        public abstract void OnAddNew();

        public abstract void OnUpdate();

        public abstract void OnDelete();

        public abstract void OnUserDef(String cAction_Code, String cDefined_Code);

        /// <summary>
        /// Dispatches ZZEventArgs; none: the first open retrieves, a post does nothing.
        /// </summary>
        public virtual void Process()
        {
            switch (_ZZEventArgs)
            {
                // Navigation, cancel, lookup, pickup and tab events all read a record; OnRetrieve
                // gets the event name, e.g. NEXT, to tell them apart.
                case "FIRST":
                case "LAST":
                case "NEXT":
                case "PREV":
                case "CANCEL":
                case "LOOKUP":
                case "PICKUP":
                case "ACTIVETAB":
                    OnRetrieve(_ZZEventArgs);
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                // With no event, an empty IsPostBack value from ZZGeneral.XRequest counts as a
                // first open and retrieves with an empty code; any other value leaves the screen
                // as it is.
                case "":
                    if (ZZGeneral.XRequest("IsPostBack") == "")
                    {
                        OnRetrieve("");
                    }
                    break;
                // Any other event name is specific to the screen and goes to OnUserDef, with the
                // posted ZZEventOpts value as its second argument.
                default:
                    OnUserDef(_ZZEventArgs, ZZGeneral.XRequest("ZZEventOpts"));
                    break;
            }
        }
    }
}
