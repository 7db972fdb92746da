/*
 * Builds one posted-back HTML page and reads its next post. XStatus, dbTab and Window.OnInit load
 * the status fields, the ZZPanels text and the control values from the request, and ZZBTNS selects
 * toolbar rows. Window.Render writes these back as hidden inputs, followed by the toolbar,
 * messages, lookup, form and list, together with the script whose functions fill the event fields
 * and submit. What Render writes is what those readers take from the next request, so the field
 * names on both sides must match.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
  /// <summary>
  /// The page's status fields, read from the request and written back as hidden inputs.
  /// </summary>
  public class XStatus : VContexts
  {
    /// <summary>
    /// These names must match the hidden inputs Window.Render writes from WindowsStatus.Names, and
    /// the script addresses f.ZZEventArgs, f.ZZEventStatus, f.ZZEventOpts and f.ZZVIEW_STATUS_CODE
    /// through them.
    /// </summary>
    private static readonly string[] FIELDS = { "ZZLiveBlock", "LOGON_LANG", "ZZEventArgs", "ZZEventOpts", "ZZEventStatus",
      "ZZEventStage", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };

    public void OnInit(HttpContext objHttpContext)
    {
      foreach (string cName in FIELDS)
      {
        this[cName] = objHttpContext.Request[cName];
      }
    }
  }

  /// <summary>
  /// Values the screens of one window share, by panel and key; posted as ZZPanels in the form
  /// Spliter reads: Base64 pieces of "PANEL.KEY=value" joined by '|'.
  /// </summary>
  public class WebPanels
  {
    private VContexts _Values = new VContexts();

    public WebPanels()
    {
    }
    public WebPanels(VContexts tValues)
    {
      _Values = tValues;
    }

    public string this[string cPanel, string cKey]
    {
      // Panel and key are joined by a dot, so panel A with key B is the single entry "A.B".
      get { return _Values[cPanel + "." + cKey]; }
      set { _Values[cPanel + "." + cKey] = value; }
    }

    public void setValue(string cPanel, string cKey, VContexts tValues)
    {
      // The nested values are stored as Join text, so ToString Base64-encodes them a second time;
      // getVContexts reads them back with Load.
      this[cPanel, cKey] = Spliter.Join(tValues);
    }
    public VContexts getVContexts(string cPanel, string cKey)
    {
      return Load(this[cPanel, cKey]);
    }

    public static VContexts Load(string cText)
    {
      Spliter tSpliter = new Spliter(cText);
      tSpliter.DecodeBase64 = true;
      // Empty text gives no values, a piece that is not Base64 makes Convert.FromBase64String
      // throw FormatException, and a decoded piece with no '=' or with '=' at its start is
      // dropped.
      tSpliter.Split();
      return tSpliter.Values;
    }

    public override string ToString()
    {
      return Spliter.Join(_Values);
    }
  }

  /// <summary>
  /// Restores the window's panels from the posted ZZPanels.
  /// </summary>
  public class dbTab : ZZComponent
  {
    private WebPanels _Panels = new WebPanels();

    public WebPanels Panels
    {
      get { return _Panels; }
    }

    public void Create()
    {
      // XRequest gives "" when there is no request or no ZZPanels field, which loads an empty set
      // of panels.
      _Panels = new WebPanels(WebPanels.Load(ZZGeneral.XRequest("ZZPanels")));
    }
  }

  /// <summary>
  /// Toolbar buttons: rows of ZZBTNS.
  /// </summary>
  public class WebBTNS : List<VContexts>
  {
  }

  /// <summary>
  /// The buttons of the ';'-list of BTNS_CODE, in ORDINAL order, of BTN_CLASS_CODE when it is set,
  /// and that need no data status or the one of DATA_STATUS_CODE.
  /// </summary>
  public class ZZBTNS : ZZComponent
  {
    private string _BTNS_CODE = "";
    private string _BTN_CLASS_CODE = "";
    private string _VIEW_STAGEU_CODE = "";
    private string _DATA_STATUS_CODE = "";
    private WebBTNS _BTNS = new WebBTNS();

    public string BTNS_CODE
    {
      get { return _BTNS_CODE; }
      set { _BTNS_CODE = value; }
    }
    public string BTN_CLASS_CODE
    {
      get { return _BTN_CLASS_CODE; }
      set { _BTN_CLASS_CODE = value; }
    }
    public string VIEW_STAGEU_CODE
    {
      get { return _VIEW_STAGEU_CODE; }
      set { _VIEW_STAGEU_CODE = value; }
    }
    public string DATA_STATUS_CODE
    {
      get { return _DATA_STATUS_CODE; }
      set { _DATA_STATUS_CODE = value; }
    }
    public WebBTNS BTNS
    {
      get { return _BTNS; }
    }

    public void Process()
    {
      _BTNS = new WebBTNS();
      // Each code of the list is queried in turn, so "A;B" gives A's buttons by ORDINAL and then
      // B's; an empty BTNS_CODE still runs one query, for the code "".
      foreach (string cCode in _BTNS_CODE.Split(';'))
      {
        foreach (VContexts tRow in Select("BTN_CODE, BTN_CLASS_CODE, LABEL_ID, EVENT_ARGS, EVENT_STATUS, VIEW_STATUS_CODE, DATA_STATUS_CODE",
          "ZZBTNS", "WHERE BTNS_CODE = @p0 ORDER BY ORDINAL", cCode))
        {
          // An empty BTN_CLASS_CODE accepts every class, and a row with an empty DATA_STATUS_CODE
          // is kept for any data status; the row's VIEW_STATUS_CODE is checked later, when
          // Window.Render draws the toolbar.
          if ((_BTN_CLASS_CODE == "" || tRow["BTN_CLASS_CODE"] == _BTN_CLASS_CODE) && (tRow["DATA_STATUS_CODE"] == "" || tRow["DATA_STATUS_CODE"] == _DATA_STATUS_CODE))
          {
            _BTNS.Add(tRow);
          }
        }
      }
    }
  }

  public class dbToolbar : ZZBTNS
  {
    public WebBTNS XWebBTNS
    {
      get { return BTNS; }
    }
  }

  /// <summary>
  /// The quick search: a text, the column option XWebOption, and a button that posts RETRIEVE;LOOKUP.
  /// </summary>
  public class WebLookup : ZZComponent
  {
    private string _Name = "Txt_Quick_Lookup";
    private string _UGET_CODE = "";
    private string _Text = "";
    private WebOption _XWebOption = new WebOption();

    public string Name
    {
      get { return _Name; }
    }
    public string UGET_CODE
    {
      get { return _UGET_CODE; }
      set { _UGET_CODE = value; }
    }
    public string Text
    {
      get { return _Text; }
      // Null becomes "", so Render always has a string to encode.
      set { _Text = value ?? ""; }
    }
    public WebOption XWebOption
    {
      get { return _XWebOption; }
      set { _XWebOption = value; }
    }

    public void Render(HtmlTextWriter objTextWriter, string cViewStatus, string cButtonCaption)
    {
      // Outside the VIEW status the text is read-only and no search button is written.
      bool bView = AComponent.Lists("VIEW", cViewStatus);
      objTextWriter.Write("<div class=\"ZZLookup\"><input type=\"text\" name=\"" + _Name + "\" value=\"" + HttpUtility.HtmlEncode(_Text) + "\"" + (bView ? "" : " readonly") + ">");
      _XWebOption.Render(objTextWriter, cViewStatus, Trans);
      if (bView)
      {
        objTextWriter.Write("<input type=\"button\" value=\"" + HttpUtility.HtmlEncode(cButtonCaption) + "\" onclick=\"ZZFire('RETRIEVE;LOOKUP','VIEW')\">");
      }
      objTextWriter.Write("</div>");
    }
  }

  /// <summary>
  /// The page: it loads the posted values into its form and lookup, and writes one HTML form that
  /// posts back to the screen.
  /// </summary>
  public class Window : ZZComponent
  {
    /// <summary>
    /// ZZFire sets the event fields and submits; ZZPick posts a row's PK_DATA in ZZEventOpts;
    /// ZZPage writes the page into the &lt;name&gt;_PAGE input WebCellsPanel renders and posts
    /// RETRIEVE; RefreshData posts DEFAULT only when the named field exists, is writable and is not
    /// hidden.
    /// </summary>
    private const string SCRIPT =
      "function ZZFire(a,s){var f=document.forms[0];f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;f.submit();}\n" +
      "function ZZPick(o){document.forms[0].ZZEventOpts.value=o;ZZFire('RETRIEVE;PICKUP','VIEW');}\n" +
      "function ZZPage(n,p){document.forms[0][n+'_PAGE'].value=p;ZZFire('RETRIEVE','VIEW');}\n" +
      "function RefreshData(u,m,n){var f=document.forms[0],e=f[n];if(e&&!e.readOnly&&e.type!='hidden')ZZFire('DEFAULT',f.ZZVIEW_STATUS_CODE.value);}\n";

    private WebPanels _Panels = new WebPanels();
    /// <summary>
    /// Stays null, as _WxfPanel does, until a component is added; Render then leaves that part out.
    /// </summary>
    private WebLookup _Lookup = null;
    private XForm _Form = new XForm();
    private WebCellsPanel _WxfPanel = null;
    private WebBTNS _ToolBar = new WebBTNS();
    private string _LOGON_LANG = "";
    private string _VIEW_STATUS_CODE = "";
    private string _VIEW_STAGEU_CODE = "";
    private XStatus _WindowsStatus = new XStatus();
    private string _Template = "";
    private List<LogisticException> _Exceptions = new List<LogisticException>();

    public string LOGON_LANG
    {
      get { return _LOGON_LANG; }
      set { _LOGON_LANG = value; }
    }
    public string VIEW_STATUS_CODE
    {
      get { return _VIEW_STATUS_CODE; }
      set { _VIEW_STATUS_CODE = value; }
    }
    public string VIEW_STAGEU_CODE
    {
      get { return _VIEW_STAGEU_CODE; }
      set { _VIEW_STAGEU_CODE = value; }
    }
    public XStatus WindowsStatus
    {
      get { return _WindowsStatus; }
      set { _WindowsStatus = value; }
    }
    public string Template
    {
      get { return _Template; }
      set { _Template = value; }
    }
    public List<LogisticException> Exceptions
    {
      get { return _Exceptions; }
      set { _Exceptions = value; }
    }

    public void AddPanels(WebPanels objWebPanels)
    {
      _Panels = objWebPanels;
    }
    public void AddLookUp(WebLookup objWebLookup)
    {
      _Lookup = objWebLookup;
    }
    public void AddWebForm(XForm objXForm)
    {
      _Form = objXForm;
    }
    public void AddWxfPanel(WebCellsPanel objWebCellsPanel)
    {
      _WxfPanel = objWebCellsPanel;
    }
    public void AddToolBar(WebBTNS objWebBTNS)
    {
      _ToolBar = objWebBTNS;
    }

    /// <summary>
    /// Loads the posted values into the form's controls, the lookup and its option.
    /// </summary>
    public void OnInit(HttpContext objHttpContext)
    {
      HttpRequest tRequest = objHttpContext.Request;
      foreach (AComponent objComponent in _Form.Controls)
      {
        // A control with no field in the request, as on a first visit, keeps the Text it has.
        objComponent.Text = tRequest[objComponent.Name] ?? objComponent.Text;
      }
      if (_Lookup != null)
      {
        _Lookup.Text = tRequest[_Lookup.Name] ?? _Lookup.Text;
        _Lookup.XWebOption.Text = tRequest[_Lookup.XWebOption.Name] ?? _Lookup.XWebOption.Text;
      }
    }

    public void Render(HtmlTextWriter objTextWriter)
    {
      // Captions are loaded anew on each render through this component's Trans.
      ZZCaptions tCaptions = new ZZCaptions();
      tCaptions.DbName = DbName;
      tCaptions.Trans = Trans;
      tCaptions.LoadCaption();
      // The form posts back to UID_CODE.aspx, the screen that drew it.
      objTextWriter.Write("<!DOCTYPE html>\n<html lang=\"" + HttpUtility.HtmlEncode(_LOGON_LANG) + "\"><head><meta charset=\"utf-8\"><title>"
        + HttpUtility.HtmlEncode(tCaptions.Caption(UID_CODE, UID_CODE)) + "</title><style>tr.ZZPointer{font-weight:bold}</style><script>\n"
        + SCRIPT + "</script></head><body>\n<form method=\"post\" action=\"" + HttpUtility.HtmlEncode(UID_CODE) + ".aspx\">\n");
      foreach (string cName in _WindowsStatus.Names)
      {
        // IsPostBack is always written as 1 and every field starting with ZZEvent is written
        // empty, so an event arrives only when the script fills it; the others are echoed back as
        // read.
        string cValue = cName == "IsPostBack" ? "1" : cName.StartsWith("ZZEvent") ? "" : _WindowsStatus[cName];
        objTextWriter.Write("<input type=\"hidden\" name=\"" + cName + "\" value=\"" + HttpUtility.HtmlEncode(cValue) + "\">\n");
      }
      // ZZPanels carries the shared panel values to the next request, where dbTab.Create reads
      // them.
      objTextWriter.Write("<input type=\"hidden\" name=\"ZZPanels\" value=\"" + HttpUtility.HtmlEncode(_Panels.ToString()) + "\">\n<div class=\"ZZToolbar\">");
      foreach (VContexts tButton in _ToolBar)
      {
        // A button is drawn only when Lists accepts its VIEW_STATUS_CODE for the window's current
        // view status.
        if (AComponent.Lists(tButton["VIEW_STATUS_CODE"], _VIEW_STATUS_CODE))
        {
          // Event text is JavaScript-encoded for the string literals, then the whole call is
          // HTML-encoded for the attribute.
          objTextWriter.Write("<input type=\"button\" value=\"" + HttpUtility.HtmlEncode(tCaptions.Caption(UID_CODE, tButton["LABEL_ID"])) + "\" onclick=\""
            + HttpUtility.HtmlEncode("ZZFire('" + HttpUtility.JavaScriptStringEncode(tButton["EVENT_ARGS"]) + "','" + HttpUtility.JavaScriptStringEncode(tButton["EVENT_STATUS"]) + "')") + "\">");
        }
      }
      objTextWriter.Write("</div>\n<ul class=\"ZZExceptions\">");
      foreach (LogisticException tException in _Exceptions)
      {
        string cField = tCaptions.Caption(UID_CODE, "lbl_" + tException.Name);
        // When the caption of "lbl_" plus the name comes back unchanged, the bare name's caption
        // is used instead: for QTY, "lbl_QTY" returned as is falls back to the caption of "QTY".
        cField = cField == "lbl_" + tException.Name ? tCaptions.Caption(UID_CODE, tException.Name) : cField;
        // Refx is appended in parentheses only when it is not empty, and the whole line is
        // HTML-encoded once.
        objTextWriter.Write("<li>" + HttpUtility.HtmlEncode(cField + ": " + tCaptions.Caption(UID_CODE, tException.Logistic) + (tException.Refx != "" ? " (" + tException.Refx + ")" : "")) + "</li>");
      }
      objTextWriter.Write("</ul>\n");
      if (_Lookup != null)
      {
        _Lookup.Render(objTextWriter, _VIEW_STATUS_CODE, tCaptions.Caption(UID_CODE, "lbl_LOOKUP"));
      }
      _Form.Render(objTextWriter, _VIEW_STATUS_CODE, Trans);
      // The list is written only when a panel was added and its IsRender is set.
      if (_WxfPanel != null && _WxfPanel.IsRender)
      {
        _WxfPanel.Render(objTextWriter, tCaptions);
      }
      objTextWriter.Write("\n</form></body></html>\n");
    }
  }
}
