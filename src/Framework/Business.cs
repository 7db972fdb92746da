using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
  /// <summary>
  /// Base of a screen's business logic: its live block, logon user and transaction.
  /// </summary>
  public class BLogic : ZZComponent
  {
  }

  /// <summary>
  /// Base of a screen's request action, the handler the host calls for the page.
  /// </summary>
  public abstract class BaseAction : ZZComponent, IHttpHandler
  {
    private string _ZZEventArgs = "";
    private string _ZZVIEW_STATUS_CODE = "";

    public string ZZEventArgs
    {
      get { return _ZZEventArgs; }
      set { _ZZEventArgs = value; }
    }
    public string ZZVIEW_STATUS_CODE
    {
      get { return _ZZVIEW_STATUS_CODE; }
      set { _ZZVIEW_STATUS_CODE = value; }
    }
    public bool IsReusable
    {
      get { return false; }
    }

    public void ProcessRequest(HttpContext objHttpContext)
    {
      OnInit(objHttpContext);
      Process();
      HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
      Render(objTextWriter);
      objTextWriter.Flush();
    }

    public virtual void OnInit(HttpContext objHttpContext)
    {
    }
    public virtual void Render(HtmlTextWriter objTextWriter)
    {
    }
    public virtual void OnRetrieve(string cDefined_Code)
    {
    }
    public virtual void OnDefault()
    {
    }
    public virtual void OnAddNew()
    {
    }
    public virtual void OnUpdate()
    {
    }
    public virtual void OnDelete()
    {
    }
    public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
    {
    }

    /// <summary>
    /// Hands ZZEventArgs, "ACTION" or "ACTION;CODE", to its handler: RETRIEVE to OnRetrieve(CODE),
    /// DEFAULT, ADDNEW, UPDATE and DELETE to theirs, any other action to OnUserDef.
    /// </summary>
    public virtual void Process()
    {
      string[] tArgs = ZZEventArgs.Split(new char[] { ';' }, 2);
      string cAction = tArgs[0].Trim();
      string cCode = tArgs.Length > 1 ? tArgs[1].Trim() : "";
      switch (cAction)
      {
        case "":
          break;
        case "RETRIEVE":
          OnRetrieve(cCode);
          break;
        case "DEFAULT":
          OnDefault();
          break;
        case "ADDNEW":
          OnAddNew();
          break;
        case "UPDATE":
          OnUpdate();
          break;
        case "DELETE":
          OnDelete();
          break;
        default:
          OnUserDef(cAction, cCode);
          break;
      }
    }
  }

  /// <summary>
  /// The signed-in blocks of ZZLIVE: a block's LOGON_ID and LOGON_LANG. An unknown block reads
  /// empty, so it has no rights.
  /// </summary>
  public class XLiveManagement : ZZComponent
  {
    private static XLiveManagement _Instance = new XLiveManagement();

    public static XLiveManagement getInstance()
    {
      return _Instance;
    }

    public VContexts this[string cLiveBlock]
    {
      get
      {
        List<VContexts> tRows = Select("LIVE_BLOCK, LOGON_ID, LOGON_LANG", "ZZLIVE", "WHERE LIVE_BLOCK = @p0", cLiveBlock);
        return tRows.Count > 0 ? tRows[0] : new VContexts();
      }
    }
  }

  /// <summary>
  /// A user's rights on a screen (ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE), from ZZDOCSRIGHT.
  /// </summary>
  public class ZZDocsPermission : ZZComponent
  {
    public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
    {
      return Select("RIGHT_CODE", "ZZDOCSRIGHT", "WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
    }
  }

  /// <summary>
  /// A user's data rights on a table, from ZZDATARIGHT: the security codes the user's rows carry
  /// and the only ones the user may read, change or delete.
  /// </summary>
  public class ZZDataPermission : ZZComponent
  {
    private string _TABLE_NAME = "";
    private VContexts _ACCESS_AUTH = new VContexts();

    public string TABLE_NAME
    {
      get { return _TABLE_NAME; }
      set { _TABLE_NAME = value; }
    }
    public VContexts ACCESS_AUTH
    {
      get { return _ACCESS_AUTH; }
    }

    /// <summary>
    /// Loads ACCESS_AUTH for TABLE_NAME; empty when the user has no row, that is no restriction.
    /// </summary>
    public void DataAccessRight()
    {
      List<VContexts> tRows = Select("SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT",
        "ZZDATARIGHT", "WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME);
      _ACCESS_AUTH = tRows.Count > 0 ? tRows[0] : new VContexts();
    }

    /// <summary>
    /// Limits the condition to the rows of each security code set for the user on TABLE_NAME.
    /// </summary>
    public void AccessCondition(Condition objCondition)
    {
      DataAccessRight();
      for (int i = 1; i <= 6; i++)
      {
        string cCode = _ACCESS_AUTH["SECURITY_CODE" + i];
        if (cCode != "")
        {
          objCondition.Equals("ZSECURITY_CODE" + i, cCode);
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
  }

  /// <summary>
  /// Switches of ZZSETTING: a SET_VALUE of YES is true.
  /// </summary>
  public class ZZSetting : ZZComponent
  {
    public bool getBoolean(string cSET_CODE, string cDefault)
    {
      List<VContexts> tRows = Select("SET_VALUE", "ZZSETTING", "WHERE SET_CODE = @p0", cSET_CODE);
      return (tRows.Count > 0 ? tRows[0]["SET_VALUE"] : cDefault) == "YES";
    }
  }

  /// <summary>
  /// A screen's column defaults from ZZDEFAULT, taken only where the current value is empty or zero.
  /// </summary>
  public class ZZDefault : ZZComponent
  {
    private XConvert _Convert = new XConvert();

    public string getDefault(string cCOLUMN_NAME, string cCurrent)
    {
      return Util.Util.IsNullOrEmpty(cCurrent) ? DefaultValue(cCOLUMN_NAME, cCurrent) : cCurrent;
    }
    public int getDefault(string cCOLUMN_NAME, int iCurrent)
    {
      return iCurrent == 0 ? _Convert.ToInt(DefaultValue(cCOLUMN_NAME, "0")) : iCurrent;
    }
    public decimal getDefault(string cCOLUMN_NAME, decimal dCurrent)
    {
      return dCurrent == 0 ? _Convert.ToDecimal(DefaultValue(cCOLUMN_NAME, "0")) : dCurrent;
    }

    private string DefaultValue(string cCOLUMN_NAME, string cNone)
    {
      List<VContexts> tRows = Select("DEFAULT_VALUE", "ZZDEFAULT", "WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cCOLUMN_NAME);
      return tRows.Count > 0 ? tRows[0]["DEFAULT_VALUE"] : cNone;
    }
  }

  /// <summary>
  /// The next serial of a table's rows under one link value (a notice's lines under its number),
  /// kept in ZZHDKEY. DT_NO is the link value followed by the serial in four digits.
  /// </summary>
  public class ZZHDKeyLib : ZZComponent
  {
    private string _LNK_COLUMN = "";
    private string _LNK_COLUMN_VALUE = "";
    private string _PREFIX_CODE = "";
    private int _LAST_NO = 0;
    private string _DT_NO = "";

    public void LNK_COLUMN(string cColumn, string cValue)
    {
      _LNK_COLUMN = cColumn;
      _LNK_COLUMN_VALUE = cValue;
    }
    public string LNK_COLUMN_VALUE
    {
      get { return _LNK_COLUMN_VALUE; }
      set { _LNK_COLUMN_VALUE = value; }
    }
    public string PREFIX_CODE
    {
      get { return _PREFIX_CODE; }
      set { _PREFIX_CODE = value; }
    }
    public int LAST_NO
    {
      get { return _LAST_NO; }
    }
    public string DT_NO
    {
      get { return _DT_NO; }
    }

    public void getSerial(string cTABLE_NAME)
    {
      ZZHDKEYEntity oKey = new ZZHDKEYEntity();
      oKey.PREFIX_CODE = _PREFIX_CODE;
      oKey.TABLE_NAME = cTABLE_NAME;
      oKey.LNK_COLUMN = _LNK_COLUMN;
      oKey.LNK_VALUE = _LNK_COLUMN_VALUE;
      Trans.RetrieveEntity(oKey);
      oKey.LAST_NO = oKey.LAST_NO + 1;
      Trans.SaveChanges(oKey);
      _LAST_NO = oKey.LAST_NO;
      _DT_NO = _LNK_COLUMN_VALUE + _LAST_NO.ToString("0000");
    }
  }

  public class ZZHDKEYEntity : EntityObject
  {
    private string _PREFIX_CODE = "";
    private string _TABLE_NAME = "";
    private string _LNK_COLUMN = "";
    private string _LNK_VALUE = "";
    private int _LAST_NO = 0;

    [AttributeMapping(TableName="ZZHDKEY", ColumnName="PREFIX_CODE", PrimaryKey=true)]
    public string PREFIX_CODE
    {
      get { return _PREFIX_CODE; }
      set { _PREFIX_CODE = value; }
    }
    [AttributeMapping(TableName="ZZHDKEY", ColumnName="TABLE_NAME", PrimaryKey=true)]
    public string TABLE_NAME
    {
      get { return _TABLE_NAME; }
      set { _TABLE_NAME = value; }
    }
    [AttributeMapping(TableName="ZZHDKEY", ColumnName="LNK_COLUMN", PrimaryKey=true)]
    public string LNK_COLUMN
    {
      get { return _LNK_COLUMN; }
      set { _LNK_COLUMN = value; }
    }
    [AttributeMapping(TableName="ZZHDKEY", ColumnName="LNK_VALUE", PrimaryKey=true)]
    public string LNK_VALUE
    {
      get { return _LNK_VALUE; }
      set { _LNK_VALUE = value; }
    }
    [AttributeMapping(TableName="ZZHDKEY", ColumnName="LAST_NO")]
    public int LAST_NO
    {
      get { return _LAST_NO; }
      set { _LAST_NO = value; }
    }
  }

  /// <summary>
  /// A column's settings from ZZCOLUMN: PK_COLUMN_BIT marks the key columns of list rows.
  /// </summary>
  public class ZZCOLUMN : ZZComponent
  {
    private bool _PK_COLUMN_BIT = false;

    public bool PK_COLUMN_BIT
    {
      get { return _PK_COLUMN_BIT; }
    }

    public void getDefault(string cTABLE_NAME, string cCOLUMN_NAME)
    {
      List<VContexts> tRows = Select("PK_COLUMN_BIT", "ZZCOLUMN", "WHERE TABLE_NAME = @p0 AND COLUMN_NAME = @p1", cTABLE_NAME, cCOLUMN_NAME);
      _PK_COLUMN_BIT = tRows.Count > 0 && tRows[0].getBoolean("PK_COLUMN_BIT");
    }
  }

  /// <summary>
  /// Captions of ZZCAPTION by screen and label; a label without one reads as itself.
  /// </summary>
  public class ZZCaptions : ZZComponent
  {
    private Dictionary<string, string> _Captions = new Dictionary<string, string>();

    public void LoadCaption()
    {
      foreach (VContexts tRow in Select("UID_CODE, LABEL_ID, CAPTION", "ZZCAPTION", ""))
      {
        _Captions[tRow["UID_CODE"] + "." + tRow["LABEL_ID"]] = tRow["CAPTION"];
      }
    }

    public string Caption(string cUID_CODE, string cLABEL_ID)
    {
      string cCaption;
      return _Captions.TryGetValue(cUID_CODE + "." + cLABEL_ID, out cCaption) ? cCaption : cLABEL_ID;
    }
  }

  /// <summary>
  /// The choices of an option code from ZZOPTION, in ORDINAL order.
  /// </summary>
  public class XOption : ZZComponent
  {
    private string _OPT_CODE = "";
    private Option _Option = new Option();

    public string OPT_CODE
    {
      get { return _OPT_CODE; }
      set { _OPT_CODE = value; }
    }
    public Option Option
    {
      get { return _Option; }
    }

    public void Process()
    {
      _Option = new Option();
      foreach (VContexts tRow in Select("OPT_VALUE, CAPTION", "ZZOPTION", "WHERE OPT_CODE = @p0 ORDER BY ORDINAL", _OPT_CODE))
      {
        _Option.Add(tRow["OPT_VALUE"], tRow["CAPTION"]);
      }
    }
  }

  /// <summary>
  /// The field dependencies of a screen, rows of ZZDEPEND.
  /// </summary>
  public class XDepend : ZZComponent
  {
    private List<VContexts> _Depends = new List<VContexts>();

    public List<VContexts> Depends
    {
      get { return _Depends; }
    }

    public void Process()
    {
      _Depends = Select("FIELD_NAME, DEPEND_NAME", "ZZDEPEND", "WHERE UID_CODE = @p0", UID_CODE);
    }
  }

  /// <summary>
  /// The custom fields of a screen, rows of ZZCDF in ORDINAL order.
  /// </summary>
  public class ZZCDF : ZZComponent
  {
    private List<VContexts> _ZZCDFS = new List<VContexts>();

    public List<VContexts> ZZCDFS
    {
      get { return _ZZCDFS; }
    }

    public void Process()
    {
      _ZZCDFS = Select("CDF_CODE, CDF_TP_CODE, CDF_NAME01, LABEL_ID, CDF_LENGTH, DECIMAL_POINT, STATUS_CODE, COLUMN_NULLABLE, ORDINAL",
        "ZZCDF", "WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
    }
  }
}
