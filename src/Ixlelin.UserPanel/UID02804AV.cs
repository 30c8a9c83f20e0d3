/*
 * Drives one record-view web screen: OnInit builds the page's panels, quick-search option list and
 * lookup, a form of fixed fields plus custom-defined fields, permission-gated security and audit
 * captions, a paged grid panel and the hosting window. setValue copies the form controls into the
 * entity and getValue copies the entity back into the controls and panels. Render then builds the
 * toolbar, carries the view status and stage into the shared status data, adds any quick-search
 * filter to the grid, and renders the window. OnInit must run first, because it creates the shared
 * StreamContext, the form and the status data that setValue, getValue and Render all use.
 */
using System;
using System.IO;
using System.Web;
using System.Collections.Generic;
using System.Web.UI;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Manager;
using Ixlelin.Framework.Resources;
using Ixlelin.Framework.Exceptions;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
/// <summary>
/// for view .
/// </summary>	
   public class UID02804AV
   { 
		/// <summary>
		/// Tag passed to every ZZTrace call in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02804AV";
		/// <summary>
		/// Passed to the grid panel as its ZZMUKI_EDITION in OnInit.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Replaced in OnInit by the panels that dbTab builds; getValue and Render write keyed
        /// values into it under "UID02804A", and ZZPanels exposes it.
        /// </summary>
        WebPanels       objWebPanels     = new WebPanels();
        XEventArgs      objXEventArgs    = new XEventArgs();
  		/// <summary>
  		/// Gets the shared Trans in OnInit; its AccessRight result decides whether the security and
  		/// audit captions join the form.
  		/// </summary>
  		private ZZDocsPermission _DocsPermission     = new ZZDocsPermission();
		/// <summary>
		/// Keyed string store that OnInit loads from the HttpContext. setValue reads "IsPostBack"
		/// from it, OnInit reads the event values from it, Render writes the view status and stage
		/// back, and the window receives it as WindowsStatus.
		/// </summary>
		private XStatus      _STATUS_DATA    = new XStatus() ;
		/// <summary>
		/// The lookup's Text is the quick-search value and the option's Text is the chosen search
		/// column or columns; in Render the two together decide the grid's where clause.
		/// </summary>
		private WebLookup   _WebLookup           = new WebLookup();
		private WebOption   _WebOption           = new WebOption();
        private Window          oWindow   = new Window();
        private WebBTNS        objWebBTNS    = new WebBTNS();
		/// <summary>
		/// Public so callers can add exceptions before Render, which hands this list to the window.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
        /// <summary>
        /// Stays null until OnInit creates it; every field is added to it in layout order.
        /// </summary>
        private XForm              oXForm     = null ;
		private WebCellsPanel   _WebCellsPanel   = new WebCellsPanel();
        /// <summary>
        /// These caption controls are filled by getValue on every call, but they are put on the
        /// form only when the user has the SECURITY_CODE right.
        /// </summary>
        private WebCaption objDORHDTM_USECURITY_CODE1           = new WebCaption();
        private WebCaption objDORHDTM_USECURITY_CODE2           = new WebCaption();
        private WebCaption objDORHDTM_USECURITY_CODE3           = new WebCaption();
        private WebCaption objDORHDTM_USECURITY_CODE4           = new WebCaption();
        private WebCaption objDORHDTM_USECURITY_CODE5           = new WebCaption();
        private WebCaption objDORHDTM_USECURITY_CODE6           = new WebCaption();
        private WebCaption objDORHDTM_UZADD_DATE           = new WebCaption();
        private WebCaption objDORHDTM_UZADD_USER           = new WebCaption();
        private WebCaption objDORHDTM_UZCHG_DATE           = new WebCaption();
        private WebCaption objDORHDTM_UZCHG_USER           = new WebCaption();
        private WebCaption objDORHDTM_USECURITY_RIGHT           = new WebCaption();
        private WebCaption objDORHDTM_USTAGE_CODE           = new WebCaption();
        /// <summary>
        /// Hidden field placed just after DO_NO by its Index of 102002.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE         = new WebHideBox();
        private WebCaption objDORHDTM_XUID_CODE           = new WebCaption();
        /// <summary>
        /// Holds one control for each custom field row that ZZCDF returns in OnInit, in the order
        /// the rows are read.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();
        private string          _ATVT_CODE       = "" ;
        private string 			UID_CODE         = "UID02804A" ;
        private string  _DbName        = "" ;
        /// <summary>
        /// Backs the DATA_STATUS_CODE property; the toolbar and button sets in Render read the
        /// entity's DATA_STATUS_CODE rather than this value.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE" ;
        private string          _LOGON_LANG = "" ;
        private string          _ZZLiveBlock 	= "" ;
        private string          _ZZEventOpts 	= "" ;
        private string          _ZZVIEW_STATUS_CODE 	= "" ;
        private string          _ZZVIEW_STAGEU_CODE 	= "" ;
        private string          _ZZEventStatus 	= "" ;
        private string          _ZZEventStage 	= "" ;
        private string          _ZZEventArgs 	= "" ;
        private string 			_ZZLOGON_ID    = "" ;
        /// <summary>
        /// Created from DbName in OnInit and then shared by _Convert, the permission checker,
        /// dbTab, the lookup, the window, the toolbar, the button sets and the grid.
        /// </summary>
        private StreamContext 	Trans ;
   	    /// <summary>
   	    /// Gets the live block and Trans in OnInit, before setValue or getValue use it for
   	    /// conversions.
   	    /// </summary>
   	    private XConvert		_Convert	  = new XConvert();
   	    private ZZCaptions		_Captions	  = new ZZCaptions();
		/// <summary>
		/// setValue fills this entity and getValue reads it; the Entity property can swap in
		/// another instance.
		/// </summary>
		private UID02804AE        _UID02804AEntity = new UID02804AE();
        private WebTextBox objDORHDTM_DO_NO           = new WebTextBox();
        private WebDigitBox objDORHDTM_ODTP_XREV           = new WebDigitBox();
        private WebTextBox objDORHDTM_ODTP_STATUS           = new WebTextBox();
        private WebTextBox objDORHDTM_ODTP_CODE           = new WebTextBox();
        private WebBrowser objDORHDTM_ODTP_CODEBrw       = new WebBrowser();
        private WebTextBox objDORHDTM_COMP_CODE           = new WebTextBox();
        private WebBrowser objDORHDTM_COMP_CODEBrw       = new WebBrowser();
        private WebTextBox objDORHDTM_SVIA_CODE           = new WebTextBox();
        private WebBrowser objDORHDTM_SVIA_CODEBrw       = new WebBrowser();
        private WebTextBox objDORHDTM_BPN_CODE           = new WebTextBox();
        private WebBrowser objDORHDTM_BPN_CODEBrw       = new WebBrowser();
        private WebTextBox objVARIABLE_BPN_NAME01           = new WebTextBox();
        private WebTextBox objDORHDTM_CCY_CODE           = new WebTextBox();
        private WebBrowser objDORHDTM_CCY_CODEBrw       = new WebBrowser();
        private WebFloatBox objDORHDTM_XCHG_RATE           = new WebFloatBox();
        private WebMemoBox objDORHDTM_DO_ODTP_RMKS           = new WebMemoBox();
		/// <summary>
		/// Does nothing; all setup happens in OnInit.
		/// </summary>
		public UID02804AV (){
        }

       /// <summary>
       /// Copies each form control's text into the entity. Numeric fields go through _Convert:
       /// ODTP_XREV as an int and XCHG_RATE as a decimal.
       /// </summary>
       public     void setValue()
        {  
			_UID02804AEntity.DO_NO = _Convert.ToString( objDORHDTM_DO_NO.Text );
			// On the first request only, that is when "IsPostBack" is empty, a non-empty
			// lnk_DORHDTM_DO_NO request value replaces the DO_NO read from the textbox. This lets
			// a link open a chosen record.
			if ( _STATUS_DATA["IsPostBack"] == "")
			{
				if ( ZZGeneral.XRequest("lnk_DORHDTM_DO_NO") != "" )
				_UID02804AEntity.DO_NO = ZZGeneral.XRequest("lnk_DORHDTM_DO_NO");				//locat data form viewer then call data obeject
			}
			_UID02804AEntity.ODTP_XREV = _Convert.ToInt( objDORHDTM_ODTP_XREV.Text );
			_UID02804AEntity.ODTP_STATUS = _Convert.ToString( objDORHDTM_ODTP_STATUS.Text );
			_UID02804AEntity.ODTP_CODE = _Convert.ToString( objDORHDTM_ODTP_CODE.Text );
			_UID02804AEntity.COMP_CODE = _Convert.ToString( objDORHDTM_COMP_CODE.Text );
			_UID02804AEntity.SVIA_CODE = _Convert.ToString( objDORHDTM_SVIA_CODE.Text );
			_UID02804AEntity.BPN_CODE = _Convert.ToString( objDORHDTM_BPN_CODE.Text );
			_UID02804AEntity.BPN_NAME01 = _Convert.ToString( objVARIABLE_BPN_NAME01.Text );
			_UID02804AEntity.CCY_CODE = _Convert.ToString( objDORHDTM_CCY_CODE.Text );
			_UID02804AEntity.XCHG_RATE = _Convert.ToDecimal( objDORHDTM_XCHG_RATE.Text );
			_UID02804AEntity.DO_ODTP_RMKS = _Convert.ToString( objDORHDTM_DO_ODTP_RMKS.Text );
        }

       /// <summary>
       /// Copies the entity back into the controls. It also stores DO_NO in the panels under key
       /// "XDO_NO" so the panels carry the current record number.
       /// </summary>
       public     void getValue()
        {
            objWebPanels["UID02804A","XDO_NO"] = _Convert.ToString(_UID02804AEntity.DO_NO);
			objDORHDTM_DO_NO.Text = _Convert.ToString( _UID02804AEntity.DO_NO );
			objDORHDTM_ODTP_XREV.Text = _Convert.ToString( _UID02804AEntity.ODTP_XREV );
			objDORHDTM_ODTP_STATUS.Text = _Convert.ToString( _UID02804AEntity.ODTP_STATUS );
			objDORHDTM_ODTP_CODE.Text = _Convert.ToString( _UID02804AEntity.ODTP_CODE );
			objDORHDTM_COMP_CODE.Text = _Convert.ToString( _UID02804AEntity.COMP_CODE );
			objDORHDTM_SVIA_CODE.Text = _Convert.ToString( _UID02804AEntity.SVIA_CODE );
			objDORHDTM_BPN_CODE.Text = _Convert.ToString( _UID02804AEntity.BPN_CODE );
			objVARIABLE_BPN_NAME01.Text = _Convert.ToString( _UID02804AEntity.BPN_NAME01 );
			objDORHDTM_CCY_CODE.Text = _Convert.ToString( _UID02804AEntity.CCY_CODE );
			objDORHDTM_XCHG_RATE.Text = _Convert.ToString( _UID02804AEntity.XCHG_RATE );
			objDORHDTM_DO_ODTP_RMKS.Text = _Convert.ToString( _UID02804AEntity.DO_ODTP_RMKS );
			// The security and audit values are assigned directly without _Convert, and
			// USECURITY_RIGHT is turned to text with ToString.
			objDORHDTM_USECURITY_CODE1.Text = _UID02804AEntity.USECURITY_CODE1;
			objDORHDTM_USECURITY_CODE2.Text = _UID02804AEntity.USECURITY_CODE2;
			objDORHDTM_USECURITY_CODE3.Text = _UID02804AEntity.USECURITY_CODE3;
			objDORHDTM_USECURITY_CODE4.Text = _UID02804AEntity.USECURITY_CODE4;
			objDORHDTM_USECURITY_CODE5.Text = _UID02804AEntity.USECURITY_CODE5;
			objDORHDTM_USECURITY_CODE6.Text = _UID02804AEntity.USECURITY_CODE6;
			objDORHDTM_USECURITY_RIGHT.Text = _UID02804AEntity.USECURITY_RIGHT.ToString();
			objDORHDTM_UZADD_DATE.Text = _UID02804AEntity.UZADD_DATE;
			objDORHDTM_UZADD_USER.Text = _UID02804AEntity.UZADD_USER;
			objDORHDTM_UZCHG_DATE.Text = _UID02804AEntity.UZCHG_DATE;
			objDORHDTM_UZCHG_USER.Text = _UID02804AEntity.UZCHG_USER;
        }

		/// <summary>
		/// Steps run in dependency order. DbName comes first, then the status data, then the
		/// StreamContext built from DbName. The session lookup needs DbName and the live block. The
		/// captions must load before any Caption call, every field must be on the form before
		/// dependencies are processed, and the window's OnInit runs last.
		/// </summary>
		public  void OnInit( HttpContext objHttpContext)
		{

			UID_CODE    = "UID02804A";
			DbName     = ZZGeneral.DbName();
			_STATUS_DATA.OnInit(objHttpContext);
			// Records the screen code and query code in the status data, which the window receives
			// in Render.
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE ;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02804A" ;
			// These properties are overwritten here with the status data's values, so anything set
			// on them before OnInit is lost.
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs  = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
			// Session values are looked up by the live block read above. LOGON_ID always comes
			// from the session, while LOGON_LANG falls back to the session value only when the
			// status data gave an empty one.
			XLiveManagement X   = XLiveManagement.getInstance();
			X.DbName = this.DbName;
		    ZZLOGON_ID = X[ZZLiveBlock].getValue("LOGON_ID");
			if (LOGON_LANG == ""){
			    LOGON_LANG = X[ZZLiveBlock].getValue("LOGON_LANG");
			}
			_Convert.ZZLiveBlock = ZZLiveBlock ;
			_Convert.Trans = Trans ;
			_Captions = new ZZCaptions();
			_Captions.DbName     = DbName ;
            _DocsPermission.Trans = Trans;

            // dbTab builds the screen's panels for UID_CODE; they replace objWebPanels and are
            // attached to the window.
            dbTab zL             = new dbTab();
            zL.UID_CODE          = UID_CODE;
            zL.Trans             = Trans;
            zL.Create();
            objWebPanels         = zL.Panels;
            oWindow.AddPanels(objWebPanels);
            oWindow.Trans       = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG  = LOGON_LANG;

            ZZSetting zSetting= new ZZSetting();
            zSetting.Trans    = Trans;               
			_Captions.LoadCaption();
			
            // -----------------------------------
            // 	         QUICK  SEARCH FIELD
            // -----------------------------------
            
            _WebOption.Name          = "Txt_Quick_Field" ;
            // The option starts visible in VIEW status. When the ZZLOOKUP_ANY_COLUMN setting is
            // true, read with "YES" as the second argument, an any-column entry is added first and
            // the option's STATUS_CODE and VIEW_STAGEU_CODE become HIDDEN.
            _WebOption.STATUS_CODE   = "VIEW" ;
            _WebOption.VIEW_STATUS_CODE   = "VIEW" ;
            bool      ZZLOOKUP_ANY_COLUMN = zSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
            if (ZZLOOKUP_ANY_COLUMN)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE   = "HIDDEN" ;
                _WebOption.VIEW_STAGEU_CODE   = "HIDDEN" ;
            }
            // These eight TABLE.COLUMN keys must match the refField list built in Render, which
            // searches all of them for the any-column option. BPN_NAME01 and the numeric fields
            // are not searchable here.
            _WebOption.Add("DORHDTM.DO_NO",_Captions.Caption(UID_CODE,"lbl_DO_NO"));
            _WebOption.Add("DORHDTM.ODTP_STATUS",_Captions.Caption(UID_CODE,"lbl_ODTP_STATUS"));
            _WebOption.Add("DORHDTM.ODTP_CODE",_Captions.Caption(UID_CODE,"lbl_ODTP_CODE"));
            _WebOption.Add("DORHDTM.COMP_CODE",_Captions.Caption(UID_CODE,"lbl_COMP_CODE"));
            _WebOption.Add("DORHDTM.SVIA_CODE",_Captions.Caption(UID_CODE,"lbl_SVIA_CODE"));
            _WebOption.Add("DORHDTM.BPN_CODE",_Captions.Caption(UID_CODE,"lbl_BPN_CODE"));
            _WebOption.Add("DORHDTM.CCY_CODE",_Captions.Caption(UID_CODE,"lbl_CCY_CODE"));
            _WebOption.Add("DORHDTM.DO_ODTP_RMKS",_Captions.Caption(UID_CODE,"lbl_DO_ODTP_RMKS"));

        	// The lookup carries its own query code and the option list, and is attached to the
        	// window.
        	_WebLookup.UGET_CODE = "QDD02804A";
        	_WebLookup.Trans        = Trans;
        	_WebLookup.DbName       = DbName;
          	_WebLookup.XWebOption   = _WebOption;
            oWindow.AddLookUp(_WebLookup);

            XOption objXOption    = new XOption();
            objXOption.UID_CODE   = UID_CODE;
            objXOption.Trans      = Trans;


            XDepend objXDepend    = new XDepend();
            objXDepend.UID_CODE   = UID_CODE;
            objXDepend.Trans      = Trans;

            ZZCDF   objZZCDF      = new ZZCDF();
            objZZCDF.UID_CODE     = UID_CODE;
            objZZCDF.Trans        = Trans;

            oXForm                      = new XForm();
            oXForm.UID_CODE             = UID_CODE;
            oXForm.DbName               = DbName;

			// Each fixed field follows the same pattern. Index sets the order in steps of 1000
			// from 102000, NEW_LINE starts a new row, and COLSPAN widens a cell. The rows come out
			// as DO_NO, XREV and STATUS; then ODTP_CODE, COMP and SVIA; then BPN_CODE with
			// BPN_NAME01 spanning 4; then CCY and XCHG_RATE; then RMKS spanning 4.
			objDORHDTM_DO_NO.Name = "Txt_DORHDTM_DO_NO";
			objDORHDTM_DO_NO.OnBlurEvents = ""; 			objDORHDTM_DO_NO.Length = 12;
			objDORHDTM_DO_NO.Height = 0;
			objDORHDTM_DO_NO.Decimal_Point  = 0 ;
			// DO_NO, ODTP_XREV and ODTP_STATUS get an empty STATUS_CODE. ODTP_CODE and COMP_CODE
			// get "ADDNEW", and the later editable fields get "ADDNEW,UPDATE".
			objDORHDTM_DO_NO.STATUS_CODE    = "" ;
			objDORHDTM_DO_NO.Compulsory     =  false  ;
			objDORHDTM_DO_NO.Caption = _Captions.Caption(UID_CODE,"lbl_DO_NO");
			objDORHDTM_DO_NO.COLSPAN= 1;
			objDORHDTM_DO_NO.ROWSPAN= 1;
			objDORHDTM_DO_NO.Index = 102000;
			objDORHDTM_DO_NO.NEW_LINE= true;
			objDORHDTM_DO_NO.NEW_CELL= true;
			objDORHDTM_DO_NO.LINE_REVEAL= false;

			oXForm.AddObject(objDORHDTM_DO_NO);
			objDORHDTM_ODTP_XREV.Name = "Txt_DORHDTM_ODTP_XREV";
			objDORHDTM_ODTP_XREV.OnBlurEvents = ""; 			objDORHDTM_ODTP_XREV.Length = 10;
			objDORHDTM_ODTP_XREV.Height = 0;
			objDORHDTM_ODTP_XREV.Decimal_Point  = 0 ;
			objDORHDTM_ODTP_XREV.STATUS_CODE    = "" ;
			objDORHDTM_ODTP_XREV.Compulsory     =  false  ;
			objDORHDTM_ODTP_XREV.Caption = _Captions.Caption(UID_CODE,"lbl_ODTP_XREV");
			objDORHDTM_ODTP_XREV.COLSPAN= 1;
			objDORHDTM_ODTP_XREV.ROWSPAN= 1;
			objDORHDTM_ODTP_XREV.Index = 103000;
			objDORHDTM_ODTP_XREV.NEW_LINE= false;
			objDORHDTM_ODTP_XREV.NEW_CELL= true;
			objDORHDTM_ODTP_XREV.LINE_REVEAL= false;

			oXForm.AddObject(objDORHDTM_ODTP_XREV);
			objDORHDTM_ODTP_STATUS.Name = "Txt_DORHDTM_ODTP_STATUS";
			objDORHDTM_ODTP_STATUS.OnBlurEvents = ""; 			objDORHDTM_ODTP_STATUS.Length = 8;
			objDORHDTM_ODTP_STATUS.Height = 0;
			objDORHDTM_ODTP_STATUS.Decimal_Point  = 0 ;
			objDORHDTM_ODTP_STATUS.STATUS_CODE    = "" ;
			objDORHDTM_ODTP_STATUS.Compulsory     =  false  ;
			objDORHDTM_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE,"lbl_ODTP_STATUS");
			objDORHDTM_ODTP_STATUS.COLSPAN= 1;
			objDORHDTM_ODTP_STATUS.ROWSPAN= 1;
			objDORHDTM_ODTP_STATUS.Index = 104000;
			objDORHDTM_ODTP_STATUS.NEW_LINE= false;
			objDORHDTM_ODTP_STATUS.NEW_CELL= true;
			objDORHDTM_ODTP_STATUS.LINE_REVEAL= false;

			oXForm.AddObject(objDORHDTM_ODTP_STATUS);
			objDORHDTM_ODTP_CODE.Name = "Txt_DORHDTM_ODTP_CODE";
			objDORHDTM_ODTP_CODE.OnBlurEvents = ""; 			objDORHDTM_ODTP_CODE.Length = 8;
			objDORHDTM_ODTP_CODE.Height = 0;
			objDORHDTM_ODTP_CODE.Decimal_Point  = 0 ;
			objDORHDTM_ODTP_CODE.STATUS_CODE    = "ADDNEW" ;
			objDORHDTM_ODTP_CODE.Compulsory     =  true  ;
			objDORHDTM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_ODTP_CODE");
			objDORHDTM_ODTP_CODE.COLSPAN= 1;
			objDORHDTM_ODTP_CODE.ROWSPAN= 1;
			objDORHDTM_ODTP_CODE.Index = 105000;
			objDORHDTM_ODTP_CODE.NEW_LINE= true;
			objDORHDTM_ODTP_CODE.NEW_CELL= true;
			objDORHDTM_ODTP_CODE.LINE_REVEAL= false;

			oXForm.AddObject(objDORHDTM_ODTP_CODE);
	        // A browser field is linked after AddObject. Its UGET_CODE matches the field's
	        // UGET_CODE and the first argument of the RefreshData blur handler, which replaces the
	        // empty OnBlurEvents set earlier.
	        objDORHDTM_ODTP_CODE.Browser    = objDORHDTM_ODTP_CODEBrw;
	        objDORHDTM_ODTP_CODEBrw.UGET_CODE      = "BXD20058A";
	        objDORHDTM_ODTP_CODEBrw.Data_Viewer    = "";
	        objDORHDTM_ODTP_CODEBrw.ACTIVE_FIELD   = "ZUODTPTM.ODTP_CODE";
			objDORHDTM_ODTP_CODE.OnBlurEvents = "RefreshData('BXD20058A','XREF','Txt_DORHDTM_ODTP_CODE');";
			objDORHDTM_ODTP_CODE.UGET_CODE = "BXD20058A";
			objDORHDTM_COMP_CODE.Name = "Txt_DORHDTM_COMP_CODE";
			objDORHDTM_COMP_CODE.OnBlurEvents = ""; 			objDORHDTM_COMP_CODE.Length = 8;
			objDORHDTM_COMP_CODE.Height = 0;
			objDORHDTM_COMP_CODE.Decimal_Point  = 0 ;
			objDORHDTM_COMP_CODE.STATUS_CODE    = "ADDNEW" ;
			objDORHDTM_COMP_CODE.Compulsory     =  true  ;
			objDORHDTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_COMP_CODE");
			objDORHDTM_COMP_CODE.COLSPAN= 1;
			objDORHDTM_COMP_CODE.ROWSPAN= 1;
			objDORHDTM_COMP_CODE.Index = 106000;
			objDORHDTM_COMP_CODE.NEW_LINE= false;
			objDORHDTM_COMP_CODE.NEW_CELL= true;
			objDORHDTM_COMP_CODE.LINE_REVEAL= false;

			oXForm.AddObject(objDORHDTM_COMP_CODE);
	        objDORHDTM_COMP_CODE.Browser    = objDORHDTM_COMP_CODEBrw;
	        objDORHDTM_COMP_CODEBrw.UGET_CODE      = "COMP_CODE";
	        objDORHDTM_COMP_CODEBrw.Data_Viewer    = "";
	        objDORHDTM_COMP_CODEBrw.ACTIVE_FIELD   = "ZNCOMPTM.COMP_CODE";
			objDORHDTM_COMP_CODE.OnBlurEvents = "RefreshData('COMP_CODE','XREF','Txt_DORHDTM_COMP_CODE');";
			objDORHDTM_COMP_CODE.UGET_CODE = "COMP_CODE";
			objDORHDTM_SVIA_CODE.Name = "Txt_DORHDTM_SVIA_CODE";
			objDORHDTM_SVIA_CODE.OnBlurEvents = ""; 			objDORHDTM_SVIA_CODE.Length = 8;
			objDORHDTM_SVIA_CODE.Height = 0;
			objDORHDTM_SVIA_CODE.Decimal_Point  = 0 ;
			objDORHDTM_SVIA_CODE.STATUS_CODE    = "ADDNEW,UPDATE" ;
			objDORHDTM_SVIA_CODE.Compulsory     =  true  ;
			objDORHDTM_SVIA_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_SVIA_CODE");
			objDORHDTM_SVIA_CODE.COLSPAN= 1;
			objDORHDTM_SVIA_CODE.ROWSPAN= 1;
			objDORHDTM_SVIA_CODE.Index = 107000;
			objDORHDTM_SVIA_CODE.NEW_LINE= false;
			objDORHDTM_SVIA_CODE.NEW_CELL= true;
			objDORHDTM_SVIA_CODE.LINE_REVEAL= false;

			oXForm.AddObject(objDORHDTM_SVIA_CODE);
	        objDORHDTM_SVIA_CODE.Browser    = objDORHDTM_SVIA_CODEBrw;
	        objDORHDTM_SVIA_CODEBrw.UGET_CODE      = "SVIA_CODE";
	        objDORHDTM_SVIA_CODEBrw.Data_Viewer    = "";
	        objDORHDTM_SVIA_CODEBrw.ACTIVE_FIELD   = "SVIATBM.SVIA_CODE";
			objDORHDTM_SVIA_CODE.OnBlurEvents = "RefreshData('SVIA_CODE','XREF','Txt_DORHDTM_SVIA_CODE');";
			objDORHDTM_SVIA_CODE.UGET_CODE = "SVIA_CODE";
			objDORHDTM_BPN_CODE.Name = "Txt_DORHDTM_BPN_CODE";
			objDORHDTM_BPN_CODE.OnBlurEvents = ""; 			objDORHDTM_BPN_CODE.Length = 8;
			objDORHDTM_BPN_CODE.Height = 0;
			objDORHDTM_BPN_CODE.Decimal_Point  = 0 ;
			objDORHDTM_BPN_CODE.STATUS_CODE    = "ADDNEW,UPDATE" ;
			objDORHDTM_BPN_CODE.Compulsory     =  true  ;
			objDORHDTM_BPN_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_BPN_CODE");
			objDORHDTM_BPN_CODE.COLSPAN= 1;
			objDORHDTM_BPN_CODE.ROWSPAN= 1;
			objDORHDTM_BPN_CODE.Index = 108000;
			objDORHDTM_BPN_CODE.NEW_LINE= true;
			objDORHDTM_BPN_CODE.NEW_CELL= true;
			objDORHDTM_BPN_CODE.LINE_REVEAL= false;

			oXForm.AddObject(objDORHDTM_BPN_CODE);
	        objDORHDTM_BPN_CODE.Browser    = objDORHDTM_BPN_CODEBrw;
	        objDORHDTM_BPN_CODEBrw.UGET_CODE      = "CUS_CODE";
	        objDORHDTM_BPN_CODEBrw.Data_Viewer    = "";
	        objDORHDTM_BPN_CODEBrw.ACTIVE_FIELD   = "BPNRTBM.BPN_CODE";
			objDORHDTM_BPN_CODE.OnBlurEvents = "RefreshData('CUS_CODE','XREF','Txt_DORHDTM_BPN_CODE');";
			objDORHDTM_BPN_CODE.OnBlurEvents = "RefreshData('BXD20139A','VIEW','Txt_DORHDTM_BPN_CODE');";
			objDORHDTM_BPN_CODE.UGET_CODE = "CUS_CODE";
			// This field belongs to VARIABLE rather than DORHDTM and spans 4 columns next to
			// BPN_CODE.
			objVARIABLE_BPN_NAME01.Name = "Txt_VARIABLE_BPN_NAME01";
			objVARIABLE_BPN_NAME01.OnBlurEvents = ""; 			objVARIABLE_BPN_NAME01.Length = 40;
			objVARIABLE_BPN_NAME01.Height = 0;
			objVARIABLE_BPN_NAME01.Decimal_Point  = 0 ;
			objVARIABLE_BPN_NAME01.STATUS_CODE    = "" ;
			objVARIABLE_BPN_NAME01.Compulsory     =  false  ;
			objVARIABLE_BPN_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_BPN_NAME01");
			objVARIABLE_BPN_NAME01.COLSPAN= 4;
			objVARIABLE_BPN_NAME01.ROWSPAN= 1;
			objVARIABLE_BPN_NAME01.Index = 109000;
			objVARIABLE_BPN_NAME01.NEW_LINE= false;
			objVARIABLE_BPN_NAME01.NEW_CELL= true;
			objVARIABLE_BPN_NAME01.LINE_REVEAL= false;

			oXForm.AddObject(objVARIABLE_BPN_NAME01);
			objDORHDTM_CCY_CODE.Name = "Txt_DORHDTM_CCY_CODE";
			objDORHDTM_CCY_CODE.OnBlurEvents = ""; 			objDORHDTM_CCY_CODE.Length = 3;
			objDORHDTM_CCY_CODE.Height = 0;
			objDORHDTM_CCY_CODE.Decimal_Point  = 0 ;
			objDORHDTM_CCY_CODE.STATUS_CODE    = "ADDNEW,UPDATE" ;
			objDORHDTM_CCY_CODE.Compulsory     =  true  ;
			objDORHDTM_CCY_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_CCY_CODE");
			objDORHDTM_CCY_CODE.COLSPAN= 1;
			objDORHDTM_CCY_CODE.ROWSPAN= 1;
			objDORHDTM_CCY_CODE.Index = 110000;
			objDORHDTM_CCY_CODE.NEW_LINE= true;
			objDORHDTM_CCY_CODE.NEW_CELL= true;
			objDORHDTM_CCY_CODE.LINE_REVEAL= false;

			oXForm.AddObject(objDORHDTM_CCY_CODE);
	        objDORHDTM_CCY_CODE.Browser    = objDORHDTM_CCY_CODEBrw;
	        objDORHDTM_CCY_CODEBrw.UGET_CODE      = "UGET0006A";
	        objDORHDTM_CCY_CODEBrw.Data_Viewer    = "";
	        objDORHDTM_CCY_CODEBrw.ACTIVE_FIELD   = "CCYRTBM.CCY_CODE";
			objDORHDTM_CCY_CODE.OnBlurEvents = "RefreshData('UGET0006A','XREF','Txt_DORHDTM_CCY_CODE');";
			objDORHDTM_CCY_CODE.UGET_CODE = "UGET0006A";
			objDORHDTM_XCHG_RATE.Name = "Txt_DORHDTM_XCHG_RATE";
			objDORHDTM_XCHG_RATE.OnBlurEvents = ""; 			objDORHDTM_XCHG_RATE.Length = 18;
			objDORHDTM_XCHG_RATE.Height = 0;
			// Allows 7 decimal places within a length of 18.
			objDORHDTM_XCHG_RATE.Decimal_Point  = 7 ;
			objDORHDTM_XCHG_RATE.STATUS_CODE    = "ADDNEW,UPDATE" ;
			objDORHDTM_XCHG_RATE.Compulsory     =  true  ;
			objDORHDTM_XCHG_RATE.Caption = _Captions.Caption(UID_CODE,"lbl_XCHG_RATE");
			objDORHDTM_XCHG_RATE.COLSPAN= 1;
			objDORHDTM_XCHG_RATE.ROWSPAN= 1;
			objDORHDTM_XCHG_RATE.Index = 111000;
			objDORHDTM_XCHG_RATE.NEW_LINE= false;
			objDORHDTM_XCHG_RATE.NEW_CELL= true;
			objDORHDTM_XCHG_RATE.LINE_REVEAL= false;

			oXForm.AddObject(objDORHDTM_XCHG_RATE);
			objDORHDTM_DO_ODTP_RMKS.Name = "Txt_DORHDTM_DO_ODTP_RMKS";
			objDORHDTM_DO_ODTP_RMKS.OnBlurEvents = ""; 			objDORHDTM_DO_ODTP_RMKS.Length = 60;
			objDORHDTM_DO_ODTP_RMKS.Height = 0;
			objDORHDTM_DO_ODTP_RMKS.Decimal_Point  = 0 ;
			objDORHDTM_DO_ODTP_RMKS.STATUS_CODE    = "ADDNEW,UPDATE" ;
			objDORHDTM_DO_ODTP_RMKS.Compulsory     =  false  ;
			objDORHDTM_DO_ODTP_RMKS.Caption = _Captions.Caption(UID_CODE,"lbl_DO_ODTP_RMKS");
			objDORHDTM_DO_ODTP_RMKS.COLSPAN= 4;
			objDORHDTM_DO_ODTP_RMKS.ROWSPAN= 1;
			objDORHDTM_DO_ODTP_RMKS.Index = 114000;
			objDORHDTM_DO_ODTP_RMKS.NEW_LINE= true;
			objDORHDTM_DO_ODTP_RMKS.NEW_CELL= true;
			objDORHDTM_DO_ODTP_RMKS.LINE_REVEAL= false;

			oXForm.AddObject(objDORHDTM_DO_ODTP_RMKS);
 			 // Loads the custom field definitions for UID_CODE; each returned row becomes one
 			 // control below.
 			 objZZCDF.Process();

			AComponent objSourceZZCDF3;
			foreach (VContexts objColumn in objZZCDF.ZZCDFS)
			{
                 // CDF_TP_CODE picks the control type: "D" gives a date box, "L" a checkbox, "N" a
                 // float box, and any other value a text box. For example, an "N" row with
                 // CDF_LENGTH 10 and DECIMAL_POINT 2 yields a float box named "Txt_CDF_" plus its
                 // CDF_CODE, with length 10 and 2 decimals.
                 if (objColumn.getValue("CDF_TP_CODE") == "D")
                 {
                      objSourceZZCDF3 = new WebDateBox(); 
                 } else if (objColumn.getValue("CDF_TP_CODE") == "L"){
                      objSourceZZCDF3 = new WebCheckBox(); 
                 } else if (objColumn.getValue("CDF_TP_CODE") == "N"){
                      objSourceZZCDF3 = new WebFloatBox(); 
                 } else{
                      objSourceZZCDF3 = new WebTextBox();              
                 }
                 objSourceZZCDF3.Name = "Txt_CDF_" +  objColumn.getValue("CDF_CODE");
                 objSourceZZCDF3.Length = objColumn.getInteger("CDF_LENGTH") ;
                 objSourceZZCDF3.Height = 1 ;
                 objSourceZZCDF3.Decimal_Point = objColumn.getInteger("DECIMAL_POINT") ;
                 objSourceZZCDF3.STATUS_CODE = objColumn.getValue("STATUS_CODE");
                 // A non-nullable column makes the field compulsory.
                 objSourceZZCDF3.Compulsory = !objColumn.getBoolean("COLUMN_NULLABLE");
                 // A non-empty LABEL_ID is resolved through the caption table; otherwise
                 // CDF_NAME01 is shown as is.
                 if (objColumn.getValue("LABEL_ID") != "")
                 {
                     objSourceZZCDF3.Caption = _Captions.Caption(UID_CODE, objColumn.getValue("LABEL_ID"));
                 }
                 else
                 {
                     objSourceZZCDF3.Caption = objColumn.getValue("CDF_NAME01");
                 }
                 objSourceZZCDF3.COLSPAN = 1 ;
                 objSourceZZCDF3.ROWSPAN = 1 ;
                 // ORDINAL is used directly as Index, so where a custom field lands among the
                 // fixed fields at 102000 to 114000 depends on its ORDINAL value.
                 objSourceZZCDF3.Index = objColumn.getInteger("ORDINAL");
                 objSourceZZCDF3.NEW_LINE = true ;
                 objSourceZZCDF3.NEW_CELL = true ;
                 objSourceZZCDF3.LINE_REVEAL = false ;
                 _ZZCDFElect.Add(objSourceZZCDF3);
                 oXForm.AddObject(objSourceZZCDF3);
			}
			// Runs only when ZZLOGON_ID, read from the session above, has the SECURITY_CODE right
			// on this screen. These captions go in through AuthObject, and NEW_LINE on every other
			// one pairs them two per row: CODE1 and 2, 3 and 4, 5 and 6, RIGHT and USTAGE, ADD
			// date and user, CHG date and user.
			if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID,"SECURITY_CODE"))
			{
				objDORHDTM_USECURITY_CODE1.NEW_LINE = true;
				objDORHDTM_USECURITY_CODE1.Name = "Txt_DORHDTM_USECURITY_CODE1";
				objDORHDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
				oXForm.AuthObject(objDORHDTM_USECURITY_CODE1);
				
				objDORHDTM_USECURITY_CODE2.Name = "Txt_DORHDTM_USECURITY_CODE2";
				objDORHDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
				oXForm.AuthObject(objDORHDTM_USECURITY_CODE2);
				
				objDORHDTM_USECURITY_CODE3.NEW_LINE = true;
				objDORHDTM_USECURITY_CODE3.Name = "Txt_DORHDTM_USECURITY_CODE3";
				objDORHDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
				oXForm.AuthObject(objDORHDTM_USECURITY_CODE3);
				
				objDORHDTM_USECURITY_CODE4.Name = "Txt_DORHDTM_USECURITY_CODE4";
				objDORHDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
				oXForm.AuthObject(objDORHDTM_USECURITY_CODE4);
				
				objDORHDTM_USECURITY_CODE5.NEW_LINE = true;
				objDORHDTM_USECURITY_CODE5.Name = "Txt_DORHDTM_USECURITY_CODE5";
				objDORHDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
				oXForm.AuthObject(objDORHDTM_USECURITY_CODE5);
				
				objDORHDTM_USECURITY_CODE6.Name = "Txt_DORHDTM_USECURITY_CODE6";
				objDORHDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
				oXForm.AuthObject(objDORHDTM_USECURITY_CODE6);
				
				objDORHDTM_USECURITY_RIGHT.NEW_LINE = true;
				objDORHDTM_USECURITY_RIGHT.Name = "Txt_DORHDTM_USECURITY_RIGHT";
				objDORHDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objDORHDTM_USECURITY_RIGHT);
				
				objDORHDTM_USTAGE_CODE.NEW_LINE = false;
				objDORHDTM_USTAGE_CODE.Name = "Txt_DORHDTM_USTAGE_CODE";
				objDORHDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
				oXForm.AuthObject(objDORHDTM_USTAGE_CODE);

				objDORHDTM_UZADD_DATE.NEW_LINE = true;
				objDORHDTM_UZADD_DATE.Name = "Txt_DORHDTM_UZADD_DATE";
				objDORHDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
				oXForm.AuthObject(objDORHDTM_UZADD_DATE);
				
				objDORHDTM_UZADD_USER.Name = "Txt_DORHDTM_UZADD_USER";
				objDORHDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
				oXForm.AuthObject(objDORHDTM_UZADD_USER);
				
				objDORHDTM_UZCHG_DATE.NEW_LINE = true;
				objDORHDTM_UZCHG_DATE.Name = "Txt_DORHDTM_UZCHG_DATE";
				objDORHDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
				oXForm.AuthObject(objDORHDTM_UZCHG_DATE);
				
				objDORHDTM_UZCHG_USER.Name = "Txt_DORHDTM_UZCHG_USER";
				objDORHDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
				oXForm.AuthObject(objDORHDTM_UZCHG_USER);
			}
			// The STATUS_CODE of "HIDDEN" keeps this field off the visible layout while it still
			// goes on the form.
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE") ; 	    
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true ;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true ;
			objDATA_VFS_UXDIR_CODE.Index = 102002 ; 
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN" ; 

			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

			// Added through AuthObject whatever the permission, with its text fixed to the screen
			// code.
			objDORHDTM_XUID_CODE.NEW_LINE = true;
			objDORHDTM_XUID_CODE.Name = "Txt_DORHDTM_XUID_CODE";
			objDORHDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			objDORHDTM_XUID_CODE.Text="UID02804A";
			oXForm.AuthObject(objDORHDTM_XUID_CODE);
			
			_Captions.Caption(UID_CODE,"lbl_XUID_CODE");

		 	// Dependencies are processed only after every fixed, custom and security field is on
		 	// the form; the form then joins the window.
		 	objXDepend.Process();
			oXForm.AddXDepend(objXDepend.Depends);
		 	oWindow.AddWebForm(oXForm);

			// The grid uses the same query code stored in the status data as ZZUSQL_CODE and shows
			// 15 rows per page. Its properties must be set before its OnInit, while WxfLook_Up is
			// set after it.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION ;
		    _WebCellsPanel.Name       = "Wxf";
		    _WebCellsPanel.UID_CODE   = UID_CODE;
		    _WebCellsPanel.USQL_CODE  = "QID02804A";
            _WebCellsPanel.STATUS_CODE   = "VIEW" ;
            _WebCellsPanel.IsRender   = true ;

		    _WebCellsPanel.DbName    = DbName ;
		    _WebCellsPanel.PageSize  = 15 ;
		    _WebCellsPanel.OnInit(objHttpContext);

		    _WebCellsPanel.WxfLook_Up= true ;
		    // USQL_CODE was set to a non-empty code just above, so as written the grid is attached
		    // to the window.
		    if (_WebCellsPanel.USQL_CODE != "")
		    {
		        oWindow.AddWxfPanel(_WebCellsPanel);
		    }
           // The window's OnInit comes last, once its panels, lookup, form and grid are all
           // attached.
           oWindow.DbName = DbName;
           oWindow.OnInit(objHttpContext);
		}

		/// <summary>
		/// Must follow OnInit, and normally getValue, because it reads the entity's
		/// DATA_STATUS_CODE and PK_DATA.
		/// </summary>
		public    void Render( HtmlTextWriter objTextWriter)
		{

			// Stores the grid's view status and the current stage in the panels under the screen
			// code.
			objWebPanels.setValue("UID02804A","view_status" , _WebCellsPanel.VIEW_STATUS );
			objWebPanels["UID02804A", "stage"] = ZZVIEW_STAGEU_CODE;
           dbToolbar zT= new dbToolbar();
           zT.BTNS_CODE        = "BASIC;" ;
           zT.UID_CODE         = UID_CODE;
           zT.Trans            = Trans;
           zT.DATA_STATUS_CODE = _UID02804AEntity.DATA_STATUS_CODE;
           zT.Process();
           objWebBTNS = zT.XWebBTNS;


        	// Builds the screen's function buttons and the print-class ADVANCE buttons for the
        	// same data status and stage.
        	ZZBTNS objFUNS = new ZZBTNS();
          	objFUNS.BTNS_CODE        = "UID02804A_FUNS;"+ "Basic_VFS" ;
          	objFUNS.UID_CODE         = UID_CODE;
          	objFUNS.BTN_CLASS_CODE   = "FUNS" ;
          	objFUNS.Trans            = Trans;
          	objFUNS.DATA_STATUS_CODE = _UID02804AEntity.DATA_STATUS_CODE;
          	objFUNS.Process();
	        if (objFUNS.BTNS != null)
	        {
            }

        	ZZBTNS objADVANCE = new ZZBTNS();
          	objADVANCE.BTNS_CODE        = "ADVANCE;" + "UID02804A";
          	objADVANCE.UID_CODE         = UID_CODE;
          	objADVANCE.BTN_CLASS_CODE   = "PRINT" ;
          	objADVANCE.VIEW_STAGEU_CODE = this.ZZVIEW_STAGEU_CODE;
          	objADVANCE.Trans            = Trans;
          	objADVANCE.DATA_STATUS_CODE = _UID02804AEntity.DATA_STATUS_CODE;
          	objADVANCE.Process();
	        if (objADVANCE.BTNS != null)
	        {
            }
           
            oWindow.AddToolBar(objWebBTNS);

            objDORHDTM_USTAGE_CODE.Text=ZZVIEW_STAGEU_CODE;
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE ;
            oWindow.VIEW_STATUS_CODE           = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE           = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.Trans               = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE    = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE    = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs         = ZZEventArgs;
            // The grid gets the current entity's PK_DATA as its pointer value.
            _WebCellsPanel.Pointer_Value       = _UID02804AEntity.PK_DATA;

			if (_WebCellsPanel.USQL_CODE != "")
			{
			   // A filter is added only when both the chosen option and the search text are
			   // non-empty.
			   if (_WebOption.Text !="" && _WebLookup.Text !="")
			   {
					// Every key is prefixed with ";", so the list reads
					// ";DORHDTM.DO_NO;DORHDTM.ODTP_STATUS;…".
					string refField="";
					refField+=";DORHDTM.DO_NO";
					refField+=";DORHDTM.ODTP_STATUS";
					refField+=";DORHDTM.ODTP_CODE";
					refField+=";DORHDTM.COMP_CODE";
					refField+=";DORHDTM.SVIA_CODE";
					refField+=";DORHDTM.BPN_CODE";
					refField+=";DORHDTM.CCY_CODE";
					refField+=";DORHDTM.DO_ODTP_RMKS";
					ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" +  _WebOption.Text);
					// There are three cases. Option text containing ";" is used as an any-column
					// list as given. Exactly "ZZLOOKUP_ANY_COLUMN" searches all eight refField
					// columns. Anything else is one column; for example "DORHDTM.CCY_CODE" gives
					// AddXWhereClause("", "DORHDTM.CCY_CODE", text).
					if (_WebOption.Text.IndexOf(";") >= 0){
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
					}
					else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN"){
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", refField, _WebLookup.Text);
					}
					else{
						_WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
					}	
			   }
			}	

		    // Runs after the filter and pointer are set, so the grid's query sees both.
		    _WebCellsPanel.Process();

            // The window gets the shared status data, the exceptions list and an empty template
            // just before it renders.
            oWindow.WindowsStatus    = _STATUS_DATA;
            oWindow.UID_CODE         = "UID02804A";
            oWindow.Template         = "";
            oWindow.Trans            = Trans;
            oWindow.Exceptions       = this.Exceptions;
            oWindow.Render(objTextWriter);
		}

    /// <summary>
    /// Replacing the entity changes what setValue fills, what getValue shows and what Render uses
    /// for the data status and pointer.
    /// </summary>
    public UID02804AE Entity
    {
       get { return _UID02804AEntity;}
       set { _UID02804AEntity = value;}
    }
    /// <summary>
    /// Sets the quick-search value; together with ZZWebOption it filters the grid when set before
    /// Render.
    /// </summary>
    public string ZZLookup
    {
       get { return _WebLookup.Text;}
       set { _WebLookup.Text = value;}
    }
    /// <summary>
    /// Sets the column choice for the quick search: one TABLE.COLUMN key, a ";"-separated list, or
    /// "ZZLOOKUP_ANY_COLUMN".
    /// </summary>
    public string ZZWebOption
    {
       get { return _WebOption.Text;}
       set { _WebOption.Text = value;}
    }

    public WebPanels ZZPanels
    {
        get { return objWebPanels; }
        set { objWebPanels = value; }
    }
    /// <summary>
    /// OnInit overwrites this with ZZGeneral.DbName().
    /// </summary>
    public string DbName
    {
       get { return _DbName ;}
       set { _DbName = value;}
    }
    /// <summary>
    /// OnInit overwrites this from the status data and uses it as the key for session values.
    /// </summary>
    public string ZZLiveBlock
    {
       get { return _ZZLiveBlock;}
       set { _ZZLiveBlock = value;}
    }
    /// <summary>
    /// Set from the session in OnInit and used for the SECURITY_CODE permission check.
    /// </summary>
    public string ZZLOGON_ID
    {
       get { return _ZZLOGON_ID;}
       set { _ZZLOGON_ID = value;}
    }
       public string ZZEventOpts
    {
       get { return _ZZEventOpts;}
       set { _ZZEventOpts = value;}
    }
    public string ZZVIEW_STATUS_CODE
    {
       get { return _ZZVIEW_STATUS_CODE;}
       set { _ZZVIEW_STATUS_CODE = value;}
    }
       /// <summary>
       /// Render reads this value for the stage caption, the status data, the window, the grid and
       /// the ADVANCE buttons.
       /// </summary>
       public string ZZVIEW_STAGEU_CODE
    {
       get { return _ZZVIEW_STAGEU_CODE;}
       set { _ZZVIEW_STAGEU_CODE = value;}
    }
      public string ZZEventStatus
    {
       get { return _ZZEventStatus;}
       set { _ZZEventStatus = value;}
    }
      public string ZZEventStage
    {
       get { return _ZZEventStage;}
       set { _ZZEventStage = value;}
    }
     public string ZZEventArgs
    {
       get { return _ZZEventArgs;}
       set { _ZZEventArgs = value;}
    }
    public string LOGON_LANG
    {
       get { return _LOGON_LANG;}
       set { _LOGON_LANG = value;}
    }
    public string ATVT_CODE
    {
       get { return _ATVT_CODE;}
       set { _ATVT_CODE = value;}
    }
    /// <summary>
    /// Render reads the entity's DATA_STATUS_CODE rather than this property.
    /// </summary>
    public string DATA_STATUS_CODE
    {
        get { return _DATA_STATUS_CODE; }
        set { _DATA_STATUS_CODE = value; }
    }
  }   
}
