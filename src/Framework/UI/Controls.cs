/*
 * Renders a screen's form as HTML. XForm collects AComponent controls: it orders those added with
 * AddObject by Index, appends the AuthObject ones, writes hidden controls first, then a table of
 * caption and value cells. Each control compares its STATUS_CODE with the view status passed down,
 * then writes an editable input, a read-only one or a hidden input. Subclasses change only the
 * markup they write. An editable control with a Browser also writes a datalist, which reads its
 * values through ZZComponent.Select on the transaction passed to Render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;

using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
  /// <summary>
  /// A form control, posted under its Name. STATUS_CODE lists the view statuses it is editable in
  /// ("ADDNEW,UPDATE"); in others, or when empty, it is read-only but still posted; HIDDEN makes it
  /// a hidden input.
  /// </summary>
  public class AComponent
  {
    private string _Name = "";
    private string _OnBlurEvents = "";
    private int _Length = 0;
    private int _Height = 0;
    private int _Decimal_Point = 0;
    /// <summary>
    /// STATUS_CODE holds either a ','-list of view statuses or HIDDEN; Hidden and Editable both
    /// read it.
    /// </summary>
    private string _STATUS_CODE = "";
    private bool _Compulsory = false;
    private string _Caption = "";
    /// <summary>
    /// COLSPAN and ROWSPAN start at 1 and go straight into the value cell's td in XForm.Render.
    /// </summary>
    private int _COLSPAN = 1;
    private int _ROWSPAN = 1;
    /// <summary>
    /// Index orders the controls added with AddObject. Controls with equal indexes keep the order
    /// they were added in, because OrderBy is a stable sort.
    /// </summary>
    private int _Index = 0;
    /// <summary>
    /// XForm.Render starts a new table row at a control with NEW_LINE, except on the first shown
    /// control.
    /// </summary>
    private bool _NEW_LINE = false;
    private bool _NEW_CELL = false;
    private bool _LINE_REVEAL = false;
    private string _Text = "";
    /// <summary>
    /// A Browser adds a datalist of suggestions, and only while the control is editable.
    /// </summary>
    private WebBrowser _Browser = null;
    private string _UGET_CODE = "";
    /// <summary>
    /// Protected so a subclass can change the type attribute, as WebDateBox does.
    /// </summary>
    protected string _InputType = "text";

    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    public string OnBlurEvents
    {
      get { return _OnBlurEvents; }
      set { _OnBlurEvents = value; }
    }
    public int Length
    {
      get { return _Length; }
      set { _Length = value; }
    }
    public int Height
    {
      get { return _Height; }
      set { _Height = value; }
    }
    public int Decimal_Point
    {
      get { return _Decimal_Point; }
      set { _Decimal_Point = value; }
    }
    public string STATUS_CODE
    {
      get { return _STATUS_CODE; }
      set { _STATUS_CODE = value; }
    }
    public bool Compulsory
    {
      get { return _Compulsory; }
      set { _Compulsory = value; }
    }
    public string Caption
    {
      get { return _Caption; }
      set { _Caption = value; }
    }
    public int COLSPAN
    {
      get { return _COLSPAN; }
      set { _COLSPAN = value; }
    }
    public int ROWSPAN
    {
      get { return _ROWSPAN; }
      set { _ROWSPAN = value; }
    }
    public int Index
    {
      get { return _Index; }
      set { _Index = value; }
    }
    public bool NEW_LINE
    {
      get { return _NEW_LINE; }
      set { _NEW_LINE = value; }
    }
    public bool NEW_CELL
    {
      get { return _NEW_CELL; }
      set { _NEW_CELL = value; }
    }
    public bool LINE_REVEAL
    {
      get { return _LINE_REVEAL; }
      set { _LINE_REVEAL = value; }
    }
    public string Text
    {
      get { return _Text; }
      // A null Text is stored as "", so HtmlEncode and the == comparisons in WebCheckBox and
      // WebOption never see null.
      set { _Text = value ?? ""; }
    }
    public WebBrowser Browser
    {
      get { return _Browser; }
      set { _Browser = value; }
    }
    public string UGET_CODE
    {
      get { return _UGET_CODE; }
      set { _UGET_CODE = value; }
    }
    /// <summary>
    /// Virtual so WebHideBox can hide whatever STATUS_CODE holds. HIDDEN must match exactly, so a
    /// control with "HIDDEN,VIEW" is not hidden.
    /// </summary>
    public virtual bool Hidden
    {
      get { return _STATUS_CODE == "HIDDEN"; }
    }

    public bool Editable(string cViewStatus)
    {
      return Lists(_STATUS_CODE, cViewStatus);
    }

    /// <summary>
    /// Whether the ','-list of view statuses holds the view status; "" counts as VIEW.
    /// </summary>
    public static bool Lists(string cStatusCodes, string cViewStatus)
    {
      // Each item must match exactly. "ADDNEW,UPDATE" with view status UPDATE gives true, and with
      // "" the lookup is VIEW and gives false. "ADDNEW, UPDATE" does not match UPDATE, because of
      // the leading space. An empty list splits into one empty item, so no view status matches and
      // the control is read-only.
      return Array.IndexOf(cStatusCodes.Split(','), cViewStatus == "" ? "VIEW" : cViewStatus) >= 0;
    }

    public virtual void Render(HtmlTextWriter objTextWriter, string cViewStatus, StreamContext tTrans)
    {
      // Hidden wins over editability; the hidden input still posts Text under Name.
      if (Hidden)
      {
        objTextWriter.Write("<input type=\"hidden\" name=\"" + HttpUtility.HtmlEncode(_Name) + "\" value=\"" + HttpUtility.HtmlEncode(_Text) + "\">");
      }
      else
      {
        RenderInput(objTextWriter, cViewStatus, tTrans);
      }
    }

    /// <summary>
    /// The control as shown: editable, or read-only but posted.
    /// </summary>
    protected virtual void RenderInput(HtmlTextWriter objTextWriter, string cViewStatus, StreamContext tTrans)
    {
      // Editability is computed once so the list attribute, the readonly flag and the datalist all
      // agree.
      bool bEditable = Editable(cViewStatus);
      // maxlength and size are written only for a positive Length. The list attribute points at
      // the id Name + "_list", which the datalist below uses.
      objTextWriter.Write("<input type=\"" + _InputType + "\" name=\"" + HttpUtility.HtmlEncode(_Name) + "\" value=\"" + HttpUtility.HtmlEncode(_Text) + "\""
        + (_Length > 0 ? " maxlength=\"" + _Length + "\" size=\"" + _Length + "\"" : "")
        + (_OnBlurEvents != "" ? " onblur=\"" + HttpUtility.HtmlEncode(_OnBlurEvents) + "\"" : "")
        + (bEditable && _Browser != null ? " list=\"" + HttpUtility.HtmlEncode(_Name) + "_list\"" : "")
        + (bEditable ? "" : " readonly") + ">");
      if (bEditable && _Browser != null)
      {
        _Browser.Render(objTextWriter, _Name + "_list", tTrans);
      }
    }
  }

  public class WebTextBox : AComponent
  {
  }

  public class WebDigitBox : AComponent
  {
  }

  public class WebFloatBox : AComponent
  {
  }

  public class WebDateBox : AComponent
  {
    public WebDateBox()
    {
      // HTML date inputs post yyyy-mm-dd, so Text shows in the box only in that form.
      _InputType = "date";
    }
  }

  public class WebHideBox : AComponent
  {
    /// <summary>
    /// Always hidden, so XForm writes it before the table whatever its STATUS_CODE.
    /// </summary>
    public override bool Hidden
    {
      get { return true; }
    }
  }

  public class WebMemoBox : AComponent
  {
    protected override void RenderInput(HtmlTextWriter objTextWriter, string cViewStatus, StreamContext tTrans)
    {
      // Rows are at least 3 and cols at least 20: Height 0 gives 3 rows, and Length 50 gives 50
      // cols with maxlength 50. No datalist is written, even with a Browser.
      objTextWriter.Write("<textarea name=\"" + HttpUtility.HtmlEncode(Name) + "\" rows=\"" + Math.Max(Height, 3) + "\" cols=\"" + Math.Max(Length, 20) + "\""
        + (Length > 0 ? " maxlength=\"" + Length + "\"" : "") + (Editable(cViewStatus) ? "" : " readonly") + ">"
        + HttpUtility.HtmlEncode(Text) + "</textarea>");
    }
  }

  /// <summary>
  /// Checked posts Y; unchecked posts nothing, which reads as "".
  /// </summary>
  public class WebCheckBox : AComponent
  {
    protected override void RenderInput(HtmlTextWriter objTextWriter, string cViewStatus, StreamContext tTrans)
    {
      // Only a Text of exactly Y shows checked; N, y or YES show unchecked. Read-only uses onclick
      // return false rather than disabled, because a disabled box is not posted and its Y would be
      // lost.
      objTextWriter.Write("<input type=\"checkbox\" name=\"" + HttpUtility.HtmlEncode(Name) + "\" value=\"Y\""
        + (Text == "Y" ? " checked" : "") + (Editable(cViewStatus) ? "" : " onclick=\"return false;\"") + ">");
    }
  }

  /// <summary>
  /// Read-only text that is not posted.
  /// </summary>
  public class WebCaption : AComponent
  {
    protected override void RenderInput(HtmlTextWriter objTextWriter, string cViewStatus, StreamContext tTrans)
    {
      // A span has no name, so nothing is posted. STATUS_CODE matters only as HIDDEN, which still
      // goes through AComponent.Render and posts a hidden input.
      objTextWriter.Write("<span id=\"" + HttpUtility.HtmlEncode(Name) + "\">" + HttpUtility.HtmlEncode(Text) + "</span>");
    }
  }

  /// <summary>
  /// A select over Option. Like a select, an empty Text posts the first choice's value, also when
  /// hidden; read-only, it posts its value and shows the caption.
  /// </summary>
  public class WebOption : AComponent
  {
    private string _VIEW_STATUS_CODE = "";
    private string _VIEW_STAGEU_CODE = "";
    private Option _Option = new Option();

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
    public Option Option
    {
      get { return _Option; }
      set { _Option = value; }
    }

    public void Add(string cValue, string cCaption)
    {
      _Option.Add(cValue, cCaption);
    }

    public override void Render(HtmlTextWriter objTextWriter, string cViewStatus, StreamContext tTrans)
    {
      // An empty Text falls back to the first choice, as the browser would show it: choices A and
      // B with Text "" give A. With no choices, the value stays "".
      string cValue = Text == "" && _Option.Count > 0 ? _Option[0].Key : Text;
      // Read-only writes a hidden input plus a span, because HTML gives select no readonly
      // attribute and a disabled select would not post.
      if (Hidden || !Editable(cViewStatus))
      {
        objTextWriter.Write("<input type=\"hidden\" name=\"" + HttpUtility.HtmlEncode(Name) + "\" value=\"" + HttpUtility.HtmlEncode(cValue) + "\">");
        if (!Hidden)
        {
          // A value found in Option shows that choice's caption. Otherwise FirstOrDefault gives
          // null and the value itself is shown.
          string cCaption = _Option.Where(o => o.Key == cValue).Select(o => o.Value).FirstOrDefault() ?? cValue;
          objTextWriter.Write("<span>" + HttpUtility.HtmlEncode(cCaption) + "</span>");
        }
        return;
      }
      objTextWriter.Write("<select name=\"" + HttpUtility.HtmlEncode(Name) + "\">");
      foreach (KeyValuePair<string, string> tChoice in _Option)
      {
        // If no choice equals the value, none is marked selected and the browser shows the first.
        objTextWriter.Write("<option value=\"" + HttpUtility.HtmlEncode(tChoice.Key) + "\"" + (tChoice.Key == cValue ? " selected" : "") + ">"
          + HttpUtility.HtmlEncode(tChoice.Value) + "</option>");
      }
      objTextWriter.Write("</select>");
    }
  }

  /// <summary>
  /// The values offered while typing into a control: a datalist of ACTIVE_FIELD ("TABLE.COLUMN").
  /// </summary>
  public class WebBrowser
  {
    private string _UGET_CODE = "";
    private string _Data_Viewer = "";
    private string _ACTIVE_FIELD = "";

    public string UGET_CODE
    {
      get { return _UGET_CODE; }
      set { _UGET_CODE = value; }
    }
    public string Data_Viewer
    {
      get { return _Data_Viewer; }
      set { _Data_Viewer = value; }
    }
    public string ACTIVE_FIELD
    {
      get { return _ACTIVE_FIELD; }
      set { _ACTIVE_FIELD = value; }
    }

    public void Render(HtmlTextWriter objTextWriter, string cId, StreamContext tTrans)
    {
      // ACTIVE_FIELD must be TABLE.COLUMN: without a dot, tField[1] is out of range. Any third
      // part is ignored.
      string[] tField = _ACTIVE_FIELD.Split('.');
      objTextWriter.Write("<datalist id=\"" + HttpUtility.HtmlEncode(cId) + "\">");
      // Reads every value of the column, ordered by it and without a WHERE clause, through the
      // given transaction. Duplicate values become repeated options.
      foreach (VContexts tRow in ZZComponent.Select(tTrans, tField[1], tField[0], "ORDER BY " + tField[1]))
      {
        // Select keys each row by the column name it was given, so the value is read back under
        // tField[1].
        objTextWriter.Write("<option value=\"" + HttpUtility.HtmlEncode(tRow[tField[1]]) + "\">");
      }
      objTextWriter.Write("</datalist>");
    }
  }

  /// <summary>
  /// A screen's form: its controls in Index order, then those added with AuthObject.
  /// </summary>
  public class XForm : ZZComponent
  {
    private List<AComponent> _Objects = new List<AComponent>();
    private List<AComponent> _AuthObjects = new List<AComponent>();
    private List<VContexts> _Depends = new List<VContexts>();

    public List<AComponent> Controls
    {
      // A new list is built on each read, so adding to it changes nothing. AuthObject controls
      // follow all others whatever their Index.
      get { return _Objects.OrderBy(o => o.Index).Concat(_AuthObjects).ToList(); }
    }
    public void AddObject(AComponent objComponent)
    {
      _Objects.Add(objComponent);
    }
    public void AuthObject(AComponent objComponent)
    {
      _AuthObjects.Add(objComponent);
    }
    public void AddXDepend(List<VContexts> tDepends)
    {
      _Depends.AddRange(tDepends);
    }

    /// <summary>
    /// Hidden controls first, then a table row after row, NEW_LINE starting a new one.
    /// </summary>
    public void Render(HtmlTextWriter objTextWriter, string cViewStatus, StreamContext tTrans)
    {
      // Hidden inputs are written before the table opens, so they sit outside any cell.
      List<AComponent> tShown = new List<AComponent>();
      foreach (AComponent objComponent in Controls)
      {
        if (objComponent.Hidden)
        {
          objComponent.Render(objTextWriter, cViewStatus, tTrans);
        }
        else
        {
          tShown.Add(objComponent);
        }
      }
      objTextWriter.Write("<table class=\"ZZForm\"><tr>");
      for (int i = 0; i < tShown.Count; i++)
      {
        AComponent objComponent = tShown[i];
        // The i > 0 check stops a NEW_LINE on the first shown control from writing an empty row.
        if (objComponent.NEW_LINE && i > 0)
        {
          objTextWriter.Write("</tr><tr>");
        }
        // Each control takes a caption cell and a value cell, and Compulsory appends " *" to the
        // caption. COLSPAN and ROWSPAN apply only to the value cell.
        objTextWriter.Write("<th>" + HttpUtility.HtmlEncode(objComponent.Caption) + (objComponent.Compulsory ? " *" : "") + "</th><td colspan=\"" + objComponent.COLSPAN
          + "\" rowspan=\"" + objComponent.ROWSPAN + "\">");
        objComponent.Render(objTextWriter, cViewStatus, tTrans);
        objTextWriter.Write("</td>");
      }
      // With no shown controls, the output is a table holding one empty row.
      objTextWriter.Write("</tr></table>");
    }
  }
}
