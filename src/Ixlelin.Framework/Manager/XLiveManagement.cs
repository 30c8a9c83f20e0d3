namespace Ixlelin.Framework.Manager
{
    using System.Data;

    using Dot.StreamObject;

    /// <summary>
    /// The live blocks (ZZLIVE) that the ERP's sign-in hands out: the signed-in user behind one.
    /// </summary>
    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();

        private string _DbName = "";

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public string DbName { get { return _DbName; } set { _DbName = value; } }

        /// <summary>
        /// LOGON_ID and LOGON_LANG of the live block; none for an unknown one.
        /// </summary>
        public VContexts this[string cZZLiveBlock]
        {
            get
            {
                DataTable objTable = new StreamContext(_DbName).Query("SELECT * FROM ZZLIVE WHERE LIVE_BLOCK = @p0", cZZLiveBlock ?? "");
                return objTable.Rows.Count > 0 ? new VContexts(objTable.Rows[0]) : new VContexts();
            }
        }
    }
}
