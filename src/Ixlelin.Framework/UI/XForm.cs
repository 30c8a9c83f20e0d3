/*
 * XForm holds a screen's controls, its separate auth controls and its field dependency rows, and
 * writes them as the form part of the page. Render sorts the controls by Index. It writes the
 * hidden ones first, outside any table, then lays the rest out in a "form" table and the auth
 * controls in an "auth" table. Last, it writes an inline script holding two JSON values. XData
 * maps each query code named by a text box's Browser or by a dependency to that query's rows.
 * XDepends holds the dependency rows. Data runs all those queries on one StreamContext opened on
 * DbName.
 */
namespace Ixlelin.Framework.UI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Web.UI;

    using Dot.StreamObject;

    /// <summary>
    /// The screen's form: its controls in Index order, a row from each NEW_LINE, the captions of
    /// the AuthObjects, and for the page's script the rows of the queries that the browse buttons
    /// and the field dependencies name.
    /// </summary>
    public class XForm
    {
        private string _UID_CODE = "";
        private string _DbName = "";
        /// <summary>
        /// Controls are kept in the order they were added; Render sorts a copy, so Window.OnInit
        /// walks them in added order.
        /// </summary>
        private List<AComponent> _Objects = new List<AComponent>();
        /// <summary>
        /// Auth controls are not in Objects, so Window.OnInit does not copy posted values into
        /// them; they render in added order, unsorted.
        /// </summary>
        private List<AComponent> _AuthObjects = new List<AComponent>();
        private List<VContexts> _Depends = new List<VContexts>();

        public string UID_CODE { get { return _UID_CODE; } set { _UID_CODE = value; } }
        public string DbName { get { return _DbName; } set { _DbName = value; } }

        public List<AComponent> Objects
        {
            get { return _Objects; }
        }

        public void AddObject(AComponent objComponent)
        {
            _Objects.Add(objComponent);
        }

        public void AuthObject(AComponent objComponent)
        {
            _AuthObjects.Add(objComponent);
        }

        public void AddXDepend(List<VContexts> objDepends)
        {
            // This appends, so adding the same rows twice repeats them in XDepends.
            _Depends.AddRange(objDepends);
        }

        public void Render(HtmlTextWriter objWriter, string cVIEW_STATUS_CODE)
        {
            // OrderBy is a stable sort, so controls with equal Index keep their added order.
            List<AComponent> objObjects = _Objects.OrderBy(o => o.Index).ToList();
            // Hidden controls are written before and outside the tables, so they take no cell.
            foreach (AComponent objComponent in objObjects.Where(o => o.IsHidden))
            {
                objComponent.Render(objWriter, cVIEW_STATUS_CODE);
            }
            RenderTable(objWriter, "form", objObjects.Where(o => !o.IsHidden), cVIEW_STATUS_CODE);
            RenderTable(objWriter, "auth", _AuthObjects, cVIEW_STATUS_CODE);

            JavaScriptSerializer objSerializer = new JavaScriptSerializer();
            // Replacing "</" with "<\/" keeps a value holding "</script>" from ending the script
            // element early; the JSON still reads it back as "</".
            objWriter.Write("<div id=\"XBrowser\" hidden></div><script>var XData = " + objSerializer.Serialize(Data()).Replace("</", "<\\/")
                + "; var XDepends = " + objSerializer.Serialize(_Depends.Select(d => new
                {
                    UGET_CODE = d["UGET_CODE"], KEY_COLUMN = d["KEY_COLUMN"], SOURCE_COLUMN = d["SOURCE_COLUMN"], TARGET_FIELD = d["TARGET_FIELD"]
                })).Replace("</", "<\\/") + ";</script>");
        }

        private void RenderTable(HtmlTextWriter objWriter, string cClass, IEnumerable<AComponent> objObjects, string cVIEW_STATUS_CODE)
        {
            objWriter.Write("<table class=\"" + cClass + "\"><tr>");
            bool bFirst = true;
            foreach (AComponent objComponent in objObjects)
            {
                // NEW_LINE on the first control is ignored, so the table never opens with an empty
                // row. For example, NEW_LINE on controls 1 and 3 gives rows [1,2] and [3,…].
                if (objComponent.NEW_LINE && !bFirst)
                {
                    objWriter.Write("</tr><tr>");
                }
                bFirst = false;
                objWriter.Write("<th" + (objComponent.Compulsory ? " class=\"req\"" : "") + "><label for=\"" + objComponent.Name + "\">"
                    + HttpUtility.HtmlEncode(objComponent.Caption) + "</label></th><td colspan=\"" + Math.Max(1, objComponent.COLSPAN * 2 - 1) + "\">");
                objComponent.Render(objWriter, cVIEW_STATUS_CODE);
                objWriter.Write("</td>");
            }
            objWriter.Write("</tr></table>");
        }

        /// <summary>
        /// UGET_CODE: the rows of its query, each column by its name.
        /// </summary>
        private Dictionary<string, List<Dictionary<string, object>>> Data()
        {
            // Distinct makes a query code named by both a browse button and a dependency run only
            // once. The comparison is case-sensitive.
            IEnumerable<string> cUGET_CODEs = _Objects.OfType<WebTextBox>().Where(o => o.Browser != null).Select(o => o.Browser.UGET_CODE)
                .Concat(_Depends.Select(d => d["UGET_CODE"])).Distinct();

            StreamContext objTrans = new StreamContext(_DbName);
            Dictionary<string, List<Dictionary<string, object>>> objData = new Dictionary<string, List<Dictionary<string, object>>>();
            foreach (string cUGET_CODE in cUGET_CODEs)
            {
                ZZSQLStatement objStatement = new ZZSQLStatement();
                objStatement.Trans = objTrans;
                objStatement.UID_CODE = _UID_CODE;
                // Process loads the statement for the code and Make builds it; SQLStatement and
                // AttributeMappings are read only after both have run.
                objStatement.Process(cUGET_CODE);
                objStatement.oZZQLite.Make();

                List<Dictionary<string, object>> objRows = new List<Dictionary<string, object>>();
                foreach (DataRow objRow in objTrans.Query(objStatement.oZZQLite.SQLStatement).Rows)
                {
                    Dictionary<string, object> objValues = new Dictionary<string, object>();
                    // Columns are matched by position: result column i is stored under the Name of
                    // mapping i, so the query's column order must follow the mappings.
                    for (int i = 0; i < objStatement.oZZQLite.AttributeMappings.Count; i++)
                    {
                        // DBNull becomes null, so the JSON carries null rather than an object.
                        objValues[objStatement.oZZQLite.AttributeMappings[i].Name] = objRow[i] == DBNull.Value ? null : objRow[i];
                    }
                    objRows.Add(objValues);
                }
                objData[cUGET_CODE] = objRows;
            }
            return objData;
        }
    }
}
