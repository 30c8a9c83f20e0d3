/*
 * Validates, sets defaults for, searches, pages through, creates, updates and deletes header
 * records of type DORHDTMEntity keyed by DO_NO, and removes their DORDTLMEntity rows on delete.
 * Initialize must run first, because it hands the shared transaction, live block and logon id to
 * the helper objects that every other method uses. AddNew and Update set ATVT_CODE and then call
 * Verify, which checks the required codes against master tables and collects problems in the
 * entity's Exceptions list, except for a missing or posted document, which it throws. Lookups
 * share the objRetrieveEntity, objCondition and objEntityContainer fields and the TABLE_NAME held
 * by _DataPermission, and each lookup overwrites them. Search returns a generic row set in Wxf,
 * while Retrieves fills the entity from the first matching record.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;

using Dot.StreamObject;

using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Every public action takes a UID02804AE, writes results and Exceptions onto that same object
    /// and returns it, so callers read both data and errors from the returned entity.
    /// </summary>
    public class UID02804AM : BLogic
    {
        /// <summary>
        /// Tag passed to ZZTrace.Debug so that trace lines from this class can be told apart from
        /// others.
        /// </summary>
        private const string ZFILE_NAME = "UID02804AM";
        private const string IXLELIN_EDITION = "MIN"; // MIN / CST / STD

        /// <summary>
        /// Scratch criteria reused by every master and header lookup; each lookup assigns a new
        /// one, so its value only means something right after that assignment.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// Result list of the latest RetrieveEntitys call; the code reads only index 0, and only
        /// after checking Count.
        /// </summary>
        private List<EntityObject> objEntityContainer;
        /// <summary>
        /// Condition of whichever criteria was built last; in Retrieves the paging condition is
        /// finished and passed to AccessCondition before the partner lookup replaces this field.
        /// </summary>
        private Condition objCondition;

        #region public initialization
        /// <summary>
        /// Supplies the starting field values used by Default; it gets its screen code in the
        /// constructor and its transaction context in Initialize.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();

        /// <summary>
        /// Adds access filters to conditions; TABLE_NAME on this object decides which table's rules
        /// apply, so each lookup sets it just before calling AccessCondition.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Answers the per-action rights checks (ACCESS, ADDNEW, UPDATE, DELETE) at the top of the
        /// public actions.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Reads user settings; Retrieves takes the ZZOrderByAsc sort direction from it.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();

        /// <summary>
        /// Turns stored ZADD_DATE and ZCHG_DATE values into the display strings copied onto the
        /// entity.
        /// </summary>
        private XConvert _Convert = new XConvert();
        #endregion

        #region Constructor
        public UID02804AM()
        {
            // Gives objDefault the screen code "UID02804A", the same code used by the rights
            // checks and by the Search statement.
            this.objDefault.UID_CODE = "UID02804A";
        }
        #endregion

        #region Method - Initialize
        /// <summary>
        /// Copies the base-class context (ZZLiveBlock, Trans, ZZLOGON_ID) into each helper; the
        /// helpers receive it only here, so this must run before Verify, Default or any action.
        /// </summary>
        public void Initialize()
        {
            this.objDefault.ZZLiveBlock = this.ZZLiveBlock;
            this.objDefault.Trans = this.Trans;
            this.objDefault.ZZLOGON_ID = this.ZZLOGON_ID;

            _Convert.ZZLiveBlock = this.ZZLiveBlock;
            _Convert.Trans = this.Trans;

            _DataPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DataPermission.Trans = this.Trans;
            // Points the data permission at the header table and loads its access rights straight
            // away; AddNew reloads them the same way before it reads ACCESS_AUTH.
            _DataPermission.TABLE_NAME = "DORHDTM";
            _DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
            _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DocsPermission.Trans = this.Trans;

            // _Setting gets only the logon id and transaction, which is all Retrieves needs for
            // its getBoolean call.
            _Setting.ZZLOGON_ID = this.ZZLOGON_ID;
            _Setting.Trans = this.Trans;
        }
        #endregion

        #region Method - Verify
        /// <summary>
        /// Checks one entity and returns it with problems appended to Exceptions; missing and
        /// unknown codes are collected rather than thrown, so one call can report several of them
        /// together.
        /// </summary>
        public UID02804AE Verify(UID02804AE _Entity)
        {
            // DO_NO is trimmed first so that the header lookup further down uses the trimmed
            // value, e.g. " D001 " is looked up as "D001".
            _Entity.DO_NO = _Entity.DO_NO.Trim();

            // Required-field checks: each empty code adds a DataMiss entry named after the field,
            // and the master lookup below is then skipped for that field.
            if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.ODTP_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataMiss", ""));
            }

            if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));
            }

            if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.SVIA_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataMiss", ""));
            }

            if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.BPN_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataMiss", ""));
            }

            if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataMiss", ""));
            }

            // The exchange rate is only checked for presence; no lookup below compares it with the
            // currency master.
            if (Dot.StreamObject.Util.IsNullOrEmpty(_Entity.XCHG_RATE))
            {
                _Entity.Exceptions.Add(new LogisticException("XCHG_RATE", "DataMiss", ""));
            }

            #region Master Data
            // Document Type Master
            if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.ODTP_CODE))
            {
                // Lookup pattern repeated for each code: Top 1 on an equality condition, narrowed
                // by the access rules for the named master table; no row and a row that is not
                // Verified both give DataNotFd with the input value.
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ODTP_CODE", _Entity.ODTP_CODE);
                _DataPermission.TABLE_NAME = "ZUODTPTM";
                _DataPermission.AccessCondition(objCondition);
                // The query runs on the transaction set by the base class and shared with every
                // other lookup in this class.
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                }
                else
                {
                    ZUODTPTMEntity objMasterEntity = (ZUODTPTMEntity)objEntityContainer[0];

                    // On a match the code is replaced with the master's own value, so the entity
                    // carries the code exactly as the master row holds it.
                    if (objMasterEntity.Verified)
                    {
                        // Update Data To Entity
                        _Entity.ODTP_CODE = objMasterEntity.ODTP_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE)); // not found
                    }
                }
            }

            // Company Master
            if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                // Same lookup against the company master, with ZNCOMPTM access rules.
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
                _DataPermission.TABLE_NAME = "ZNCOMPTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                }
                else
                {
                    ZNCOMPTMEntity objMasterEntity = (ZNCOMPTMEntity)objEntityContainer[0];

                    if (objMasterEntity.Verified)
                    {
                        // Update Data To Entity
                        _Entity.COMP_CODE = objMasterEntity.COMP_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE)); // not found
                    }
                }
            }

            // Supply Via Master
            if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.SVIA_CODE))
            {
                // Same lookup against SVIATBMEntity, with SVIATBM access rules.
                objRetrieveEntity = new CriteriaRetrieve(typeof(SVIATBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SVIA_CODE", _Entity.SVIA_CODE);
                _DataPermission.TABLE_NAME = "SVIATBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
                }
                else
                {
                    SVIATBMEntity objMasterEntity = (SVIATBMEntity)objEntityContainer[0];

                    if (objMasterEntity.Verified)
                    {
                        // Update Data To Entity
                        _Entity.SVIA_CODE = objMasterEntity.SVIA_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE)); // not found
                    }
                }
            }

            // Business Partner Master
            if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.BPN_CODE))
            {
                // Same lookup against BPNRTBMEntity; only the code is taken here, and BPN_NAME01
                // is filled later by AddNew, Update or Retrieves.
                objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
                _DataPermission.TABLE_NAME = "BPNRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataNotFd", _Entity.BPN_CODE));
                }
                else
                {
                    BPNRTBMEntity objMasterEntity = (BPNRTBMEntity)objEntityContainer[0];

                    if (objMasterEntity.Verified)
                    {
                        // Update Data To Entity
                        _Entity.BPN_CODE = objMasterEntity.BPN_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("BPN_CODE", "DataNotFd", _Entity.BPN_CODE)); // not found
                    }
                }
            }

            // Currency Rate
            if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                // Same lookup against CCYRTBMEntity; unlike Default, Verify copies only the code
                // and leaves XCHG_RATE as entered.
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                }
                else
                {
                    CCYRTBMEntity objMasterEntity = (CCYRTBMEntity)objEntityContainer[0];

                    if (objMasterEntity.Verified)
                    {
                        // Update Data To Entity
                        _Entity.CCY_CODE = objMasterEntity.CCY_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE)); // not found
                    }
                }
            }
            #endregion

            // ERROR - DATA CANNOT UPDATE
            if (_Entity.ATVT_CODE != "ADDNEW")
            {
                // For any activity other than ADDNEW the document must already exist and must not
                // be posted; these two cases are thrown as LogisticException instead of being
                // added to Exceptions, so callers such as Update receive an exception rather than
                // a returned entity.
                CriteriaRetrieve objRetrieve = new CriteriaRetrieve(typeof(DORHDTMEntity));

                objCondition = objRetrieve.NewCondition();

                objCondition.Equals("DO_NO", _Entity.DO_NO);

                // Looks up the header by the trimmed DO_NO; a null result means no such document
                // and leads to the DataNotFd throw.
                EntityObject objEntity = Trans.RetrieveEntity(objRetrieve);

                if(objEntity != null)
                {
                    DORHDTMEntity objDORHDTMEntity = (DORHDTMEntity)objEntity;

                    // ODTP_STATUS "A" marks a posted document that may no longer change; AddNew
                    // stores new documents as "Draft".
                    if (objDORHDTMEntity.ODTP_STATUS == "A")
                    {
                        // Document already posted.
                        throw new Dot.StreamObject.LogisticException("DO_NO", "Posted", _Entity.DO_NO);
                    }
                }
                // Check Data Existing in Transaction Table
                else
                {
                    // Data Not Found.
                    throw new Dot.StreamObject.LogisticException("DO_NO", "DataNotFd", _Entity.DO_NO);
                }
            }

            return _Entity;
        }

        /// <summary>
        /// Runs the single-entity Verify on each item in order and collects the results in a new
        /// list; an exception thrown for one item stops the loop, and no list is returned.
        /// </summary>
        public List<UID02804AE> Verify(List<UID02804AE> _Entitys)
        {
            List<UID02804AE> NewList = new List<UID02804AE>();
            foreach (UID02804AE _Entity in _Entitys)
            {
                NewList.Add(Verify(_Entity));
            }
            return NewList;
        }
        #endregion

        #region Method - Default
        /// <summary>
        /// Fills fields from objDefault, then refreshes the currency and its rate from the currency
        /// master.
        /// </summary>
        public UID02804AE Default(UID02804AE _Entity)
        {
            #region Data View
            // Each getDefault call receives the field name and the current value, and its result
            // replaces the field; how a value that is already present is treated is decided inside
            // ZZDefault.
            _Entity.DO_NO = objDefault.getDefault("DO_NO", _Entity.DO_NO);
            _Entity.ODTP_XREV = objDefault.getDefault("ODTP_XREV", _Entity.ODTP_XREV);
            _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
            _Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.SVIA_CODE = objDefault.getDefault("SVIA_CODE", _Entity.SVIA_CODE);
            _Entity.BPN_CODE = objDefault.getDefault("BPN_CODE", _Entity.BPN_CODE);
            _Entity.BPN_NAME01 = objDefault.getDefault("BPN_NAME01", _Entity.BPN_NAME01);
            _Entity.CCY_CODE = objDefault.getDefault("CCY_CODE", _Entity.CCY_CODE);
            _Entity.XCHG_RATE = objDefault.getDefault("XCHG_RATE", _Entity.XCHG_RATE);
            _Entity.DO_ODTP_RMKS = objDefault.getDefault("DO_ODTP_RMKS", _Entity.DO_ODTP_RMKS);
            #endregion

            #region Defualt Live Entity

            #region Master Data
            ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
            // Currency Rate
            if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                // When the currency resolves to a Verified master row, its XCHG_RATE overwrites
                // any rate from the defaults or the caller, e.g. a defaulted rate of 1 against a
                // master rate of 4.2 leaves 4.2; a missing or unverified currency adds no error
                // here, and Verify reports it later.
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);
                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    CCYRTBMEntity objMasterEntity = (CCYRTBMEntity)objEntityContainer[0];

                    if (objMasterEntity.Verified)
                    {
                        // Update Data To Entity
                        _Entity.CCY_CODE = objMasterEntity.CCY_CODE;
                        _Entity.XCHG_RATE = objMasterEntity.XCHG_RATE;
                    }
                }
            }
            #endregion

            #endregion
            return _Entity;
        }

        /// <summary>
        /// List form of Default, applied to each entity in order and collected into a new list.
        /// </summary>
        public List<UID02804AE> Default(List<UID02804AE> _Entitys)
        {
            List<UID02804AE> NewList = new List<UID02804AE>();
            foreach (UID02804AE _Entity in _Entitys)
            {
                NewList.Add(Default(_Entity));
            }
            return NewList;
        }
        #endregion

        #region Method - Search
        /// <summary>
        /// Runs the screen's configured query "QID02804A" with up to three caller filters and
        /// returns the rows as a Wxf table on the entity, each row tagged with its primary key.
        /// </summary>
        public UID02804AE Search(XEventArgs objEventArgs, UID02804AE _Entity)
        {
            // Without the ACCESS right the entity comes back with NotAccessRight and no Wxf set.
            if (!this._DocsPermission.AccessRight("UID02804A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02804A", "NotAccessRight", "")); // no right for access
                return _Entity;
            }

            #region Query
            // ZZSQLStatement builds the base query for the screen from its UID_CODE and the
            // statement id given to Process.
            ZZSQLStatement objStatement = new ZZSQLStatement();
            objStatement.Trans = Trans;
            objStatement.UID_CODE = "UID02804A";
            objStatement.ZZLiveBlock = ZZLiveBlock;

            // The statement limit is one more than the requested page size, while the reader below
            // keeps Top itself; e.g. Top 50 sets Restrict 51 and QueryRows.Top 50.
            objStatement.Restrict = objEventArgs.Top + 1;
            objStatement.Process("QID02804A");

            // oZZQLite is read only after Process, which is the call that produces the query
            // builder.
            ZZQLite query = objStatement.oZZQLite;

            // Three filter pairs come from the event data keys T1/V1, T2/V2 and T3/V3, and each
            // pair goes to AddXWhereClause unchanged.
            query.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            query.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            query.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);

            // Make produces SQLStatement from the base query and the added clauses, so it must
            // come after every AddXWhereClause call.
            query.Make();

            QueryRows objQueryRow = new QueryRows(Trans);
            objQueryRow.CommandText = query.SQLStatement;

            objQueryRow.Top = objEventArgs.Top;
            objQueryRow.Open();

            // Query result data set
            Wxf wxf = new Wxf();

            // Wxf columns are declared from AttributeMappings in the same order in which row
            // values are read below, which keeps column index i in line with each mapping.
            wxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in query.AttributeMappings)
            {
                wxf.XDeclare(objAttributeMapping);
            }
            wxf.XDeclareFinal();

            #region Retrieve Data
            // One ZZCOLUMN is reused for every column; getDefault reloads it per column before
            // PK_COLUMN_BIT is read.
            ZZCOLUMN objColumn = new ZZCOLUMN();
            objColumn.Trans = Trans;
            string PK_DATA = "";

            while (!objQueryRow.EOF)
            {
                // PK_DATA is reset for each row so that a row carries only its own key parts.
                PK_DATA = "";
                wxf.AddNew();

                int i = 0;
                foreach (AttributeMapping attribute in query.AttributeMappings)
                {
                    // Positional read: the i-th value of the row belongs to the i-th mapping.
                    object oValue = objQueryRow[i];

                    wxf[attribute.Name] = oValue;

                    objColumn.getDefault(attribute.TableName, attribute.ColumnName);

                    // Key columns are encoded as Base64 of "COLUMN=value" and joined with "|";
                    // e.g. a single key column DO_NO with value D001 gives Base64("DO_NO=D001"),
                    // and a second key column adds "|" and its own encoded pair.
                    if (objColumn.PK_COLUMN_BIT == true)
                    {
                        if (PK_DATA != "")
                        {
                            PK_DATA += "|";
                        }

                        PK_DATA += ZZGeneral.Base64Encoder(attribute.ColumnName + "=" + oValue);
                    }

                    i++;
                }

                wxf.PK_DATA = PK_DATA;
                // Update commits the row started by AddNew together with its values and PK_DATA.
                wxf.Update();

                objQueryRow.MoveNext();
            }
            #endregion

            objQueryRow.Close();

            // The table is attached only after every row has been read and the reader closed.
            _Entity.Wxf = wxf;
            #endregion

            return _Entity;
        }
        #endregion

        #region Method - Retrieves
        /// <summary>
        /// Loads one header record chosen by the navigation code in UDEF_CODE, copies it onto the
        /// entity, and fills BPN_NAME01 from the partner master.
        /// </summary>
        public UID02804AE Retrieves(XEventArgs objEventArgs, UID02804AE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02804A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02804A", "NotAccessRight", "")); // no right for retrive
                return _Entity;
            }

            #region retrieves
            // Top comes from the caller, but only the first returned record is used below.
            CriteriaRetrieve objRetrieve = new CriteriaRetrieve(typeof(DORHDTMEntity));
            objRetrieve.Top = objEventArgs.Top;

            #region Where Statement
            objCondition = objRetrieve.NewCondition();

            // The flag read here decides whether ordering by DO_NO counts as ascending in every
            // case below; "YES" is passed to getBoolean along with the setting name.
            bool ZZOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");

            // Order By - Down
            #region UDEF_CODE Switch
            switch (objEventArgs.UDEF_CODE)
            {
                // FIRST adds no condition and sorts in the configured direction, so the first
                // record returned is the first document.
                case "FIRST":
                    #region FIRST
                    objRetrieve.OrderBy("DO_NO", ZZOrderByAsc);
                    break;
                    #endregion
                case "LAST":
                    #region LAST
                    // LAST sorts the opposite way, so the first record returned is the last
                    // document in the configured order.
                    objRetrieve.OrderBy("DO_NO", !ZZOrderByAsc); // Reverse
                    break;
                    #endregion
                case "NEXT":
                    #region NEXT
                    // yes
                    if (_Entity.P_DATA == "")
                    {
                        // NEXT starts after P_DATA when it is set and after the current DO_NO
                        // otherwise, and sorts in the configured direction so the nearest
                        // following number comes first; e.g. ascending at D005 gives DO_NO > D005
                        // and returns D006 if it exists.
                        if (ZZOrderByAsc == true)
                        {
                            objCondition.GreaterThan("DO_NO", _Entity.DO_NO);
                        }
                        else
                        {
                            objCondition.LessThan("DO_NO", _Entity.DO_NO);
                        }
                    }
                    else
                    // No
                    {
                        if (ZZOrderByAsc == true)
                        {
                            objCondition.GreaterThan("DO_NO", _Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("DO_NO", _Entity.P_DATA);
                        }
                    }

                    objRetrieve.OrderBy("DO_NO", ZZOrderByAsc);
                    break;
                    #endregion
                case "PREV":
                    #region PREV
                    // yes
                    if (ZZOrderByAsc == true)
                    {
                        // PREV compares toward earlier numbers and reverses the order, so the
                        // nearest preceding number comes first; e.g. ascending at D005 gives DO_NO
                        // < D005 in descending order and returns D004. PREV uses DO_NO only, never
                        // P_DATA.
                        objCondition.LessThan("DO_NO", _Entity.DO_NO);
                    }
                    else
                    {
                        objCondition.GreaterThan("DO_NO", _Entity.DO_NO);
                    }

                    objRetrieve.OrderBy("DO_NO", !ZZOrderByAsc); // Reverse

                    break;
                    #endregion
                case "CANCEL":
                    #region CANCEL - Return to Verified Screen
                    // CANCEL adds no condition; when nothing is found, the result handling below
                    // still marks the entity Verified.
                    objRetrieve.OrderBy("DO_NO", ZZOrderByAsc);
                    break;
                    #endregion
                case "LOOKUP":
                    #region LOOKUP
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);

                    // LOOKUP takes ";"-separated column names from LOOKUP_COLUMN_NAME and applies
                    // the same LOOKUP_DATA to each one through Expression.
                    string LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];

                    // Appending ";" before Split turns "DO_NO;BPN_CODE" into "DO_NO;BPN_CODE;",
                    // which splits into three entries with the last one empty, and every entry
                    // goes through the loop.
                    LOOKUP_COLUMN_NAME += ";"; // For split
                    string[] LOOKUP_COLUMN_NAMEs = LOOKUP_COLUMN_NAME.Split(';');

                    for (int i = 0; i < LOOKUP_COLUMN_NAMEs.Length; i++)
                    {
                        string strLOOKUP_COLUMN_NAME = LOOKUP_COLUMN_NAMEs[i];

                        // With more than one item in the event data, each column's expression goes
                        // into its own sub-condition from NewCondition; otherwise it is added
                        // straight to the main condition, and Condition decides how these combine.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objConditionMulti = objCondition.NewCondition();
                            objConditionMulti.Expression(strLOOKUP_COLUMN_NAME, LOOKUP_DATA);
                        }
                        else
                        {
                            objCondition.Expression(strLOOKUP_COLUMN_NAME, LOOKUP_DATA);
                        }
                    }

                    objRetrieve.OrderBy("DO_NO", ZZOrderByAsc);
                    break;
                    #endregion
                case "ACTIVETAB":
                    #region ACTIVETAB
                    // ACTIVETAB, like the default case, matches the exact DO_NO when one is given
                    // and otherwise returns the whole ordered set.
                    if (_Entity.DO_NO != "")
                    {
                        objCondition.Equals("DO_NO", _Entity.DO_NO);
                    }

                    objRetrieve.OrderBy("DO_NO", ZZOrderByAsc);
                    break;
                    #endregion
                default:
                    #region default
                    if (_Entity.DO_NO != "")
                    {
                        objCondition.Equals("DO_NO", _Entity.DO_NO);
                    }

                    objRetrieve.OrderBy("DO_NO", ZZOrderByAsc);
                    break;
                    #endregion
            }
            #endregion
            #endregion

            // Access filters are added after the navigation condition is complete and before the
            // query runs.
            _DataPermission.AccessCondition(objCondition);
            List<DORHDTMEntity> objEntitys = Trans.RetrieveEntitys<DORHDTMEntity>(objRetrieve);

            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objEntitys.Count);

            // Empty results are reported per navigation code: NEXT gives DataEOF, PREV DataBOF,
            // FIRST or LAST DataBlank, LOOKUP and ACTIVETAB nothing, CANCEL sets DATA_STATUS_CODE
            // to "Verified", and any other code leaves the entity unchanged.
            if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataEOF", "DataEOF"));
            }
            // is BOF
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
               _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataBOF", "DataBOF"));
            }
            // data is blank
            else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataBlank", "DataBlank"));
            }
            // No message for lookup
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {

            }
            // No message for active tab
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {

            }
            else if (objEntitys.Count == 0)
            {
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
            }
            // when data found
            else
            {
                // Only the first record counts; with the orderings above it is the target of the
                // navigation.
                DORHDTMEntity objEntity = objEntitys[0];
                // The current debug-log flag is saved, forced on for the copy and the partner
                // lookup, and restored before the status is set.
                bool bDebugLog = ZZTrace.IXLELIN_DEBUG_LOG;
                ZZTrace.IXLELIN_DEBUG_LOG = true;

                #region Data View
                _Entity.DO_NO = objEntity.DO_NO;
                _Entity.ODTP_XREV = objEntity.ODTP_XREV;
                _Entity.ODTP_STATUS = objEntity.ODTP_STATUS;
                _Entity.ODTP_CODE = objEntity.ODTP_CODE;
                _Entity.COMP_CODE = objEntity.COMP_CODE;
                _Entity.SVIA_CODE = objEntity.SVIA_CODE;
                _Entity.BPN_CODE = objEntity.BPN_CODE;
                _Entity.CCY_CODE = objEntity.CCY_CODE;
                _Entity.XCHG_RATE = objEntity.XCHG_RATE;
                _Entity.DO_ODTP_RMKS = objEntity.DO_ODTP_RMKS;
                // Audit dates pass through _Convert for display; the U-prefixed fields mirror the
                // stored Z-prefixed ones.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                #endregion

                #region Master Data
                ZZTrace.Debug(ZFILE_NAME, "_Entity.BPN_CODE=" + _Entity.BPN_CODE);

                // Business Partner Master
                if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.BPN_CODE))
                {
                    // Partner lookup for BPN_NAME01 only; when it finds no row or an unverified
                    // one, the name keeps whatever value the incoming entity had.
                    objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
                    _DataPermission.TABLE_NAME = "BPNRTBM";
                    _DataPermission.AccessCondition(objCondition);
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                    ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);

                    if (objEntityContainer.Count > 0)
                    {
                        BPNRTBMEntity objMasterEntity = (BPNRTBMEntity)objEntityContainer[0];

                        if (objMasterEntity.Verified)
                        {
                            // Update Data To Entity
                            _Entity.BPN_CODE = objMasterEntity.BPN_CODE;
                            _Entity.BPN_NAME01 = objMasterEntity.BPN_NAME01;
                        }
                    }
                }
                #endregion

                ZZTrace.IXLELIN_DEBUG_LOG = bDebugLog;
                // "Verified" tells the caller that the entity now holds a loaded record.
                _Entity.DATA_STATUS_CODE = "Verified";
            }

            return _Entity;
            #endregion
        }
        #endregion

        #region Method - AddNew
        /// <summary>
        /// Creates a new header: checks the ADDNEW right, verifies, takes the next number from
        /// ZZHDKeyLib, refuses if that number already exists, then saves with audit and security
        /// fields and the status "Draft".
        /// </summary>
        public UID02804AE AddNew(UID02804AE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02804A", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02804A", "NotAddnewRight", "")); // no right for adding new
                return _Entity;
            }

            // ADDNEW makes Verify skip the existing-document check, which a document without a
            // number yet could never pass.
            _Entity.ATVT_CODE = "ADDNEW";

            // verify entity
            // IMPORTANT
            _Entity = Verify(_Entity);

            // when error exists
            if (_Entity.Exceptions.Count > 0) return _Entity;

            #region Validate Key & Increase
            // Used both to probe the generated key and, when that key is free, as the new row to
            // save.
            DORHDTMEntity objLEntity = new DORHDTMEntity();

            // Next Key Lib
            ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
            // Numbering depends on company, document type and the fixed class "DO", so Verify has
            // already confirmed both codes; the incoming DO_NO is replaced by ORD_NO.
            objZZHDKeyLib.Trans = Trans;
            objZZHDKeyLib.COMP_CODE = _Entity.COMP_CODE;
            objZZHDKeyLib.ODTP_CODE = _Entity.ODTP_CODE;
            objZZHDKeyLib.ODTP_CLASS_CODE = "DO";
            objZZHDKeyLib.Process();

            _Entity.DO_NO = objZZHDKeyLib.ORD_NO;
            objLEntity.DO_NO = _Entity.DO_NO;
            // Loads by key into objLEntity; Verified being true afterwards is treated as the
            // number already being taken, and the method returns DataExist without saving.
            Trans.RetrieveEntity(objLEntity);

            if (objLEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataExist", _Entity.DO_NO)); // data exist
                return _Entity;
            }
            #endregion

            // Security & System Information
            objLEntity.ZADD_DATE = DateTime.Now;
            // The creation stamp uses the server's local time and the logon id.
            objLEntity.ZADD_USER = ZZLOGON_ID;

            // Access rights for the header table are reloaded because the lookups in Verify left
            // TABLE_NAME on a master table.
            _DataPermission.TABLE_NAME = "DORHDTM";
            _DataPermission.DataAccessRight();
            // Six security codes and the right level come from the user's access rights onto the
            // new row, and the six codes are echoed back to the entity.
            objLEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objLEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objLEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objLEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objLEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objLEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objLEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

            // The ZCHG fields are copied as they stand on the new entity, since this method does
            // not set them.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objLEntity.ZADD_DATE);
            _Entity.UZADD_USER = objLEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objLEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objLEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objLEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objLEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objLEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objLEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objLEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objLEntity.ZSECURITY_CODE6;

            // Data View
            objLEntity.DO_NO = _Entity.DO_NO;
            objLEntity.ODTP_XREV = _Entity.ODTP_XREV;
            objLEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
            objLEntity.ODTP_CODE = _Entity.ODTP_CODE;
            objLEntity.COMP_CODE = _Entity.COMP_CODE;
            objLEntity.SVIA_CODE = _Entity.SVIA_CODE;
            objLEntity.BPN_CODE = _Entity.BPN_CODE;
            objLEntity.CCY_CODE = _Entity.CCY_CODE;
            objLEntity.XCHG_RATE = _Entity.XCHG_RATE;
            objLEntity.DO_ODTP_RMKS = _Entity.DO_ODTP_RMKS;
            // Whatever status the caller sent is replaced with "Draft" on both the entity and the
            // row before saving.
            _Entity.ODTP_STATUS = "Draft";
            objLEntity.ODTP_STATUS = _Entity.ODTP_STATUS;

            // The row is saved before the partner lookup, and the name found afterwards is put on
            // the returned entity only.
            Trans.SaveChanges(objLEntity);

            #region Master Data
            ZZTrace.Debug(ZFILE_NAME, "_Entity.BPN_CODE=" + _Entity.BPN_CODE);

            // Business Partner Master
            if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.BPN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
                _DataPermission.TABLE_NAME = "BPNRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    BPNRTBMEntity objMasterEntity = (BPNRTBMEntity)objEntityContainer[0];

                    if (objMasterEntity.Verified)
                    {
                        // Update Data To Entity
                        _Entity.BPN_CODE = objMasterEntity.BPN_CODE;
                        _Entity.BPN_NAME01 = objMasterEntity.BPN_NAME01;
                    }
                }
            }
            #endregion
            // Marks the returned entity as holding a stored record, the same status Retrieves
            // sets.
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }
        #endregion

        #region Method - Update
        /// <summary>
        /// Updates an existing header: checks the UPDATE right, verifies, reloads the row under
        /// update rules, copies the editable fields and the change stamp, saves, then echoes the
        /// audit fields back.
        /// </summary>
        public UID02804AE Update(UID02804AE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02804A", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02804A", "NotUpdateRight", "")); // no right for update
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";

            // An empty DO_NO is recorded as DataMiss, but Verify still runs next and may add more
            // errors before the early return.
            if (_Entity.DO_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataMiss", ""));
            }

            // verify entity
            _Entity = Verify(_Entity);

            // when error exists
            if (_Entity.Exceptions.Count > 0) return _Entity;

            // Reloads by DO_NO with the update condition for DORHDTM; a null or unverified result
            // ends in DataNotFd without saving.
            objRetrieveEntity = new CriteriaRetrieve(typeof(DORHDTMEntity));

            objCondition = objRetrieveEntity.NewCondition();

            objCondition.Equals("DO_NO", _Entity.DO_NO);
            _DataPermission.TABLE_NAME = "DORHDTM";
            _DataPermission.UpdateCondition(objCondition);

            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);

            if (objEntity != null)
            {
                DORHDTMEntity objLEntity = (DORHDTMEntity)objEntity;

                // Verified;
                if (objLEntity.Verified)
                {
                    #region Security Information System
                    // Only the change stamp is set here; the ZADD fields and security codes keep
                    // their stored values.
                    objLEntity.ZCHG_DATE = DateTime.Now;
                    objLEntity.ZCHG_USER = ZZLOGON_ID;
                    #endregion

                    #region Data View
                    objLEntity.DO_NO = _Entity.DO_NO;
                    objLEntity.ODTP_XREV = _Entity.ODTP_XREV;
                    // ODTP_STATUS is copied from the caller as sent, unlike AddNew, which always
                    // stores "Draft".
                    objLEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
                    objLEntity.ODTP_CODE = _Entity.ODTP_CODE;
                    objLEntity.COMP_CODE = _Entity.COMP_CODE;
                    objLEntity.SVIA_CODE = _Entity.SVIA_CODE;
                    objLEntity.BPN_CODE = _Entity.BPN_CODE;
                    objLEntity.CCY_CODE = _Entity.CCY_CODE;
                    objLEntity.XCHG_RATE = _Entity.XCHG_RATE;
                    objLEntity.DO_ODTP_RMKS = _Entity.DO_ODTP_RMKS;
                    #endregion

                    Trans.SaveChanges(objLEntity);


                    #region Master Data
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.BPN_CODE=" + _Entity.BPN_CODE);

                    // Business Partner Master
                    if (!Dot.StreamObject.Util.IsNullOrEmpty(_Entity.BPN_CODE))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(BPNRTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("BPN_CODE", _Entity.BPN_CODE);
                        _DataPermission.TABLE_NAME = "BPNRTBM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);

                        ZZTrace.Debug(ZFILE_NAME, "BPNRTBM" + objEntityContainer.Count);

                        if (objEntityContainer.Count > 0)
                        {
                            BPNRTBMEntity objMasterEntity = (BPNRTBMEntity)objEntityContainer[0];

                            if (objMasterEntity.Verified)
                            {
                                // Update Data To Entity
                                _Entity.BPN_CODE = objMasterEntity.BPN_CODE;
                                _Entity.BPN_NAME01 = objMasterEntity.BPN_NAME01;
                            }
                        }
                    }
                    #endregion

                    // GET Information
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objLEntity.ZADD_DATE);
                    // Audit and security fields are read back from the saved row so the caller
                    // sees the new change stamp.
                    _Entity.UZADD_USER = objLEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objLEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objLEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objLEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objLEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objLEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objLEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objLEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objLEntity.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataNotFd", "")); // Data not found.
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataNotFd", "")); // Data not found.
            }
            return _Entity;
        }
        #endregion

        #region Method - Delete
        /// <summary>
        /// Deletes a header and all its detail rows: checks the DELETE right, requires DO_NO,
        /// reloads under delete rules, refuses posted documents, then deletes; Verify is not called
        /// here.
        /// </summary>
        public UID02804AE Delete(UID02804AE _Entity)
        {
            if (!this._DocsPermission.AccessRight("UID02804A", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02804A", "NotDeleteRight", "")); // no right for delete
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";

            if (_Entity.DO_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataMiss", ""));
                return _Entity;
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(DORHDTMEntity));

            objCondition = objRetrieveEntity.NewCondition();

            objCondition.Equals("DO_NO", _Entity.DO_NO);
            // Delete rules from the data permission narrow the lookup, so a record they exclude is
            // reported as DataNotFd.
            _DataPermission.DeleteCondition(objCondition);

            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);

            if (objEntity != null)
            {
                if (objEntity.Verified)
                {
                    // Posted ("A") documents are refused with Posted, and nothing is deleted.
                    if (((DORHDTMEntity)objEntity).ODTP_STATUS == "A")
                    {
                        _Entity.Exceptions.Add(new LogisticException("DO_NO", "Posted", _Entity.DO_NO)); // Document already posted.
                        return _Entity;
                    }

                    // The header is deleted first, then every DORDTLMEntity row with the same
                    // DO_NO.
                    Trans.DeleteEntity(objEntity);

                    #region DORDTLM
                    CriteriaRetrieve objCriteriaRetrieve = new CriteriaRetrieve(typeof(DORDTLMEntity));

                    objCondition = objCriteriaRetrieve.NewCondition();

                    objCondition.Equals("DO_NO", _Entity.DO_NO);

                    // The detail query has no Top and no permission condition, so it returns every
                    // detail row for this DO_NO.
                    List<EntityObject> objEntityObjects = Trans.RetrieveEntitys(objCriteriaRetrieve);

                    for (int i = 0; i < objEntityObjects.Count; i++)
                    {
                        Trans.DeleteEntity(objEntityObjects[i]);
                    }
                    #endregion
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataNotFd", "")); // Data not found.
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("DO_NO", "DataNotFd", "")); // Data not found.
            }
            return _Entity;
        }
        #endregion

        #region Method - UserDefine
        /// <summary>
        /// Returns the entity unchanged and ignores cMethod.
        /// </summary>
        public UID02804AE UserDefine(XEventArgs cMethod, UID02804AE _Entity)
        {
            return _Entity;
        }
        #endregion
    }
}
