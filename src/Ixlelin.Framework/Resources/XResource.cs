/*
 * Holds the page's stylesheet and client script as string constants. The script drives the form
 * XForm: XEvent writes the event, status and options into its hidden fields and submits it,
 * clearing the non-checkbox fields first for DEFAULT, and XTab and XPage post ACTIVETAB after
 * changing the form's action or a list's page field. XBrowse fills the XBrowser box with XData's
 * rows for a query code and copies the picked row's column into a field, then runs that field's
 * onblur. RefreshData uses XDepends to copy values from the XData row matching a field into target
 * fields, or blanks them when no row matches.
 */
namespace Ixlelin.Framework.Resources
{
    /// <summary>
    /// The page's style and client script.
    /// </summary>
    public static class XResource
    {
        /// <summary>
        /// table.wxf and tr.cur style the record list WebCellsPanel writes, with the pointed row
        /// highlighted; #XBrowser is the fixed pick box XBrowse fills.
        /// </summary>
        public const string STYLE = @"
body { font: 14px sans-serif; margin: 12px; }
th { text-align: left; font-weight: normal; color: #444; padding: 3px 6px; }
th.req::after { content: ' *'; color: #c00; }
td { padding: 3px 6px; }
.num { text-align: right; }
[readonly] { background: #f2f2f2; border: 1px solid #ccc; }
.msg { color: #a00; margin: 6px 0; }
.bar, .tabs, .look { margin: 6px 0; }
.tab.on { font-weight: bold; }
table.wxf { border-collapse: collapse; margin-top: 10px; }
table.wxf td, table.wxf th { border: 1px solid #ccc; cursor: pointer; }
table.wxf tr.cur { background: #ffd; }
#XBrowser { position: fixed; top: 60px; left: 30%; background: #fff; border: 1px solid #888; padding: 8px; cursor: pointer; }
";

        /// <summary>
        /// XData and XDepends have to exist on the page before XBrowse or RefreshData run, since
        /// both read them directly.
        /// </summary>
        public const string SCRIPT = @"
function XEvent(a, s, o) {
    var f = document.getElementById('XForm');
    if (a == 'DEFAULT') f.querySelectorAll('.fld:not([type=checkbox])').forEach(function (e) { e.value = ''; });
    f.ZZEventArgs.value = a; f.ZZEventStatus.value = s; f.ZZEventOpts.value = o || '';
    f.submit();
}
function XTab(u) { document.getElementById('XForm').action = u; XEvent('ACTIVETAB', 'VIEW'); }
function XPage(g, n) { document.getElementById(g + '_PAGE').value = n; XEvent('ACTIVETAB', 'VIEW'); }
function XBrowse(u, c, f) {
    var d = document.getElementById('XBrowser'), t = document.createElement('table'), b = document.createElement('button');
    (XData[u] || []).forEach(function (x) {
        var r = t.insertRow();
        for (var k in x) r.insertCell().textContent = x[k];
        r.onclick = function () { var e = document.getElementById(f); e.value = x[c]; d.hidden = true; if (e.onblur) e.onblur(); };
    });
    b.type = 'button'; b.textContent = 'x'; b.onclick = function () { d.hidden = true; };
    d.replaceChildren(b, t); d.hidden = false;
}
function RefreshData(u, m, f) {
    var v = document.getElementById(f).value.trim();
    XDepends.forEach(function (d) {
        if (d.UGET_CODE != u) return;
        var r = (XData[u] || []).filter(function (x) { return String(x[d.KEY_COLUMN]) == v; })[0];
        document.getElementById(d.TARGET_FIELD).value = r ? r[d.SOURCE_COLUMN] : '';
    });
}
";
    }
}
