/*
 * Calls run in a fixed order. OnInit restores the view status posted for UID_CODE and looks up the
 * signed-in logon id; Process checks the ACCESS right, reads the rows and cuts out one page;
 * Render writes the table and the page links. Process fills the column and row lists that Render
 * only reads, so Render writes nothing unless Process got past its checks. Where clauses must be
 * added before Process, which is the only step that passes them to the query. Each row's last cell
 * is its PK_DATA, built from the key columns of that row.
 */
namespace Ixlelin.Framework.UI
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.UI;

    using Ixlelin.Framework.Manager;
    using Ixlelin.Framework.Util;

    /// <summary>
    /// The screen's record list: the rows of query USQL_CODE, PageSize a page, filtered by the
    /// lookups added, the row whose PK_DATA is Pointer_Value marked; a click on a row posts PICKUP
    /// with its PK_DATA. VIEW_STATUS["PAGE"] is the page shown, kept in WebPanels from post to post.
    /// </summary>
    public class WebCellsPanel : AComponent
    {
        private string _UID_CODE = "";
        private string _USQL_CODE = "";
        private string _ZZMUKI_EDITION = "";
        private string _ZZEventArgs = "";
        private string _Pointer_Value = "";
        private string _ZZLOGON_ID = "";
        private bool _IsRender = true;
        private bool _WxfLook_Up = false;
        private int _PageSize = 15;
        private int _PageCount = 0;
        private VContexts _VIEW_STATUS = new VContexts();
        private List<string[]> _XWhereClauses = new List<string[]>();
        private List<string> _Columns = new List<string>();
        private List<string[]> _Rows = new List<string[]>();

        public string UID_CODE { get { return _UID_CODE; } set { _UID_CODE = value; } }
        public string USQL_CODE { get { return _USQL_CODE; } set { _USQL_CODE = value; } }
        public string ZZMUKI_EDITION { get { return _ZZMUKI_EDITION; } set { _ZZMUKI_EDITION = value; } }
        public string ZZEventArgs { get { return _ZZEventArgs; } set { _ZZEventArgs = value; } }
        public string Pointer_Value { get { return _Pointer_Value; } set { _Pointer_Value = value; } }
        public bool IsRender { get { return _IsRender; } set { _IsRender = value; } }
        public bool WxfLook_Up { get { return _WxfLook_Up; } set { _WxfLook_Up = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
        public VContexts VIEW_STATUS { get { return _VIEW_STATUS; } set { _VIEW_STATUS = value; } }

        /// <summary>
        /// The page kept in the screen's panel, or the one a page link posts; the signed-in user.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            // The page kept from the previous post, parsed from the view_status value that
            // WebPanels holds for this screen.
            _VIEW_STATUS = VContexts.Parse(WebPanels.Posted(objHttpContext, _UID_CODE, "view_status"));
            // A page link (XPage) fills the hidden NAME_PAGE field, and a non-empty value there
            // takes over from the kept page.
            string cPage = objHttpContext.Request[Name + "_PAGE"] ?? "";
            if (cPage != "")
            {
                _VIEW_STATUS["PAGE"] = cPage;
            }
            // LOGON_ID is read from the ZZLIVE row of the posted live block and is used below for
            // the ACCESS check.
            _ZZLOGON_ID = XLiveManagement.getInstance()[objHttpContext.Request["ZZLiveBlock"]].getValue("LOGON_ID");
        }

        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            // Clauses are only stored here; Process hands them to the query.
            _XWhereClauses.Add(new string[] { cMode, cColumns, cValue });
        }

        /// <summary>
        /// Reads the page shown, for a user with the ACCESS right to the screen.
        /// </summary>
        public void Process()
        {
            ZZDocsPermission objDocsPermission = new ZZDocsPermission();
            objDocsPermission.Trans = Trans;
            // When IsRender is false or the user lacks the ACCESS right, the column list stays
            // empty and Render writes nothing.
            if (!_IsRender || !objDocsPermission.AccessRight(_UID_CODE, _ZZLOGON_ID, "ACCESS"))
            {
                return;
            }

            ZZSQLStatement objStatement = new ZZSQLStatement();
            objStatement.Trans = Trans;
            objStatement.UID_CODE = _UID_CODE;
            // Statement USQL_CODE is loaded into a ZZQLite query, which takes the where clauses
            // before Make builds its SQLStatement.
            objStatement.Process(_USQL_CODE);
            ZZQLite objQuery = objStatement.oZZQLite;
            foreach (string[] cClause in _XWhereClauses)
            {
                objQuery.AddXWhereClause(cClause[0], cClause[1], cClause[2]);
            }
            objQuery.Make();
            DataTable objTable = Trans.Query(objQuery.SQLStatement);

            // Ceiling division: 31 rows at 15 a page give (31 + 14) / 15 = 3 pages, and 0 rows
            // give 0 pages.
            _PageCount = (objTable.Rows.Count + _PageSize - 1) / _PageSize;
            // Clamps the requested page into 1..PageCount: page 5 of 3 becomes 3 and page 0
            // becomes 1; with no rows PageCount is 0 and the Max still gives 1.
            int nPage = Math.Max(1, Math.Min(_VIEW_STATUS.getInteger("PAGE"), _PageCount));
            // The clamped page is written back, so Render marks the page actually shown.
            _VIEW_STATUS["PAGE"] = nPage.ToString();

            ZZCOLUMN objColumn = new ZZCOLUMN();
            objColumn.Trans = Trans;
            List<bool> objKeys = new List<bool>();
            // Column i of the list lines up with result column i and mapping i, which the cell
            // loop below relies on.
            foreach (Dot.StreamObject.AttributeMapping objAttributeMapping in objQuery.AttributeMappings)
            {
                _Columns.Add(objAttributeMapping.Name);
                // getDefault loads the column definition; its PK_COLUMN_BIT marks the key columns
                // that make up PK_DATA.
                objColumn.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                objKeys.Add(objColumn.PK_COLUMN_BIT);
            }

            // Page 2 with PageSize 15 and 31 rows covers rows 15 to 29, and page 3 covers only row
            // 30.
            for (int nRow = (nPage - 1) * _PageSize; nRow < Math.Min(nPage * _PageSize, objTable.Rows.Count); nRow++)
            {
                // One slot more than the columns, to hold the row's PK_DATA.
                string[] cCells = new string[_Columns.Count + 1];
                List<string> cKeys = new List<string>();
                for (int i = 0; i < _Columns.Count; i++)
                {
                    cCells[i] = Convert.ToString(objTable.Rows[nRow][i], System.Globalization.CultureInfo.InvariantCulture);
                    if (objKeys[i])
                    {
                        // Each key column becomes Base64 of COLUMN=value, e.g. of "DO_NO=D1", the
                        // form Spliter splits and decodes with DecodeBase64 set.
                        cKeys.Add(ZZGeneral.Base64Encoder(objQuery.AttributeMappings[i].ColumnName + "=" + cCells[i]));
                    }
                }
                // Keys are joined by | in column order; a query with no key column gives an empty
                // PK_DATA.
                cCells[_Columns.Count] = String.Join("|", cKeys);
                _Rows.Add(cCells);
            }
        }

        /// <summary>
        /// Shown where the view status is in STATUS_CODE.
        /// </summary>
        public void Render(HtmlTextWriter objWriter, ZZCaptions objCaptions)
        {
            // IsEditable over VIEW_STATUS_CODE decides whether the list shows in this view; an
            // empty column list means Process stopped at its checks.
            if (!IsEditable(VIEW_STATUS_CODE) || _Columns.Count == 0)
            {
                return;
            }
            // The hidden NAME_PAGE field starts empty, so any post that is not a page link keeps
            // the page from the view status.
            objWriter.Write("<input type=\"hidden\" name=\"" + Name + "_PAGE\" id=\"" + Name + "_PAGE\"><table class=\"wxf\" id=\"" + Name + "\"><tr>");
            foreach (string cColumn in _Columns)
            {
                objWriter.Write("<th>" + HttpUtility.HtmlEncode(objCaptions.Caption(_UID_CODE, "lbl_" + cColumn)) + "</th>");
            }
            objWriter.Write("</tr>");
            foreach (string[] cCells in _Rows)
            {
                // The last cell is PK_DATA; it marks the row matching Pointer_Value and is what a
                // click posts.
                string cPK_DATA = cCells[_Columns.Count];
                // A click calls XEvent('PICKUP', 'VIEW', PK_DATA), which posts the key as
                // ZZEventOpts, and BaseAction.Process then calls OnRetrieve("PICKUP").
                objWriter.Write("<tr" + (cPK_DATA == _Pointer_Value ? " class=\"cur\"" : "") + " onclick=\"XEvent('PICKUP', 'VIEW', '" + cPK_DATA + "')\">");
                for (int i = 0; i < _Columns.Count; i++)
                {
                    objWriter.Write("<td>" + HttpUtility.HtmlEncode(cCells[i]) + "</td>");
                }
                objWriter.Write("</tr>");
            }
            objWriter.Write("</table><div class=\"pages\">");
            // One link per page with the current page in bold instead; with no rows PageCount is 0
            // and no links are written.
            for (int nPage = 1; nPage <= _PageCount; nPage++)
            {
                objWriter.Write(nPage == _VIEW_STATUS.getInteger("PAGE") ? " <b>" + nPage + "</b>"
                    : " <button type=\"button\" onclick=\"XPage('" + Name + "', " + nPage + ")\">" + nPage + "</button>");
            }
            objWriter.Write("</div>");
        }
    }
}
