namespace Ixlelin.Framework
{
    using System.Data;

    using Ixlelin.Framework.Business;

    /// <summary>
    /// Settings (ZZSETTING): the user's own, else the one for all users (LOGON_ID ''), else the default.
    /// </summary>
    public class ZZSetting : BLogic
    {
        public bool getBoolean(string cSETTING_CODE, string cDefault)
        {
            VContexts objSetting = new VContexts();
            objSetting["SETTING_VALUE"] = cDefault;
            foreach (DataRow objRow in Trans.Query("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC LIMIT 1",
                cSETTING_CODE, ZZLOGON_ID).Rows)
            {
                objSetting = new VContexts(objRow);
            }
            return objSetting.getBoolean("SETTING_VALUE");
        }
    }
}
