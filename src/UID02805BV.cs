/*
 * Builds and renders a web page for ECNDTLM detail records: a data-entry form bound to a
 * UID02805BE entity, plus a paged, searchable list of rows. OnInit must run first. It reads
 * request status data, opens one StreamContext from the database name and hands it to the helpers,
 * declares the fixed controls, custom fields, permission-gated audit captions and the list panel,
 * and registers them with a Window. setValue copies control text into the entity, and getValue
 * copies the entity back into the controls and the shared panels. Render then builds the toolbar,
 * applies the ECN_NO filter and any quick search to the list, and writes the window.
 */
namespace Ixlelin.UserPanel	// UID02805BV
{
    using Ixlelin.Framework;
    using Ixlelin.Framework.Business;
	using Ixlelin.Framework.Util;
	using Ixlelin.Framework.UI;
    using System;
    using System.Web;
    using Dot.StreamObject;
    using System.Collections.Generic;

    /// <summary>
    /// One instance serves one page request. The fields below are the controls and helpers that
    /// OnInit configures and Render reuses, so Render depends on OnInit having run.
    /// </summary>
    public class UID02805BV
    {
		/// <summary>
		/// Source tag passed to the ZZTrace calls in OnInit and Render.
		/// </summary>
		private const string ZFILE_NAME = "UID02805BV";
		/// <summary>
		/// Handed to the list panel as ZZMUKI_EDITION.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// Created in OnInit. Every data-entry control and custom field is registered on it before
		/// it is added to the window.
		/// </summary>
		private XForm oXForm;
		/// <summary>
		/// Created once in OnInit from DbName and assigned to each helper that has a Trans
		/// property, so they all share one context.
		/// </summary>
		private StreamContext Trans;
		/// <summary>
		/// OnInit replaces this with the panels created by dbTab, so anything written here before
		/// OnInit is lost.
		/// </summary>
		private WebPanels objWebPanels = new WebPanels();
		private XEventArgs objXEventArgs = new XEventArgs();
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Request status store. OnInit initialises it from the HttpContext; it is then read for
		/// the view and event codes and for IsPostBack, and Render hands it to the window.
		/// </summary>
		private XStatus _STATUS_DATA = new XStatus();
		/// <summary>
		/// Quick-search pair: _WebOption holds the chosen column and _WebLookup holds the search
		/// text. Render turns them into a where clause on the list.
		/// </summary>
		private WebLookup _WebLookup = new WebLookup();
		private WebOption _WebOption = new WebOption();
		private Window oWindow = new Window();
		private WebBTNS objWebBTNS = new WebBTNS();
		/// <summary>
		/// Paged list panel, set up in OnInit and filtered and processed in Render.
		/// </summary>
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
		/// <summary>
		/// Read-only captions for the security and audit columns. getValue always fills their text,
		/// but OnInit adds them to the form only when the user holds the SECURITY_CODE right.
		/// </summary>
		private WebCaption objECNDTLM_USECURITY_CODE1 = new WebCaption();
		private WebCaption objECNDTLM_USECURITY_CODE2 = new WebCaption();
		private WebCaption objECNDTLM_USECURITY_CODE3 = new WebCaption();
		private WebCaption objECNDTLM_USECURITY_CODE4 = new WebCaption();
		private WebCaption objECNDTLM_USECURITY_CODE5 = new WebCaption();
		private WebCaption objECNDTLM_USECURITY_CODE6 = new WebCaption();
		private WebCaption objECNDTLM_UZADD_DATE = new WebCaption();
		private WebCaption objECNDTLM_UZADD_USER = new WebCaption();
		private WebCaption objECNDTLM_UZCHG_DATE = new WebCaption();
		private WebCaption objECNDTLM_UZCHG_USER = new WebCaption();
		private WebCaption objECNDTLM_USECURITY_RIGHT = new WebCaption();
		private WebCaption objECNDTLM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Hidden box named Txt_DATA_VFS_UXDIR_CODE; neither setValue nor getValue touches it.
		/// </summary>
		private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		/// <summary>
		/// Always added to the form, with the fixed text UID02805B.
		/// </summary>
		private WebCaption objECNDTLM_XUID_CODE = new WebCaption();

		/// <summary>
		/// Collects the controls that OnInit generates, one for each custom field row.
		/// </summary>
		private List<AComponent> _ZZCDFElect = new List<AComponent>();

		/// <summary>
		/// Handed to the window in Render.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();

		private string _ATVT_CODE = "";
		/// <summary>
		/// OnInit assigns this same value again. It serves as the screen code for captions, panels,
		/// toolbars and permission checks.
		/// </summary>
		private string UID_CODE = "UID02805B";
		private string _DbName = "";
		/// <summary>
		/// Default for the DATA_STATUS_CODE property; Render takes its button state from the entity
		/// instead.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";
		private string _LOGON_LANG = "";
		private string _ZZLiveBlock = "";
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";
		private string _ZZVIEW_STAGEU_CODE = "";
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "";
		private string _ZZLOGON_ID = "";

		/// <summary>
		/// Converter used by setValue and getValue. OnInit gives it the live block and Trans.
		/// </summary>
		private XConvert _Convert = new XConvert();
		private ZZCaptions _Captions = new ZZCaptions();
		/// <summary>
		/// The record shown and edited, exposed through Entity.
		/// </summary>
		private UID02805BE _UID02805BEntity = new UID02805BE();
		private WebTextBox objECNDTLM_ECN_NO = new WebTextBox();
		private WebDigitBox objECNDTLM_SERIAL_NO = new WebDigitBox();
		private WebTextBox objECNDTLM_ECN_DT = new WebTextBox();
		/// <summary>
		/// The controls that share a line with a WebBrowser (ASSM_NO, ITEM_NO and UOM_ENG) are the
		/// three fields that get a browse picker in OnInit.
		/// </summary>
		private WebTextBox objECNDTLM_ASSM_NO = new WebTextBox(); private WebBrowser objECNDTLM_ASSM_NOBrw = new WebBrowser();
		private WebTextBox objVARIABLE_ASSM_NAME01 = new WebTextBox();
		private WebTextBox objVARIABLE_ASSM_UOM = new WebTextBox();
		private WebTextBox objVARIABLE_ASSM_NAME02 = new WebTextBox();
		private WebOption objECNDTLM_ECN_ATVT_CODE = new WebOption();
		private WebTextBox objECNDTLM_ITEM_NO = new WebTextBox(); private WebBrowser objECNDTLM_ITEM_NOBrw = new WebBrowser();
		private WebTextBox objVARIABLE_ITEM_NAME01 = new WebTextBox();
		private WebTextBox objVARIABLE_UOM_CODE = new WebTextBox();
		private WebTextBox objVARIABLE_ITEM_NAME02 = new WebTextBox();
		private WebFloatBox objECNDTLM_ENG_QPE = new WebFloatBox();
		private WebTextBox objECNDTLM_UOM_ENG = new WebTextBox(); private WebBrowser objECNDTLM_UOM_ENGBrw = new WebBrowser();
		private WebFloatBox objECNDTLM_UOM_XCHG = new WebFloatBox();
		private WebFloatBox objECNDTLM_QTY_PER = new WebFloatBox();
		private WebTextBox objECNDTLM_ECN_REFX = new WebTextBox();
		private WebTextBox objECNDTLM_ECN_LOCX = new WebTextBox();
		private WebMemoBox objECNDTLM_ECN_RMKS = new WebMemoBox();

		/// <summary>
		/// Does nothing; all configuration happens in OnInit, which needs the HttpContext.
		/// </summary>
		public UID02805BV()
		{
		}

		/// <summary>
		/// Copies every editable control into the entity. SERIAL_NO is converted to int, and
		/// ENG_QPE, UOM_XCHG and QTY_PER are converted to decimal. The read-only security and audit
		/// captions are not copied back.
		/// </summary>
		public void setValue()
		{
			_UID02805BEntity.ECN_NO = _Convert.ToString(objECNDTLM_ECN_NO.Text);
			_UID02805BEntity.SERIAL_NO = _Convert.ToInt(objECNDTLM_SERIAL_NO.Text);
			_UID02805BEntity.ECN_DT = _Convert.ToString(objECNDTLM_ECN_DT.Text);
			// On the first request (IsPostBack empty in status data), a non-empty
			// lnk_ECNDTLM_ECN_DT request value overrides the date read from the hidden control. On
			// postbacks the control value stands.
			if (_STATUS_DATA["IsPostBack"] == "") {
				if (ZZGeneral.XRequest("lnk_ECNDTLM_ECN_DT") != "") {
					_UID02805BEntity.ECN_DT = ZZGeneral.XRequest("lnk_ECNDTLM_ECN_DT");
				}
			}
			_UID02805BEntity.ASSM_NO = _Convert.ToString(objECNDTLM_ASSM_NO.Text);
			_UID02805BEntity.ASSM_NAME01 = _Convert.ToString(objVARIABLE_ASSM_NAME01.Text);
			_UID02805BEntity.ASSM_UOM = _Convert.ToString(objVARIABLE_ASSM_UOM.Text);
			_UID02805BEntity.ASSM_NAME02 = _Convert.ToString(objVARIABLE_ASSM_NAME02.Text);
			_UID02805BEntity.ECN_ATVT_CODE = _Convert.ToString(objECNDTLM_ECN_ATVT_CODE.Text);
			_UID02805BEntity.ITEM_NO = _Convert.ToString(objECNDTLM_ITEM_NO.Text);
			_UID02805BEntity.ITEM_NAME01 = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
			_UID02805BEntity.UOM_CODE = _Convert.ToString(objVARIABLE_UOM_CODE.Text);
			_UID02805BEntity.ITEM_NAME02 = _Convert.ToString(objVARIABLE_ITEM_NAME02.Text);
			_UID02805BEntity.ENG_QPE = _Convert.ToDecimal(objECNDTLM_ENG_QPE.Text);
			_UID02805BEntity.UOM_ENG = _Convert.ToString(objECNDTLM_UOM_ENG.Text);
			_UID02805BEntity.UOM_XCHG = _Convert.ToDecimal(objECNDTLM_UOM_XCHG.Text);
			_UID02805BEntity.QTY_PER = _Convert.ToDecimal(objECNDTLM_QTY_PER.Text);
			_UID02805BEntity.ECN_REFX = _Convert.ToString(objECNDTLM_ECN_REFX.Text);
			_UID02805BEntity.ECN_LOCX = _Convert.ToString(objECNDTLM_ECN_LOCX.Text);
			_UID02805BEntity.ECN_RMKS = _Convert.ToString(objECNDTLM_ECN_RMKS.Text);
		}

		/// <summary>
		/// Pushes the entity into the controls, formatting each editable value with
		/// _Convert.ToString. It also publishes ECN_NO and ECN_DT into the UID02805B panel entries
		/// XECN_NO and XECN_DT.
		/// </summary>
		public void getValue()
		{
			// These writes go to objWebPanels, which OnInit replaces, so getValue must run after
			// OnInit for them to reach the window's panels.
			objWebPanels["UID02805B", "XECN_NO"] = _Convert.ToString(_UID02805BEntity.ECN_NO);
			objWebPanels["UID02805B", "XECN_DT"] = _Convert.ToString(_UID02805BEntity.ECN_DT);
			objECNDTLM_ECN_NO.Text = _Convert.ToString(_UID02805BEntity.ECN_NO);
			objECNDTLM_SERIAL_NO.Text = _Convert.ToString(_UID02805BEntity.SERIAL_NO);
			objECNDTLM_ECN_DT.Text = _Convert.ToString(_UID02805BEntity.ECN_DT);
			objECNDTLM_ASSM_NO.Text = _Convert.ToString(_UID02805BEntity.ASSM_NO);
			objVARIABLE_ASSM_NAME01.Text = _Convert.ToString(_UID02805BEntity.ASSM_NAME01);
			objVARIABLE_ASSM_UOM.Text = _Convert.ToString(_UID02805BEntity.ASSM_UOM);
			objVARIABLE_ASSM_NAME02.Text = _Convert.ToString(_UID02805BEntity.ASSM_NAME02);
			objECNDTLM_ECN_ATVT_CODE.Text = _Convert.ToString(_UID02805BEntity.ECN_ATVT_CODE);
			objECNDTLM_ITEM_NO.Text = _Convert.ToString(_UID02805BEntity.ITEM_NO);
			objVARIABLE_ITEM_NAME01.Text = _Convert.ToString(_UID02805BEntity.ITEM_NAME01);
			objVARIABLE_UOM_CODE.Text = _Convert.ToString(_UID02805BEntity.UOM_CODE);
			objVARIABLE_ITEM_NAME02.Text = _Convert.ToString(_UID02805BEntity.ITEM_NAME02);
			objECNDTLM_ENG_QPE.Text = _Convert.ToString(_UID02805BEntity.ENG_QPE);
			objECNDTLM_UOM_ENG.Text = _Convert.ToString(_UID02805BEntity.UOM_ENG);
			objECNDTLM_UOM_XCHG.Text = _Convert.ToString(_UID02805BEntity.UOM_XCHG);
			objECNDTLM_QTY_PER.Text = _Convert.ToString(_UID02805BEntity.QTY_PER);
			objECNDTLM_ECN_REFX.Text = _Convert.ToString(_UID02805BEntity.ECN_REFX);
			objECNDTLM_ECN_LOCX.Text = _Convert.ToString(_UID02805BEntity.ECN_LOCX);
			objECNDTLM_ECN_RMKS.Text = _Convert.ToString(_UID02805BEntity.ECN_RMKS);
			// Security and audit texts are copied without conversion. They are filled whether or
			// not OnInit added those captions to the form.
			objECNDTLM_USECURITY_CODE1.Text = _UID02805BEntity.USECURITY_CODE1;
			objECNDTLM_USECURITY_CODE2.Text = _UID02805BEntity.USECURITY_CODE2;
			objECNDTLM_USECURITY_CODE3.Text = _UID02805BEntity.USECURITY_CODE3;
			objECNDTLM_USECURITY_CODE4.Text = _UID02805BEntity.USECURITY_CODE4;
			objECNDTLM_USECURITY_CODE5.Text = _UID02805BEntity.USECURITY_CODE5;
			objECNDTLM_USECURITY_CODE6.Text = _UID02805BEntity.USECURITY_CODE6;
			// USECURITY_RIGHT is turned into text with its own ToString rather than with _Convert.
			objECNDTLM_USECURITY_RIGHT.Text = (_UID02805BEntity.USECURITY_RIGHT).ToString();
			objECNDTLM_UZADD_DATE.Text = _UID02805BEntity.UZADD_DATE;
			objECNDTLM_UZADD_USER.Text = _UID02805BEntity.UZADD_USER;
			objECNDTLM_UZCHG_DATE.Text = _UID02805BEntity.UZCHG_DATE;
			objECNDTLM_UZCHG_USER.Text = _UID02805BEntity.UZCHG_USER;
		}

		/// <summary>
		/// Order matters here. Status data is loaded before its keys are read, and Trans is created
		/// only after DbName is known. Captions are loaded before the first Caption call, and every
		/// control is added to oXForm before the dependencies are processed. The window's own
		/// OnInit runs last, after the form, lookup and list panel are attached.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			UID_CODE = "UID02805B";
			// Replaces any DbName set by the caller.
			DbName = ZZGeneral.DbName();
			_STATUS_DATA.OnInit(objHttpContext);
			// Publishes the screen and list query codes into status data. QID02805B is the same
			// code the list panel uses below.
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02805B";
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			// The one context shared by the converter, permissions, tab, window, lookup, options,
			// dependencies, custom fields, settings, toolbars and list panel.
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
			// LOGON_ID always comes from the live block named by ZZLiveBlock. LOGON_LANG comes
			// from status data and falls back to the live block only when it is empty.
			XLiveManagement objXLive = XLiveManagement.getInstance();
			objXLive.DbName = DbName;
			ZZLOGON_ID = objXLive[ZZLiveBlock].getValue("LOGON_ID");
			if (LOGON_LANG == "") {
				LOGON_LANG = objXLive[ZZLiveBlock].getValue("LOGON_LANG");
			}
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			_DocsPermission.Trans = Trans;
			// dbTab builds the panel set for this screen; that set replaces objWebPanels and is
			// attached to the window.
			dbTab _oTab = new dbTab();
			_oTab.UID_CODE = UID_CODE;
			_oTab.Trans = Trans;
			_oTab.Create();
			objWebPanels = _oTab.Panels;
			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
			ZZSetting objSetting = new ZZSetting();
			objSetting.Trans = Trans;
			// Must come before the first Caption lookup, which happens in the quick-search options
			// below.
			_Captions.LoadCaption();
			// Column chooser for quick search. Each entry value is a table-qualified column that
			// Render passes to AddXWhereClause, and each label comes from an lbl_ caption.
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			// The setting defaults to YES. When it is on, an any-column entry is added first and
			// the chooser's STATUS_CODE and VIEW_STAGEU_CODE become HIDDEN.
			bool ZZLOOKUP_ANY_COLUMN = objSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
			if (ZZLOOKUP_ANY_COLUMN == true) {
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE = "HIDDEN";
				_WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			}
			_WebOption.Add("ECNDTLM.ECN_NO",_Captions.Caption(UID_CODE,"lbl_ECN_NO"));
			_WebOption.Add("ECNDTLM.ECN_DT",_Captions.Caption(UID_CODE,"lbl_ECN_DT"));
			_WebOption.Add("ECNDTLM.ASSM_NO",_Captions.Caption(UID_CODE,"lbl_ASSM_NO"));
			_WebOption.Add("ECNDTLM.ECN_ATVT_CODE",_Captions.Caption(UID_CODE,"lbl_ECN_ATVT_CODE"));
			_WebOption.Add("ECNDTLM.ITEM_NO",_Captions.Caption(UID_CODE,"lbl_ITEM_NO"));
			_WebOption.Add("ECNDTLM.UOM_ENG",_Captions.Caption(UID_CODE,"lbl_UOM_ENG"));
			_WebOption.Add("ECNDTLM.ECN_REFX",_Captions.Caption(UID_CODE,"lbl_ECN_REFX"));
			_WebOption.Add("ECNDTLM.ECN_LOCX",_Captions.Caption(UID_CODE,"lbl_ECN_LOCX"));
			_WebOption.Add("ECNDTLM.ECN_RMKS",_Captions.Caption(UID_CODE,"lbl_ECN_RMKS"));
			// Lookup box for the list, reading through the QDD02805B definition and tied to the
			// column chooser.
			_WebLookup.UGET_CODE = "QDD02805B";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
			_WebLookup.XWebOption = _WebOption; 
			oWindow.AddLookUp(_WebLookup); 
			// The option, dependency and custom-field helpers are created here but processed
			// later. Options are processed right after the ECN_ATVT_CODE control, custom fields
			// after the last fixed control, and dependencies after every control has been added.
			XOption objOption = new XOption();
			objOption.UID_CODE = UID_CODE;
			objOption.Trans = Trans;
			XDepend objDepend = new XDepend();
			objDepend.UID_CODE = UID_CODE;
			objDepend.Trans = Trans;
			ZZCDF objZZCDF = new ZZCDF();
			objZZCDF.UID_CODE = UID_CODE;
			objZZCDF.Trans = Trans;
			oXForm = new XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName;
			// Txt_ECNDTLM_ECN_NO.
			objECNDTLM_ECN_NO.Name = "Txt_ECNDTLM_ECN_NO";
			objECNDTLM_ECN_NO.OnBlurEvents = "";
			objECNDTLM_ECN_NO.Length = 12;
			objECNDTLM_ECN_NO.Height = 0;
			objECNDTLM_ECN_NO.Decimal_Point = 0;
			objECNDTLM_ECN_NO.STATUS_CODE = "";
			// ECN_NO, ASSM_NO, ITEM_NO, ENG_QPE and UOM_ENG are the only compulsory fixed fields.
			objECNDTLM_ECN_NO.Compulsory = true;
			objECNDTLM_ECN_NO.Caption = _Captions.Caption(UID_CODE,"lbl_ECN_NO");
			objECNDTLM_ECN_NO.COLSPAN = 1;
			objECNDTLM_ECN_NO.ROWSPAN = 1;
			// Index steps by 1000 per fixed field, from 102000 here to 120000 for ECN_RMKS. The
			// hidden directory box later takes 102002, and custom fields take their ORDINAL.
			objECNDTLM_ECN_NO.Index = 102000;
			objECNDTLM_ECN_NO.NEW_LINE = true;
			objECNDTLM_ECN_NO.NEW_CELL = true;
			objECNDTLM_ECN_NO.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_ECN_NO);
			// Txt_ECNDTLM_SERIAL_NO.
			objECNDTLM_SERIAL_NO.Name = "Txt_ECNDTLM_SERIAL_NO";
			objECNDTLM_SERIAL_NO.OnBlurEvents = "";
			// A digit box of length 5 with no decimals; setValue reads it with ToInt.
			objECNDTLM_SERIAL_NO.Length = 5;
			objECNDTLM_SERIAL_NO.Height = 0;
			objECNDTLM_SERIAL_NO.Decimal_Point = 0;
			objECNDTLM_SERIAL_NO.STATUS_CODE = "";
			objECNDTLM_SERIAL_NO.Compulsory = false;
			objECNDTLM_SERIAL_NO.Caption = _Captions.Caption(UID_CODE,"lbl_SERIAL_NO");
			objECNDTLM_SERIAL_NO.COLSPAN = 1;
			objECNDTLM_SERIAL_NO.ROWSPAN = 1;
			objECNDTLM_SERIAL_NO.Index = 103000;
			objECNDTLM_SERIAL_NO.NEW_LINE = false;
			objECNDTLM_SERIAL_NO.NEW_CELL = true;
			objECNDTLM_SERIAL_NO.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_SERIAL_NO);
			// Txt_ECNDTLM_ECN_DT.
			objECNDTLM_ECN_DT.Name = "Txt_ECNDTLM_ECN_DT";
			objECNDTLM_ECN_DT.OnBlurEvents = "";
			objECNDTLM_ECN_DT.Length = 16;
			objECNDTLM_ECN_DT.Height = 0;
			objECNDTLM_ECN_DT.Decimal_Point = 0;
			// Hidden but still bound: setValue reads it (or the request override), and getValue
			// writes both it and XECN_DT.
			objECNDTLM_ECN_DT.STATUS_CODE = "HIDDEN";
			objECNDTLM_ECN_DT.Compulsory = false;
			objECNDTLM_ECN_DT.Caption = _Captions.Caption(UID_CODE,"lbl_ECN_DT");
			objECNDTLM_ECN_DT.COLSPAN = 1;
			objECNDTLM_ECN_DT.ROWSPAN = 1;
			objECNDTLM_ECN_DT.Index = 104000;
			objECNDTLM_ECN_DT.NEW_LINE = true;
			objECNDTLM_ECN_DT.NEW_CELL = true;
			objECNDTLM_ECN_DT.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_ECN_DT);
			// Txt_ECNDTLM_ASSM_NO.
			objECNDTLM_ASSM_NO.Name = "Txt_ECNDTLM_ASSM_NO";
			objECNDTLM_ASSM_NO.OnBlurEvents = "";
			objECNDTLM_ASSM_NO.Length = 18;
			objECNDTLM_ASSM_NO.Height = 0;
			objECNDTLM_ASSM_NO.Decimal_Point = 0;
			// Status ADDNEW, unlike the ADDNEW,UPDATE fields ECN_ATVT_CODE, ENG_QPE, ECN_REFX,
			// ECN_LOCX and ECN_RMKS.
			objECNDTLM_ASSM_NO.STATUS_CODE = "ADDNEW";
			objECNDTLM_ASSM_NO.Compulsory = true;
			objECNDTLM_ASSM_NO.Caption = _Captions.Caption(UID_CODE,"lbl_ASSM_NO");
			objECNDTLM_ASSM_NO.COLSPAN = 1;
			objECNDTLM_ASSM_NO.ROWSPAN = 1;
			objECNDTLM_ASSM_NO.Index = 105000;
			objECNDTLM_ASSM_NO.NEW_LINE = true;
			objECNDTLM_ASSM_NO.NEW_CELL = true;
			objECNDTLM_ASSM_NO.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_ASSM_NO);
			// The browser is attached after AddObject. It browses BXD20282A with PARTBLM.ITEM_NO
			// as its active field.
			objECNDTLM_ASSM_NO.Browser = objECNDTLM_ASSM_NOBrw;
			objECNDTLM_ASSM_NOBrw.UGET_CODE = "BXD20282A";
			objECNDTLM_ASSM_NOBrw.Data_Viewer = ""; 
			objECNDTLM_ASSM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			// Only the last OnBlurEvents assignment on this line remains, so leaving the field
			// calls RefreshData('BXD20282A','VIEW',...).
			objECNDTLM_ASSM_NO.OnBlurEvents = "RefreshData('BXD20282A','XREF','Txt_ECNDTLM_ASSM_NO');";objECNDTLM_ASSM_NO.OnBlurEvents = "RefreshData('BXD20282A','VIEW','Txt_ECNDTLM_ASSM_NO');";objECNDTLM_ASSM_NO.UGET_CODE = "BXD20282A";
			// Txt_VARIABLE_ASSM_NAME01.
			objVARIABLE_ASSM_NAME01.Name = "Txt_VARIABLE_ASSM_NAME01";
			objVARIABLE_ASSM_NAME01.OnBlurEvents = "";
			objVARIABLE_ASSM_NAME01.Length = 40;
			objVARIABLE_ASSM_NAME01.Height = 0;
			objVARIABLE_ASSM_NAME01.Decimal_Point = 0;
			// The assembly and item name and unit controls have an empty STATUS_CODE and no
			// browser, but setValue and getValue still carry their values.
			objVARIABLE_ASSM_NAME01.STATUS_CODE = "";
			objVARIABLE_ASSM_NAME01.Compulsory = false;
			objVARIABLE_ASSM_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_ASSM_NAME01");
			// COLSPAN 4 is used for the four name controls, ECN_ATVT_CODE, ECN_LOCX and ECN_RMKS;
			// every other fixed control spans 1.
			objVARIABLE_ASSM_NAME01.COLSPAN = 4;
			objVARIABLE_ASSM_NAME01.ROWSPAN = 1;
			objVARIABLE_ASSM_NAME01.Index = 106000;
			objVARIABLE_ASSM_NAME01.NEW_LINE = false;
			objVARIABLE_ASSM_NAME01.NEW_CELL = true;
			objVARIABLE_ASSM_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ASSM_NAME01);
			// Txt_VARIABLE_ASSM_UOM.
			objVARIABLE_ASSM_UOM.Name = "Txt_VARIABLE_ASSM_UOM";
			objVARIABLE_ASSM_UOM.OnBlurEvents = "";
			objVARIABLE_ASSM_UOM.Length = 6;
			objVARIABLE_ASSM_UOM.Height = 0;
			objVARIABLE_ASSM_UOM.Decimal_Point = 0;
			objVARIABLE_ASSM_UOM.STATUS_CODE = "";
			objVARIABLE_ASSM_UOM.Compulsory = false;
			objVARIABLE_ASSM_UOM.Caption = _Captions.Caption(UID_CODE,"lbl_ASSM_UOM");
			objVARIABLE_ASSM_UOM.COLSPAN = 1;
			objVARIABLE_ASSM_UOM.ROWSPAN = 1;
			objVARIABLE_ASSM_UOM.Index = 107000;
			objVARIABLE_ASSM_UOM.NEW_LINE = true;
			objVARIABLE_ASSM_UOM.NEW_CELL = true;
			objVARIABLE_ASSM_UOM.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ASSM_UOM);
			// Txt_VARIABLE_ASSM_NAME02.
			objVARIABLE_ASSM_NAME02.Name = "Txt_VARIABLE_ASSM_NAME02";
			objVARIABLE_ASSM_NAME02.OnBlurEvents = "";
			objVARIABLE_ASSM_NAME02.Length = 40;
			objVARIABLE_ASSM_NAME02.Height = 0;
			objVARIABLE_ASSM_NAME02.Decimal_Point = 0;
			objVARIABLE_ASSM_NAME02.STATUS_CODE = "";
			objVARIABLE_ASSM_NAME02.Compulsory = false;
			objVARIABLE_ASSM_NAME02.Caption = _Captions.Caption(UID_CODE,"lbl_ASSM_NAME02");
			objVARIABLE_ASSM_NAME02.COLSPAN = 4;
			objVARIABLE_ASSM_NAME02.ROWSPAN = 1;
			objVARIABLE_ASSM_NAME02.Index = 108000;
			objVARIABLE_ASSM_NAME02.NEW_LINE = false;
			objVARIABLE_ASSM_NAME02.NEW_CELL = true;
			objVARIABLE_ASSM_NAME02.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ASSM_NAME02);
			// Txt_ECNDTLM_ECN_ATVT_CODE.
			objECNDTLM_ECN_ATVT_CODE.Name = "Txt_ECNDTLM_ECN_ATVT_CODE";
			objECNDTLM_ECN_ATVT_CODE.OnBlurEvents = "";
			objECNDTLM_ECN_ATVT_CODE.Length = 12;
			objECNDTLM_ECN_ATVT_CODE.Height = 0;
			objECNDTLM_ECN_ATVT_CODE.Decimal_Point = 0;
			// Option control whose list is filled from OPT_ECN_OPER just below.
			objECNDTLM_ECN_ATVT_CODE.STATUS_CODE = "ADDNEW,UPDATE";
			objECNDTLM_ECN_ATVT_CODE.Compulsory = false;
			objECNDTLM_ECN_ATVT_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_ECN_ATVT_CODE");
			objECNDTLM_ECN_ATVT_CODE.COLSPAN = 4;
			objECNDTLM_ECN_ATVT_CODE.ROWSPAN = 1;
			objECNDTLM_ECN_ATVT_CODE.Index = 109000;
			objECNDTLM_ECN_ATVT_CODE.NEW_LINE = true;
			objECNDTLM_ECN_ATVT_CODE.NEW_CELL = true;
			objECNDTLM_ECN_ATVT_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_ECN_ATVT_CODE);
			// OPT_ECN_OPER.
			objOption.OPT_CODE = "OPT_ECN_OPER";
			// Process loads the OPT_ECN_OPER choices. The control is already in the form when its
			// Option list is set.
			objOption.Process();
			objECNDTLM_ECN_ATVT_CODE.Option = objOption.Option;
			// Txt_ECNDTLM_ITEM_NO.
			objECNDTLM_ITEM_NO.Name = "Txt_ECNDTLM_ITEM_NO";
			objECNDTLM_ITEM_NO.OnBlurEvents = "";
			objECNDTLM_ITEM_NO.Length = 18;
			objECNDTLM_ITEM_NO.Height = 0;
			objECNDTLM_ITEM_NO.Decimal_Point = 0;
			objECNDTLM_ITEM_NO.STATUS_CODE = "ADDNEW";
			objECNDTLM_ITEM_NO.Compulsory = true;
			objECNDTLM_ITEM_NO.Caption = _Captions.Caption(UID_CODE,"lbl_ITEM_NO");
			objECNDTLM_ITEM_NO.COLSPAN = 1;
			objECNDTLM_ITEM_NO.ROWSPAN = 1;
			objECNDTLM_ITEM_NO.Index = 110000;
			objECNDTLM_ITEM_NO.NEW_LINE = true;
			objECNDTLM_ITEM_NO.NEW_CELL = true;
			// The only fixed field with LINE_REVEAL true.
			objECNDTLM_ITEM_NO.LINE_REVEAL = true;
			oXForm.AddObject(objECNDTLM_ITEM_NO);
			objECNDTLM_ITEM_NO.Browser = objECNDTLM_ITEM_NOBrw;
			// The browser uses UGET0007A, and the XREF blur text on the next line names the same
			// code.
			objECNDTLM_ITEM_NOBrw.UGET_CODE = "UGET0007A";
			objECNDTLM_ITEM_NOBrw.Data_Viewer = ""; 
			objECNDTLM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			// As with ASSM_NO, only the last OnBlurEvents assignment remains. Blur therefore calls
			// RefreshData('BXD20283A','VIEW',...) while UGET_CODE stays UGET0007A.
			objECNDTLM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0007A','XREF','Txt_ECNDTLM_ITEM_NO');";objECNDTLM_ITEM_NO.OnBlurEvents = "RefreshData('BXD20283A','VIEW','Txt_ECNDTLM_ITEM_NO');";objECNDTLM_ITEM_NO.UGET_CODE = "UGET0007A";
			// Txt_VARIABLE_ITEM_NAME01.
			objVARIABLE_ITEM_NAME01.Name = "Txt_VARIABLE_ITEM_NAME01";
			objVARIABLE_ITEM_NAME01.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME01.Length = 40;
			objVARIABLE_ITEM_NAME01.Height = 0;
			objVARIABLE_ITEM_NAME01.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME01.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME01.Compulsory = false;
			objVARIABLE_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_ITEM_NAME01");
			objVARIABLE_ITEM_NAME01.COLSPAN = 4;
			objVARIABLE_ITEM_NAME01.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME01.Index = 111000;
			objVARIABLE_ITEM_NAME01.NEW_LINE = false;
			objVARIABLE_ITEM_NAME01.NEW_CELL = true;
			objVARIABLE_ITEM_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME01);
			// Txt_VARIABLE_UOM_CODE.
			objVARIABLE_UOM_CODE.Name = "Txt_VARIABLE_UOM_CODE";
			objVARIABLE_UOM_CODE.OnBlurEvents = "";
			objVARIABLE_UOM_CODE.Length = 6;
			objVARIABLE_UOM_CODE.Height = 0;
			objVARIABLE_UOM_CODE.Decimal_Point = 0;
			objVARIABLE_UOM_CODE.STATUS_CODE = "";
			objVARIABLE_UOM_CODE.Compulsory = false;
			objVARIABLE_UOM_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UOM_CODE");
			objVARIABLE_UOM_CODE.COLSPAN = 1;
			objVARIABLE_UOM_CODE.ROWSPAN = 1;
			objVARIABLE_UOM_CODE.Index = 112000;
			objVARIABLE_UOM_CODE.NEW_LINE = true;
			objVARIABLE_UOM_CODE.NEW_CELL = true;
			objVARIABLE_UOM_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_UOM_CODE);
			// Txt_VARIABLE_ITEM_NAME02.
			objVARIABLE_ITEM_NAME02.Name = "Txt_VARIABLE_ITEM_NAME02";
			objVARIABLE_ITEM_NAME02.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME02.Length = 40;
			objVARIABLE_ITEM_NAME02.Height = 0;
			objVARIABLE_ITEM_NAME02.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME02.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME02.Compulsory = false;
			objVARIABLE_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE,"lbl_ITEM_NAME02");
			objVARIABLE_ITEM_NAME02.COLSPAN = 4;
			objVARIABLE_ITEM_NAME02.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME02.Index = 113000;
			objVARIABLE_ITEM_NAME02.NEW_LINE = false;
			objVARIABLE_ITEM_NAME02.NEW_CELL = true;
			objVARIABLE_ITEM_NAME02.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME02);
			// Txt_ECNDTLM_ENG_QPE.
			objECNDTLM_ENG_QPE.Name = "Txt_ECNDTLM_ENG_QPE";
			objECNDTLM_ENG_QPE.OnBlurEvents = "";
			objECNDTLM_ENG_QPE.Length = 18;
			objECNDTLM_ENG_QPE.Height = 0;
			// ENG_QPE, UOM_XCHG and QTY_PER are float boxes with 7 decimals; setValue reads each
			// one with ToDecimal.
			objECNDTLM_ENG_QPE.Decimal_Point = 7;
			objECNDTLM_ENG_QPE.STATUS_CODE = "ADDNEW,UPDATE";
			objECNDTLM_ENG_QPE.Compulsory = true;
			objECNDTLM_ENG_QPE.Caption = _Captions.Caption(UID_CODE,"lbl_ENG_QPE");
			objECNDTLM_ENG_QPE.COLSPAN = 1;
			objECNDTLM_ENG_QPE.ROWSPAN = 1;
			objECNDTLM_ENG_QPE.Index = 114000;
			objECNDTLM_ENG_QPE.NEW_LINE = true;
			objECNDTLM_ENG_QPE.NEW_CELL = true;
			objECNDTLM_ENG_QPE.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_ENG_QPE);
			// Txt_ECNDTLM_UOM_ENG.
			objECNDTLM_UOM_ENG.Name = "Txt_ECNDTLM_UOM_ENG";
			objECNDTLM_UOM_ENG.OnBlurEvents = "";
			objECNDTLM_UOM_ENG.Length = 6;
			objECNDTLM_UOM_ENG.Height = 0;
			objECNDTLM_UOM_ENG.Decimal_Point = 0;
			objECNDTLM_UOM_ENG.STATUS_CODE = "";
			objECNDTLM_UOM_ENG.Compulsory = true;
			objECNDTLM_UOM_ENG.Caption = _Captions.Caption(UID_CODE,"lbl_UOM_ENG");
			objECNDTLM_UOM_ENG.COLSPAN = 1;
			objECNDTLM_UOM_ENG.ROWSPAN = 1;
			objECNDTLM_UOM_ENG.Index = 115000;
			objECNDTLM_UOM_ENG.NEW_LINE = false;
			objECNDTLM_UOM_ENG.NEW_CELL = true;
			objECNDTLM_UOM_ENG.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_UOM_ENG);
			objECNDTLM_UOM_ENG.Browser = objECNDTLM_UOM_ENGBrw;
			// Units browser with UGET_CODE UOM_CODE and UOMTBLM.UOM_CODE as its active field. Here
			// blur runs only the XREF refresh.
			objECNDTLM_UOM_ENGBrw.UGET_CODE = "UOM_CODE";
			objECNDTLM_UOM_ENGBrw.Data_Viewer = ""; 
			objECNDTLM_UOM_ENGBrw.ACTIVE_FIELD = "UOMTBLM.UOM_CODE";
			objECNDTLM_UOM_ENG.OnBlurEvents = "RefreshData('UOM_CODE','XREF','Txt_ECNDTLM_UOM_ENG');";objECNDTLM_UOM_ENG.UGET_CODE = "UOM_CODE";
			// Txt_ECNDTLM_UOM_XCHG.
			objECNDTLM_UOM_XCHG.Name = "Txt_ECNDTLM_UOM_XCHG";
			objECNDTLM_UOM_XCHG.OnBlurEvents = "";
			objECNDTLM_UOM_XCHG.Length = 15;
			objECNDTLM_UOM_XCHG.Height = 0;
			objECNDTLM_UOM_XCHG.Decimal_Point = 7;
			objECNDTLM_UOM_XCHG.STATUS_CODE = "";
			objECNDTLM_UOM_XCHG.Compulsory = false;
			objECNDTLM_UOM_XCHG.Caption = _Captions.Caption(UID_CODE,"lbl_UOM_XCHG");
			objECNDTLM_UOM_XCHG.COLSPAN = 1;
			objECNDTLM_UOM_XCHG.ROWSPAN = 1;
			objECNDTLM_UOM_XCHG.Index = 116000;
			objECNDTLM_UOM_XCHG.NEW_LINE = false;
			objECNDTLM_UOM_XCHG.NEW_CELL = true;
			objECNDTLM_UOM_XCHG.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_UOM_XCHG);
			// Txt_ECNDTLM_QTY_PER.
			objECNDTLM_QTY_PER.Name = "Txt_ECNDTLM_QTY_PER";
			objECNDTLM_QTY_PER.OnBlurEvents = "";
			objECNDTLM_QTY_PER.Length = 18;
			objECNDTLM_QTY_PER.Height = 0;
			objECNDTLM_QTY_PER.Decimal_Point = 7;
			// Hidden, but setValue and getValue still copy it both ways.
			objECNDTLM_QTY_PER.STATUS_CODE = "HIDDEN";
			objECNDTLM_QTY_PER.Compulsory = false;
			objECNDTLM_QTY_PER.Caption = _Captions.Caption(UID_CODE,"lbl_QTY_PER");
			objECNDTLM_QTY_PER.COLSPAN = 1;
			objECNDTLM_QTY_PER.ROWSPAN = 1;
			objECNDTLM_QTY_PER.Index = 117000;
			objECNDTLM_QTY_PER.NEW_LINE = true;
			objECNDTLM_QTY_PER.NEW_CELL = true;
			objECNDTLM_QTY_PER.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_QTY_PER);
			// Txt_ECNDTLM_ECN_REFX.
			objECNDTLM_ECN_REFX.Name = "Txt_ECNDTLM_ECN_REFX";
			objECNDTLM_ECN_REFX.OnBlurEvents = "";
			objECNDTLM_ECN_REFX.Length = 15;
			objECNDTLM_ECN_REFX.Height = 0;
			objECNDTLM_ECN_REFX.Decimal_Point = 0;
			objECNDTLM_ECN_REFX.STATUS_CODE = "ADDNEW,UPDATE";
			objECNDTLM_ECN_REFX.Compulsory = false;
			objECNDTLM_ECN_REFX.Caption = _Captions.Caption(UID_CODE,"lbl_ECN_REFX");
			objECNDTLM_ECN_REFX.COLSPAN = 1;
			objECNDTLM_ECN_REFX.ROWSPAN = 1;
			objECNDTLM_ECN_REFX.Index = 118000;
			objECNDTLM_ECN_REFX.NEW_LINE = true;
			objECNDTLM_ECN_REFX.NEW_CELL = true;
			objECNDTLM_ECN_REFX.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_ECN_REFX);
			// Txt_ECNDTLM_ECN_LOCX.
			objECNDTLM_ECN_LOCX.Name = "Txt_ECNDTLM_ECN_LOCX";
			objECNDTLM_ECN_LOCX.OnBlurEvents = "";
			objECNDTLM_ECN_LOCX.Length = 30;
			objECNDTLM_ECN_LOCX.Height = 0;
			objECNDTLM_ECN_LOCX.Decimal_Point = 0;
			objECNDTLM_ECN_LOCX.STATUS_CODE = "ADDNEW,UPDATE";
			objECNDTLM_ECN_LOCX.Compulsory = false;
			objECNDTLM_ECN_LOCX.Caption = _Captions.Caption(UID_CODE,"lbl_ECN_LOCX");
			objECNDTLM_ECN_LOCX.COLSPAN = 4;
			objECNDTLM_ECN_LOCX.ROWSPAN = 1;
			objECNDTLM_ECN_LOCX.Index = 119000;
			objECNDTLM_ECN_LOCX.NEW_LINE = false;
			objECNDTLM_ECN_LOCX.NEW_CELL = true;
			objECNDTLM_ECN_LOCX.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_ECN_LOCX);
			// Txt_ECNDTLM_ECN_RMKS.
			objECNDTLM_ECN_RMKS.Name = "Txt_ECNDTLM_ECN_RMKS";
			objECNDTLM_ECN_RMKS.OnBlurEvents = "";
			objECNDTLM_ECN_RMKS.Length = 80;
			objECNDTLM_ECN_RMKS.Height = 0;
			objECNDTLM_ECN_RMKS.Decimal_Point = 0;
			objECNDTLM_ECN_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
			objECNDTLM_ECN_RMKS.Compulsory = false;
			objECNDTLM_ECN_RMKS.Caption = _Captions.Caption(UID_CODE,"lbl_ECN_RMKS");
			objECNDTLM_ECN_RMKS.COLSPAN = 4;
			objECNDTLM_ECN_RMKS.ROWSPAN = 1;
			objECNDTLM_ECN_RMKS.Index = 120000;
			objECNDTLM_ECN_RMKS.NEW_LINE = true;
			objECNDTLM_ECN_RMKS.NEW_CELL = true;
			objECNDTLM_ECN_RMKS.LINE_REVEAL = false;
			oXForm.AddObject(objECNDTLM_ECN_RMKS);
			// Processing loads one row per custom field for this screen, and each row becomes a
			// control.
			objZZCDF.Process();
			AComponent theObject;
			foreach (VContexts theVCDF in objZZCDF.ZZCDFS)
			{
				// The type code picks the control: D gives a date box, L a check box, N a float
				// box, and any other code, including empty, a text box.
				if (theVCDF.getValue("CDF_TP_CODE") == "D") {
					theObject = new WebDateBox();
				} else if (theVCDF.getValue("CDF_TP_CODE") == "L") {
					theObject = new WebCheckBox();
				} else if (theVCDF.getValue("CDF_TP_CODE") == "N") {
					theObject = new WebFloatBox();
				} else {
					theObject = new WebTextBox();
				}
				// Example: a row with CDF_CODE X1, CDF_TP_CODE N, COLUMN_NULLABLE false and
				// ORDINAL 121000 yields a compulsory WebFloatBox named Txt_CDF_X1 with Index
				// 121000.
				theObject.Name = "Txt_CDF_" + theVCDF.getValue("CDF_CODE");
				theObject.Length = theVCDF.getInteger("CDF_LENGTH");
				theObject.Height = 1;
				theObject.Decimal_Point = theVCDF.getInteger("DECIMAL_POINT");
				theObject.STATUS_CODE = theVCDF.getValue("STATUS_CODE");
				theObject.Compulsory = (!(theVCDF.getBoolean("COLUMN_NULLABLE")));
				// A non-empty LABEL_ID is looked up in the screen captions; otherwise CDF_NAME01
				// is shown as it stands.
				if (theVCDF.getValue("LABEL_ID") != "") {
					theObject.Caption = _Captions.Caption(UID_CODE,theVCDF.getValue("LABEL_ID"));
				} else {
					theObject.Caption = theVCDF.getValue("CDF_NAME01");
				}
				theObject.COLSPAN = 1;
				theObject.ROWSPAN = 1;
				// Custom fields take their position from ORDINAL rather than the fixed 1000 steps.
				theObject.Index = theVCDF.getInteger("ORDINAL");
				theObject.NEW_LINE = true;
				theObject.NEW_CELL = true;
				theObject.LINE_REVEAL = false;
				// Each generated control is both kept in _ZZCDFElect and added to the form.
				_ZZCDFElect.Add(theObject);
				oXForm.AddObject(theObject);
			}
			// The security and audit captions are attached with AuthObject, and only when the
			// logged-on user holds the SECURITY_CODE right on this screen. Otherwise they stay off
			// the form, though getValue still sets their text.
			if (_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID,"SECURITY_CODE") == true) {
				// NEW_LINE is set on codes 1, 3 and 5, on USECURITY_RIGHT, and on the add and
				// change date captions. USTAGE_CODE is set false so it follows USECURITY_RIGHT.
				objECNDTLM_USECURITY_CODE1.NEW_LINE = true;
				objECNDTLM_USECURITY_CODE1.Name = "Txt_ECNDTLM_USECURITY_CODE1";
				objECNDTLM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
				oXForm.AuthObject(objECNDTLM_USECURITY_CODE1);
				objECNDTLM_USECURITY_CODE2.Name = "Txt_ECNDTLM_USECURITY_CODE2";
				objECNDTLM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
				oXForm.AuthObject(objECNDTLM_USECURITY_CODE2);
				objECNDTLM_USECURITY_CODE3.NEW_LINE = true;
				objECNDTLM_USECURITY_CODE3.Name = "Txt_ECNDTLM_USECURITY_CODE3";
				objECNDTLM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
				oXForm.AuthObject(objECNDTLM_USECURITY_CODE3);
				objECNDTLM_USECURITY_CODE4.Name = "Txt_ECNDTLM_USECURITY_CODE4";
				objECNDTLM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
				oXForm.AuthObject(objECNDTLM_USECURITY_CODE4);
				objECNDTLM_USECURITY_CODE5.NEW_LINE = true;
				objECNDTLM_USECURITY_CODE5.Name = "Txt_ECNDTLM_USECURITY_CODE5";
				objECNDTLM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
				oXForm.AuthObject(objECNDTLM_USECURITY_CODE5);
				objECNDTLM_USECURITY_CODE6.Name = "Txt_ECNDTLM_USECURITY_CODE6";
				objECNDTLM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
				oXForm.AuthObject(objECNDTLM_USECURITY_CODE6);
				objECNDTLM_USECURITY_RIGHT.NEW_LINE = true;
				objECNDTLM_USECURITY_RIGHT.Name = "Txt_ECNDTLM_USECURITY_RIGHT";
				objECNDTLM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objECNDTLM_USECURITY_RIGHT);
				objECNDTLM_USTAGE_CODE.NEW_LINE = false;
				objECNDTLM_USTAGE_CODE.Name = "Txt_ECNDTLM_USTAGE_CODE";
				objECNDTLM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
				oXForm.AuthObject(objECNDTLM_USTAGE_CODE);
				objECNDTLM_UZADD_DATE.NEW_LINE = true;
				objECNDTLM_UZADD_DATE.Name = "Txt_ECNDTLM_UZADD_DATE";
				objECNDTLM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
				oXForm.AuthObject(objECNDTLM_UZADD_DATE);
				objECNDTLM_UZADD_USER.Name = "Txt_ECNDTLM_UZADD_USER";
				objECNDTLM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
				oXForm.AuthObject(objECNDTLM_UZADD_USER);
				objECNDTLM_UZCHG_DATE.NEW_LINE = true;
				objECNDTLM_UZCHG_DATE.Name = "Txt_ECNDTLM_UZCHG_DATE";
				objECNDTLM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
				oXForm.AuthObject(objECNDTLM_UZCHG_DATE);
				objECNDTLM_UZCHG_USER.Name = "Txt_ECNDTLM_UZCHG_USER";
				objECNDTLM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
				oXForm.AuthObject(objECNDTLM_UZCHG_USER);
			}
			// Hidden directory box, added to the form with Index 102002 whatever the permission
			// result.
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
			// Attached with AuthObject outside the permission check, so it is always present with
			// the screen code as its text.
			objECNDTLM_XUID_CODE.NEW_LINE = true;
			objECNDTLM_XUID_CODE.Name = "Txt_ECNDTLM_XUID_CODE";
			objECNDTLM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			objECNDTLM_XUID_CODE.Text = "UID02805B";
			oXForm.AuthObject(objECNDTLM_XUID_CODE);
			// Processed only now, so the dependencies can refer to every fixed and custom control
			// already added.
			objDepend.Process();
			oXForm.AddXDepend(objDepend.Depends);
			oWindow.AddWebForm(oXForm);
			// List panel named Wxf, reading query QID02805B in VIEW status with 15 rows per page.
			// Its OnInit runs before WxfLook_Up is set.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02805B";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			// USQL_CODE was just set to QID02805B, so the panel is added to the window here.
			if (_WebCellsPanel.USQL_CODE != "") {
				oWindow.AddWxfPanel(_WebCellsPanel); 
			}
			oWindow.DbName = DbName;
			// Runs last, after the panels, lookup, form and list panel are attached.
			oWindow.OnInit(objHttpContext);
		}

		/// <summary>
		/// Needs OnInit to have run. It publishes view status and stage into the panels, builds the
		/// toolbar from the entity's data status, filters and processes the list, then writes the
		/// whole window to objTextWriter.
		/// </summary>
		public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			// The list panel's VIEW_STATUS and the current stage are stored under the UID02805B
			// panel entries.
			objWebPanels.setValue("UID02805B", "view_status", _WebCellsPanel.VIEW_STATUS);
			objWebPanels["UID02805B", "stage"] = ZZVIEW_STAGEU_CODE;
			// The BASIC toolbar buttons depend on the entity's DATA_STATUS_CODE, not on this
			// view's DATA_STATUS_CODE property.
			dbToolbar _oTool = new dbToolbar();
			_oTool.BTNS_CODE = "BASIC;";
			_oTool.UID_CODE = UID_CODE;
			_oTool.Trans = Trans;
			_oTool.DATA_STATUS_CODE = _UID02805BEntity.DATA_STATUS_CODE;
			_oTool.Process();
			objWebBTNS = _oTool.XWebBTNS;
			// The function and print button sets are built with the same data status; the print
			// set also receives the view stage.
			ZZBTNS objBTN_Fun = new ZZBTNS();
			objBTN_Fun.BTNS_CODE = "UID02805B_FUNS;Basic_VFS";
			objBTN_Fun.UID_CODE = UID_CODE;
			objBTN_Fun.BTN_CLASS_CODE = "FUNS";
			objBTN_Fun.Trans = Trans;
			objBTN_Fun.DATA_STATUS_CODE = _UID02805BEntity.DATA_STATUS_CODE;
			objBTN_Fun.Process();
			if (objBTN_Fun.BTNS!=null) {
			}
			ZZBTNS objBTN_PRINT = new ZZBTNS();
			objBTN_PRINT.BTNS_CODE = "ADVANCE;UID02805B";
			objBTN_PRINT.UID_CODE = UID_CODE;
			objBTN_PRINT.BTN_CLASS_CODE = "PRINT";
			objBTN_PRINT.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			objBTN_PRINT.Trans = Trans;
			objBTN_PRINT.DATA_STATUS_CODE = _UID02805BEntity.DATA_STATUS_CODE;
			objBTN_PRINT.Process();
			if (objBTN_PRINT.BTNS!=null) {
			}
			// The window receives the toolbar built by dbToolbar.
			oWindow.AddToolBar(objWebBTNS);
			// The stage caption shows the current view stage. It is on the form only if OnInit
			// added it under the security right.
			objECNDTLM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			// Writes view status and stage back into status data, under the same keys OnInit read
			// them from.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// Pointer_Value takes the entity's PK_DATA.
			_WebCellsPanel.Pointer_Value = _UID02805BEntity.PK_DATA;
			if (_WebCellsPanel.USQL_CODE != "") {
				// Limits the list to rows whose ECNDTLM.ECN_NO equals XECN_NO from the UID02805A
				// panel entries, not the UID02805B entry that getValue writes.
				_WebCellsPanel.AddSimpleWhereClause("ECNDTLM", "ECN_NO", objWebPanels["UID02805A", "XECN_NO"]);
				// Quick search applies only when both a column choice and search text are
				// non-empty.
				if (_WebOption.Text!="" && _WebLookup.Text!="") {
					// Semicolon-prefixed list of every searchable column, matching the chooser's
					// entries apart from the any-column entry.
					string ZZLOOKUP_ANY_COLUMN = 
						";ECNDTLM.ECN_NO" +
						";ECNDTLM.ECN_DT" +
						";ECNDTLM.ASSM_NO" +
						";ECNDTLM.ECN_ATVT_CODE" +
						";ECNDTLM.ITEM_NO" +
						";ECNDTLM.UOM_ENG" +
						";ECNDTLM.ECN_REFX" +
						";ECNDTLM.ECN_LOCX" +
						";ECNDTLM.ECN_RMKS";
					// Logs the chosen column text at error level under this file's tag.
					ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" + _WebOption.Text);
					// Three cases. A value containing ';' is passed as a column list under
					// ZZLOOKUP_ANY_COLUMN, and exactly ZZLOOKUP_ANY_COLUMN expands to the full
					// list above. Anything else is treated as one column with an empty first
					// argument. Example: option ECNDTLM.ITEM_NO and text A100 give
					// AddXWhereClause("", "ECNDTLM.ITEM_NO", "A100").
					if (_WebOption.Text.IndexOf(";")>=0) {
						_WebCellsPanel.AddXWhereClause(
							"ZZLOOKUP_ANY_COLUMN",
							_WebOption.Text,
							_WebLookup.Text);
					} else if (_WebOption.Text=="ZZLOOKUP_ANY_COLUMN") {
						_WebCellsPanel.AddXWhereClause(
							"ZZLOOKUP_ANY_COLUMN",
							ZZLOOKUP_ANY_COLUMN,
							_WebLookup.Text);
					} else {
						_WebCellsPanel.AddXWhereClause(
							"",
							_WebOption.Text,
							_WebLookup.Text);
					}
				}
			}
			// Runs after the ECN_NO filter and any search clause have been added.
			_WebCellsPanel.Process();
			// Before rendering, the window receives status data, the screen code, an empty
			// template, the context and the Exceptions list.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02805B";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = this.Exceptions; 
			oWindow.Render(objTextWriter);
		}

		/// <summary>
		/// Replacing the entity changes what setValue fills, what getValue shows, and what Render
		/// uses for data status and PK_DATA.
		/// </summary>
		public UID02805BE Entity
		{
			get {
				return _UID02805BEntity;
			}
			set {
				_UID02805BEntity = value; 
			}
		}

		/// <summary>
		/// The list panel, so that ACTIVETAB can restore its view status.
		/// </summary>
		public WebCellsPanel WxfPanel
		{
			get {
				return _WebCellsPanel;
			}
		}

		/// <summary>
		/// Search text read by Render's quick search; it must be set before Render to apply.
		/// </summary>
		public string ZZLookup
		{
			get {
				return _WebLookup.Text;
			}
			set {
				_WebLookup.Text = value;
			}
		}

		/// <summary>
		/// Column choice for Render's quick search: a single column, ZZLOOKUP_ANY_COLUMN, or a
		/// ';'-separated list.
		/// </summary>
		public string ZZWebOption
		{
			get {
				return _WebOption.Text;
			}
			set {
				_WebOption.Text = value;
			}
		}

		/// <summary>
		/// Setting this before OnInit has no lasting effect, because OnInit replaces the panels
		/// with the dbTab set.
		/// </summary>
		public WebPanels ZZPanels
		{
			get {
				return objWebPanels;
			}
			set {
				objWebPanels = value;
			}
		} 

		/// <summary>
		/// OnInit overwrites this with ZZGeneral.DbName(), then uses it for Trans, live management,
		/// captions, lookup, form and list panel.
		/// </summary>
		public string DbName
		{
			get {
				return _DbName;
			}
			set {
				_DbName = value;
			}
		}

		/// <summary>
		/// Filled from status data in OnInit. It names the live block read for LOGON_ID and
		/// LOGON_LANG and is given to the converter and the window.
		/// </summary>
		public string ZZLiveBlock
		{
			get {
				return _ZZLiveBlock;
			}
			set {
				_ZZLiveBlock = value;
			}
		}

		/// <summary>
		/// Set in OnInit from the live block and used for the SECURITY_CODE access check.
		/// </summary>
		public string ZZLOGON_ID
		{
			get {
				return _ZZLOGON_ID;
			}
			set {
				_ZZLOGON_ID = value;
			}
		}

		/// <summary>
		/// Filled from the status data key ZZEventOpts in OnInit.
		/// </summary>
		public string ZZEventOpts
		{
			get {
				return _ZZEventOpts;
			}
			set {
				_ZZEventOpts = value;
			}
		}
 
		/// <summary>
		/// Read from status data in OnInit and written back in Render, which also passes it to the
		/// window and list panel.
		/// </summary>
		public string ZZVIEW_STATUS_CODE
		{
			get {
				return _ZZVIEW_STATUS_CODE;
			}
			set {
				_ZZVIEW_STATUS_CODE = value;
			}
		}

		/// <summary>
		/// Same round trip as ZZVIEW_STATUS_CODE. Render also shows it in the stage caption and
		/// passes it to the print buttons and list panel.
		/// </summary>
		public string ZZVIEW_STAGEU_CODE
		{
			get {
				return _ZZVIEW_STAGEU_CODE;
			}
			set {
				_ZZVIEW_STAGEU_CODE = value;
			}
		}

		/// <summary>
		/// Filled from the status data key ZZEventStatus in OnInit.
		/// </summary>
		public string ZZEventStatus
		{
			get {
				return _ZZEventStatus;
			}
			set {
				_ZZEventStatus = value;
			}
		}

		/// <summary>
		/// Filled from the status data key ZZEventStage in OnInit.
		/// </summary>
		public string ZZEventStage
		{
			get {
				return _ZZEventStage;
			}
			set {
				_ZZEventStage = value;
			}
		}

		/// <summary>
		/// Filled from status data in OnInit and handed to the list panel in Render.
		/// </summary>
		public string ZZEventArgs
		{
			get {
				return _ZZEventArgs;
			}
			set {
				_ZZEventArgs = value;
			}
		}

		/// <summary>
		/// Takes the status data value, or the live block's LOGON_LANG when status data gives an
		/// empty string, and is passed to the window.
		/// </summary>
		public string LOGON_LANG
		{
			get {
				return _LOGON_LANG;
			}
			set {
				_LOGON_LANG = value;
			}
		}

		/// <summary>
		/// Plain stored value, empty by default.
		/// </summary>
		public string ATVT_CODE
		{
			get {
				return _ATVT_CODE;
			}
			set {
				_ATVT_CODE = value;
			}
		} 

		/// <summary>
		/// Starts as NONE; Render's buttons read the entity's DATA_STATUS_CODE instead.
		/// </summary>
		public string DATA_STATUS_CODE
		{
			get {
				return _DATA_STATUS_CODE;
			}
			set {
				_DATA_STATUS_CODE = value;
			}
		}
    }
}
