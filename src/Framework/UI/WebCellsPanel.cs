/*
 * Lists a query's rows a page at a time and lets a row be picked. QLite builds one statement from
 * USQL_CODE, so where clauses added before Process narrow the query that Process runs. Process
 * reads every row, gives each a PK_DATA from its key columns and settles the page, and Render
 * writes that page. The calls must run in that order, with OnInit before Process, since only
 * Process clamps the page that Render uses.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
  /// <summary>
  /// The list of a screen: the rows of its USQL_CODE statement under the where clauses added,
  /// PageSize a page. The row whose PK_DATA is Pointer_Value is marked; while the view status is
  /// one of STATUS_CODE, a click on a row posts RETRIEVE;PICKUP with its PK_DATA. VIEW_STATUS
  /// holds the PAGE shown: the one posted from a page link, else the pointer's.
  /// </summary>
  public class WebCellsPanel : ZZComponent
  {
    private string _ZZMUKI_EDITION = "";
    private string _Name = "";
    private string _USQL_CODE = "";
    private string _STATUS_CODE = "";
    private bool _IsRender = false;
    private int _PageSize = 15;
    private bool _WxfLook_Up = false;
    private VContexts _VIEW_STATUS = new VContexts();
    private string _VIEW_STATUS_CODE = "";
    private string _VIEW_STAGEU_CODE = "";
    private string _ZZEventArgs = "";
    private string _Pointer_Value = "";
    /// <summary>
    /// Built on first use and kept, so the where clauses and Make act on one statement.
    /// </summary>
    private ZZSQLStatement _Statement = null;
    private Wxf _Wxf = new Wxf();
    private int _Pages = 1;
    private XConvert _Convert = new XConvert();

    public string ZZMUKI_EDITION
    {
      get { return _ZZMUKI_EDITION; }
      set { _ZZMUKI_EDITION = value; }
    }
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    public string USQL_CODE
    {
      get { return _USQL_CODE; }
      set { _USQL_CODE = value; }
    }
    public string STATUS_CODE
    {
      get { return _STATUS_CODE; }
      set { _STATUS_CODE = value; }
    }
    public bool IsRender
    {
      get { return _IsRender; }
      set { _IsRender = value; }
    }
    public int PageSize
    {
      get { return _PageSize; }
      set { _PageSize = value; }
    }
    public bool WxfLook_Up
    {
      get { return _WxfLook_Up; }
      set { _WxfLook_Up = value; }
    }
    public VContexts VIEW_STATUS
    {
      get { return _VIEW_STATUS; }
      set { _VIEW_STATUS = value; }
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
    public string ZZEventArgs
    {
      get { return _ZZEventArgs; }
      set { _ZZEventArgs = value; }
    }
    public string Pointer_Value
    {
      get { return _Pointer_Value; }
      set { _Pointer_Value = value; }
    }

    /// <summary>
    /// Takes the page a page link posted.
    /// </summary>
    public void OnInit(HttpContext objHttpContext)
    {
      // The <Name>_PAGE input that Render writes is empty unless ZZPage fills it, so an ordinary
      // post brings an empty value here, which Process reads as 0 and replaces with the pointer's
      // page.
      _VIEW_STATUS["PAGE"] = objHttpContext.Request[_Name + "_PAGE"];
    }

    private ZZQLite QLite()
    {
      // Trans, UID_CODE and ZZLiveBlock are copied only here, at creation.
      if (_Statement == null)
      {
        _Statement = new ZZSQLStatement();
        _Statement.Trans = Trans;
        _Statement.UID_CODE = UID_CODE;
        _Statement.ZZLiveBlock = ZZLiveBlock;
        _Statement.Process(_USQL_CODE);
      }
      return _Statement.oZZQLite;
    }

    public void AddSimpleWhereClause(string cTABLE_NAME, string cCOLUMN_NAME, string cValue)
    {
      QLite().AddSimpleWhereClause(cTABLE_NAME, cCOLUMN_NAME, cValue);
    }
    public void AddXWhereClause(string cTag, string cColumns, string cText)
    {
      QLite().AddXWhereClause(cTag, cColumns, cText);
    }

    /// <summary>
    /// Reads the rows, each with the PK_DATA of its key columns, and picks the page.
    /// </summary>
    public void Process()
    {
      ZZQLite tQLite = QLite();
      tQLite.Make();
      _Wxf = new Wxf();
      _Wxf.XDeclareStart();
      // One primary-key flag per mapping, in mapping order; the row loop pairs flag i with reader
      // field i and _Wxf.Columns[i].
      List<bool> tKeys = new List<bool>();
      ZZCOLUMN tZZCOLUMN = new ZZCOLUMN();
      tZZCOLUMN.Trans = Trans;
      foreach (AttributeMapping tMapping in tQLite.AttributeMappings)
      {
        _Wxf.XDeclare(tMapping);
        tZZCOLUMN.getDefault(tMapping.TableName, tMapping.ColumnName);
        tKeys.Add(tZZCOLUMN.PK_COLUMN_BIT);
      }
      _Wxf.XDeclareFinal();
      QueryRows tRows = new QueryRows(Trans);
      tRows.CommandText = tQLite.SQLStatement;
      try
      {
        tRows.Open();
        for ( ; !tRows.EOF; tRows.MoveNext())
        {
          _Wxf.AddNew();
          List<string> tPK = new List<string>();
          for (int i = 0; i < tKeys.Count; i++)
          {
            _Wxf[_Wxf.Columns[i].Name] = tRows[i];
            if (tKeys[i])
            {
              // Each key column gives the Base64 of "COLUMN=value", and the pieces are joined by
              // '|', the form Spliter reads with DecodeBase64 set.
              tPK.Add(ZZGeneral.Base64Encoder(_Wxf.Columns[i].ColumnName + "=" + tRows[i]));
            }
          }
          _Wxf.PK_DATA = string.Join("|", tPK.ToArray());
          _Wxf.Update();
        }
      }
      finally
      {
        tRows.Close();
      }
      // Ceiling division with a floor of one: 31 rows at 15 a page give (31 + 14) / 15 = 3 pages;
      // 0 rows give 0, raised to 1.
      _Pages = Math.Max(1, (_Wxf.Rows.Count + _PageSize - 1) / _PageSize);
      int iPage = _Convert.ToInt(_VIEW_STATUS["PAGE"]);
      if (iPage <= 0)
      {
        // With no posted page, or one not above 0, the pointer's row decides: index 20 gives 20 /
        // 15 + 1 = 2, and no match gives -1, lifted to 0, so page 1.
        iPage = Math.Max(0, _Wxf.Rows.FindIndex(r => r["PK_DATA"] == _Pointer_Value)) / _PageSize + 1;
      }
      // A page past the end is clamped, 5 of 3 becoming 3, so the stored page lies in 1 to _Pages.
      _VIEW_STATUS["PAGE"] = Math.Min(iPage, _Pages).ToString();
    }

    public void Render(HtmlTextWriter objTextWriter, ZZCaptions tCaptions)
    {
      bool bActive = AComponent.Lists(_STATUS_CODE, _VIEW_STATUS_CODE);
      int iPage = _Convert.ToInt(_VIEW_STATUS["PAGE"]);
      objTextWriter.Write("<input type=\"hidden\" name=\"" + HttpUtility.HtmlEncode(_Name) + "_PAGE\" value=\"\">\n<table class=\"ZZCells\"><tr>");
      foreach (AttributeMapping tMapping in _Wxf.Columns)
      {
        objTextWriter.Write("<th>" + HttpUtility.HtmlEncode(tCaptions.Caption(UID_CODE, "lbl_" + tMapping.ColumnName)) + "</th>");
      }
      objTextWriter.Write("</tr>\n");
      // Indexes run from (page - 1) * PageSize up to page * PageSize, cut at the row count: page 3
      // of 31 rows at 15 a page shows index 30 only.
      for (int i = (iPage - 1) * _PageSize; i < Math.Min(iPage * _PageSize, _Wxf.Rows.Count); i++)
      {
        VContexts tRow = _Wxf.Rows[i];
        objTextWriter.Write("<tr" + (tRow["PK_DATA"] == _Pointer_Value ? " class=\"ZZPointer\"" : "")
          + (bActive ? " onclick=\"ZZPick('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(tRow["PK_DATA"])) + "')\"" : "") + ">");
        foreach (AttributeMapping tMapping in _Wxf.Columns)
        {
          objTextWriter.Write("<td>" + HttpUtility.HtmlEncode(tRow[tMapping.Name]) + "</td>");
        }
        objTextWriter.Write("</tr>\n");
      }
      objTextWriter.Write("</table>\n");
      // Links appear only while the list is active and has more than one page; the current page is
      // bold text, not a link.
      for (int p = 1; bActive && _Pages > 1 && p <= _Pages; p++)
      {
        objTextWriter.Write(p == iPage ? " <b>" + p + "</b>" : " <a href=\"#\" onclick=\"ZZPage('" + HttpUtility.HtmlEncode(_Name) + "'," + p + ");return false;\">" + p + "</a>");
      }
    }
  }
}
