namespace Ixlelin.Framework
{
    using System;
    using System.Data;

    using Dot.StreamObject;
    using Ixlelin.Framework.Business;

    /// <summary>
    /// Data rights (ZZDATAPERM): the user's security codes and right on a table.
    /// </summary>
    public class ZZDataPermission : BLogic
    {
        private string _TABLE_NAME = "";
        private VContexts _ACCESS_AUTH = new VContexts();

        public String TABLE_NAME
        {
            get { return _TABLE_NAME; }
            set { _TABLE_NAME = value; }
        }

        /// <summary>
        /// SECURITY_CODE1..6 and SECURITY_RIGHT of the user on TABLE_NAME, as DataAccessRight read them
        /// </summary>
        public VContexts ACCESS_AUTH
        {
            get { return _ACCESS_AUTH; }
        }

        public void DataAccessRight()
        {
            _ACCESS_AUTH = Rights(_TABLE_NAME);
        }

        /// <summary>
        /// Restricts the condition's table to the rows of the user's security codes; none, no restriction.
        /// </summary>
        public void AccessCondition(Condition objCondition)
        {
            VContexts objRights = Rights(objCondition.TableName);
            for (int i = 1; i <= 6; i++)
            {
                if (objRights.getValue("SECURITY_CODE" + i) != "")
                {
                    objCondition.Equals("ZSECURITY_CODE" + i, objRights.getValue("SECURITY_CODE" + i));
                }
            }
        }

        public void UpdateCondition(Condition objCondition)
        {
            AccessCondition(objCondition);
        }

        public void DeleteCondition(Condition objCondition)
        {
            AccessCondition(objCondition);
        }

        private VContexts Rights(string cTABLE_NAME)
        {
            DataTable objTable = Trans.Query("SELECT * FROM ZZDATAPERM WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, cTABLE_NAME);
            return objTable.Rows.Count > 0 ? new VContexts(objTable.Rows[0]) : new VContexts();
        }
    }
}
