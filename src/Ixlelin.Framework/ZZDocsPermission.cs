namespace Ixlelin.Framework
{
    using Ixlelin.Framework.Business;

    /// <summary>
    /// Document rights (ZZDOCSPERM): ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE.
    /// </summary>
    public class ZZDocsPermission : BLogic
    {
        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
        {
            return Trans.Query("SELECT 1 FROM ZZDOCSPERM WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2",
                cUID_CODE, cLOGON_ID, cRIGHT_CODE).Rows.Count > 0;
        }
    }
}
