/*
 * Drives one user-panel page for delivery-order headers. It receives page events, calls the
 * UID02804AM business object with the UID02804AE entity taken from the UID02804AV view, and writes
 * the returned entity and its Exceptions back to the view. OnInit must run first, because it
 * copies DbName and the event data from the view. Process then opens a writable StreamContext on
 * that database, shares it with the business object as Trans, and calls base.Process. Thrown
 * errors become view exceptions, followed by a rollback, and the context is always closed.
 */
namespace Ixlelin.UserPanel
{
    using Ixlelin.Entity;
    using Ixlelin.Framework;
    using Ixlelin.Framework.Business;
    using Ixlelin.Framework.UI;
    using Ixlelin.Framework.Util;
    using System;
    using System.Web;
    using System.Web.UI;

    public class UID02804AUI : BaseAction
    {
        /// <summary>
        /// Used only as the tag on the trace messages this class writes.
        /// </summary>
        private const string ZFILE_NAME = "UID02804AC";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// XEventArgs
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();

        /// <summary>
        /// Business Logic
        /// </summary>
        private UID02804AM _UID02804AM = new UID02804AM();

        /// <summary>
        /// WebLookup
        /// </summary>
        private WebLookup objWebLookup = new WebLookup();

        /// <summary>
        /// WebOption
        /// </summary>
        private WebOption objWebOption = new WebOption();

        /// <summary>
        /// WXF LINE
        /// </summary>
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();

        /// <summary>
        /// Captions
        /// </summary>
        private ZZCaptions _Captions = new ZZCaptions();

        /// <summary>
        /// User interface
        /// </summary>
        private UID02804AV _UID02804AV = new UID02804AV();

        public UID02804AUI()
        {
        }

        /// <summary>
        /// Fills _XEventArgs according to the event code, runs UID02804AM.Retrieves, and copies the
        /// result into the view only when its DATA_STATUS_CODE is "Verified"; the view's Exceptions
        /// are replaced in every case. _XEventArgs is one field for the life of this object, and
        /// this method does not clear Data entries set by an earlier call.
        /// </summary>
        public override void OnRetrieve(String cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;

            // The view's current entity is passed in, so PICKUP and ACTIVETAB change its DO_NO
            // before the retrieve. Any other event code, such as "NEXT" from OnDelete, retrieves
            // with the entity unchanged.
            UID02804AE oUID02804AE = _UID02804AV.Entity;

            //HANDLE LOOKUP EVENT
            if (cDefined_Code == "LOOKUP")
            {
                // An empty option means a plain lookup on DO_NO. In every branch the lookup text
                // and column are also saved in ZZPanels under UID02804A, so that an ACTIVETAB
                // event can restore them.
                if (_UID02804AV.ZZWebOption != "")
                {
                    if (_UID02804AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02804AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02804AV.ZZWebOption;
                        _UID02804AV.ZZPanels["UID02804A", "lookup"] = _UID02804AV.ZZLookup;
                        _UID02804AV.ZZPanels["UID02804A", "column"] = _UID02804AV.ZZWebOption;
                    }
                    else
                    {
                        // Each column gets a leading semicolon, so the list itself starts with
                        // one, as in ";DORHDTM.DO_NO;DORHDTM.ODTP_STATUS;...", and ends with
                        // DORHDTM.DO_ODTP_RMKS, eight columns in all. The panel stores the marker
                        // ZZLOOKUP_ANY_COLUMN rather than this list.
                        String anyColumns = "";
                        anyColumns += ";DORHDTM.DO_NO";
                        anyColumns += ";DORHDTM.ODTP_STATUS";
                        anyColumns += ";DORHDTM.ODTP_CODE";
                        anyColumns += ";DORHDTM.COMP_CODE";
                        anyColumns += ";DORHDTM.SVIA_CODE";
                        anyColumns += ";DORHDTM.BPN_CODE";
                        anyColumns += ";DORHDTM.CCY_CODE";
                        anyColumns += ";DORHDTM.DO_ODTP_RMKS";

                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02804AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = anyColumns;
                        _UID02804AV.ZZPanels["UID02804A", "lookup"] = _UID02804AV.ZZLookup;
                        _UID02804AV.ZZPanels["UID02804A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02804AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "DO_NO";
                    _UID02804AV.ZZPanels["UID02804A", "lookup"] = _UID02804AV.ZZLookup;
                    _UID02804AV.ZZPanels["UID02804A", "column"] = "DO_NO";
                }

            }
            //HANDLE PICKUP EVENT
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is split into name=value pairs on '|' and '=' with Base64 decoding
                // switched on, and only the DO_NO pair is used; a decoded pair DO_NO=D100 sets
                // DO_NO to D100 before the retrieve.
                Spliter oSpliter = new Spliter(_UID02804AV.ZZEventOpts);
                oSpliter.Separator = '|';
                oSpliter.Separatorb = '=';
                oSpliter.DecodeBase64 = true;
                oSpliter.Split();

                oUID02804AE.DO_NO = oSpliter["DO_NO"];
            }

            //HANDLE ACTIVETAB EVENT
            else if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text, column, stage, the Wxf view status and the DO_NO saved
                // under key XDO_NO, so the retrieve below runs for the record the tab held before.
                _UID02804AV.ZZLookup = _UID02804AV.ZZPanels["UID02804A", "lookup"];
                _UID02804AV.ZZWebOption = _UID02804AV.ZZPanels["UID02804A", "column"];
                _UID02804AV.ZZEventStage = _UID02804AV.ZZPanels["UID02804A", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02804AV.ZZPanels.getVContexts("UID02804A","view_status");
                oUID02804AE.DO_NO = _UID02804AV.ZZPanels["UID02804A","XDO_NO"];
            }

            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");

            UID02804AE oUID02804AE2 = _UID02804AM.Retrieves(_XEventArgs, oUID02804AE);

            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02804AE2.DATA_STATUS_CODE);
            foreach (Dot.StreamObject.LogisticException zEx in oUID02804AE2.Exceptions)
            {
                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + zEx.Name + " - " + zEx.Logistic + " - " + zEx.Refx);
            }
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02804AE2.Exceptions.Count);
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, oUID02804AE2.DO_NO);

            //RESTORING LOOKUP EVENT
            if (cDefined_Code == "LOOKUP")
            {
                // The LOOKUP branch and the other branch do the same thing: a result that is not
                // "Verified" leaves the view's entity and view codes as they were.
                if (oUID02804AE2.DATA_STATUS_CODE == "Verified")
                {
                    _UID02804AV.Entity = oUID02804AE2;
                    _UID02804AV.ZZVIEW_STATUS_CODE = _UID02804AV.ZZEventStatus;
                    _UID02804AV.ZZVIEW_STAGEU_CODE = _UID02804AV.ZZEventStage;
                }
            }

            //RESTORING OTHERS EVENT
            else
            {
                if (oUID02804AE2.DATA_STATUS_CODE == "Verified")
                {
                    _UID02804AV.Entity = oUID02804AE2;
                    _UID02804AV.ZZVIEW_STATUS_CODE = _UID02804AV.ZZEventStatus;
                    _UID02804AV.ZZVIEW_STAGEU_CODE = _UID02804AV.ZZEventStage;
                }
            }

            _UID02804AV.Exceptions = oUID02804AE2.Exceptions;
        }

        /// <summary>
        /// Commits and shows the defaulted entity only when it has no exceptions. Otherwise the
        /// view keeps its old entity and gets the new exceptions, and the context is left for
        /// Process to close.
        /// </summary>
        public override void OnDefault()
        {
            UID02804AE oUID02804AE = _UID02804AM.Default(_UID02804AV.Entity);

            if (oUID02804AE.Exceptions.Count == 0)
            {
                //SAVING
                Trans.Commit();
                _UID02804AV.Entity = oUID02804AE;
                _UID02804AV.ZZVIEW_STATUS_CODE = _UID02804AV.ZZEventStatus;
                _UID02804AV.ZZVIEW_STAGEU_CODE = _UID02804AV.ZZEventStage;
            }

            _UID02804AV.Exceptions = oUID02804AE.Exceptions;
        }

        /// <summary>
        /// Same commit rule as OnDefault, but the returned status and each exception are written to
        /// the trace before the check.
        /// </summary>
        public override void OnUpdate()
        {

            UID02804AE oUID02804AE = _UID02804AM.Update(_UID02804AV.Entity);

            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02804AE.DATA_STATUS_CODE);
            foreach (Dot.StreamObject.LogisticException zEx in oUID02804AE.Exceptions)
            {
                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + zEx.Name + " - " + zEx.Logistic + " - " + zEx.Refx);
            }
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02804AE.Exceptions.Count);

            if (oUID02804AE.Exceptions.Count == 0)
            {
                //SAVINGS
                Trans.Commit();
                _UID02804AV.Entity = oUID02804AE;
                _UID02804AV.ZZVIEW_STATUS_CODE = _UID02804AV.ZZEventStatus;
                _UID02804AV.ZZVIEW_STAGEU_CODE = _UID02804AV.ZZEventStage;
            }

            _UID02804AV.Exceptions = oUID02804AE.Exceptions;
        }

        public override void OnAddNew()
        {
            UID02804AE oUID02804AE = _UID02804AM.AddNew(_UID02804AV.Entity);

            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02804AE.DATA_STATUS_CODE);
            foreach (Dot.StreamObject.LogisticException zEx in oUID02804AE.Exceptions)
            {
                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + zEx.Name + " - " + zEx.Logistic + " - " + zEx.Refx);
            }
            Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02804AE.Exceptions.Count);
            
            if (oUID02804AE.Exceptions.Count == 0)
            {
                //SAVING
                Trans.Commit();
                _UID02804AV.Entity = oUID02804AE;
                _UID02804AV.ZZVIEW_STATUS_CODE = _UID02804AV.ZZEventStatus;
                _UID02804AV.ZZVIEW_STAGEU_CODE = _UID02804AV.ZZEventStage;
            }

            _UID02804AV.Exceptions = oUID02804AE.Exceptions;
        }

        /// <summary>
        /// After a successful delete and commit, OnRetrieve("NEXT") reloads the view using the
        /// deleted record's entity as input. The delete's own Exceptions then replace whatever that
        /// retrieve put on the view, because the assignment below runs last.
        /// </summary>
        public override void OnDelete()
        {
            UID02804AE oUID02804AE = _UID02804AM.Delete(_UID02804AV.Entity);

            if (oUID02804AE.Exceptions.Count == 0)
            {
                //SAVING
                Trans.Commit();
                OnRetrieve("NEXT");
                _UID02804AV.ZZVIEW_STATUS_CODE = _UID02804AV.ZZEventStatus;
                _UID02804AV.ZZVIEW_STAGEU_CODE = _UID02804AV.ZZEventStage;
            }

            _UID02804AV.Exceptions = oUID02804AE.Exceptions;
        }

        /// <summary>
        /// Copies the action code, event code, current view status and the sender name UID02804A
        /// onto _XEventArgs before calling UserDefine. Unlike OnDefault, OnUpdate, OnAddNew and
        /// OnDelete, this handler does not call Trans.Commit.
        /// </summary>
        public override void OnUserDef(String cAction_Code, String cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02804AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02804A";

            UID02804AE oUID02804AE = _UID02804AM.UserDefine(_XEventArgs, _UID02804AV.Entity);
        
            if (oUID02804AE.Exceptions.Count == 0)
            {
                _UID02804AV.Entity = oUID02804AE;
                _UID02804AV.ZZVIEW_STATUS_CODE = _UID02804AV.ZZEventStatus;
                _UID02804AV.ZZVIEW_STAGEU_CODE = _UID02804AV.ZZEventStage;

                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);

            }
            _UID02804AV.Exceptions = oUID02804AE.Exceptions;
        }

        /// <summary>
        /// Creates a new writable StreamContext from DbName on each call and gives that same
        /// instance to UID02804AM before Initialize and base.Process, so the handlers' Trans.Commit
        /// and the business object use one context.
        /// </summary>
        public override void Process()
        {
            try
            {
                Trans = new Dot.StreamObject.StreamContext(DbName);
                Trans.Writeable = true;

                _UID02804AM.Trans = Trans;
                _UID02804AM.ZZLiveBlock = _UID02804AV.ZZLiveBlock;
                _UID02804AM.Initialize();

                base.Process();

                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (Dot.StreamObject.LogisticException ux1)
            {
                // A LogisticException is shown as it is. The rollback sits in its own try, so a
                // failing rollback is only traced and does not replace the first error.
                _UID02804AV.Exceptions.Add(ux1);
                Dot.StreamObject.ZZTrace.Error(ZFILE_NAME, ux1);

                try
                {
                    Trans.RollBack();
                }
                catch (System.Exception ee1)
                {
                    Dot.StreamObject.ZZTrace.Error(ZFILE_NAME, ee1);
                }


            }
            catch (System.Exception ex1)
            {
                // Any other exception becomes a generic "Failed" entry for UID02804A; its detail
                // goes only to the trace.
                _UID02804AV.Exceptions.Add(new Dot.StreamObject.LogisticException("UID02804A", "Failed", ""));
                Dot.StreamObject.ZZTrace.Error(ZFILE_NAME, ex1);

                try
                {
                    Trans.RollBack();
                }
                catch (System.Exception ee1)
                {
                    Dot.StreamObject.ZZTrace.Error(ZFILE_NAME, ee1);
                }
            }
            finally
            {

                // Runs on success and failure alike, so the context is closed at the end of every
                // Process call.
                Trans.Close();

                Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "Finally");

            }
        }

        /// <summary>
        /// The view must initialise from the request first, because DbName, event data, view status
        /// and logon id are copied from it here; setValue runs last, after these are shared.
        /// </summary>
        public override void OnInit(HttpContext objHttpContext)
        {
            _UID02804AV.OnInit(objHttpContext);

            //SETTING SHARED ATTRIBUTE
            DbName = _UID02804AV.DbName;
            ZZEventArgs = _UID02804AV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02804AV.ZZVIEW_STATUS_CODE;
            _UID02804AM.ZZLOGON_ID = _UID02804AV.ZZLOGON_ID;
            _UID02804AV.setValue();

        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            _UID02804AV.getValue();
            _UID02804AV.Render(objTextWriter);

        }

    }
}
