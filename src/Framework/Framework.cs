using System;
using System.Collections.Generic;
using System.Globalization;

using Dot.StreamObject;

namespace Ixlelin.Framework
{
  /// <summary>
  /// Named text values; a missing name reads as "".
  /// </summary>
  public class VContexts
  {
    private Dictionary<string, string> _Values = new Dictionary<string, string>();

    public string this[string cName]
    {
      get
      {
        string cValue;
        return _Values.TryGetValue(cName, out cValue) ? cValue : "";
      }
      set { _Values[cName] = value ?? ""; }
    }
    public int Count
    {
      get { return _Values.Count; }
    }
    public ICollection<string> Names
    {
      get { return _Values.Keys; }
    }

    public string getValue(string cName)
    {
      return this[cName];
    }
    public int getInteger(string cName)
    {
      return new Util.XConvert().ToInt(this[cName]);
    }
    /// <summary>
    /// YES, Y, 1 and TRUE, in any case, are true.
    /// </summary>
    public bool getBoolean(string cName)
    {
      string cValue = this[cName].Trim().ToUpperInvariant();
      return cValue == "YES" || cValue == "Y" || cValue == "1" || cValue == "TRUE";
    }
  }

  /// <summary>
  /// A business error: the field or screen it is about, the error code and the value concerned.
  /// </summary>
  public class LogisticException : Exception
  {
    private string _Name = "";
    private string _Logistic = "";
    private string _Refx = "";

    public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + " " + cLogistic + " " + cRefx)
    {
      _Name = cName;
      _Logistic = cLogistic;
      _Refx = cRefx;
    }

    public string Name
    {
      get { return _Name; }
    }
    public string Logistic
    {
      get { return _Logistic; }
    }
    public string Refx
    {
      get { return _Refx; }
    }
  }

  public class XEventArgs
  {
    private string _UDEF_CODE = "";
    private string _Events = "";
    private string _STATUS_CODE = "";
    private string _Sender = "";
    private int _Top = 0;
    private VContexts _Data = new VContexts();

    public string UDEF_CODE
    {
      get { return _UDEF_CODE; }
      set { _UDEF_CODE = value; }
    }
    public string Events
    {
      get { return _Events; }
      set { _Events = value; }
    }
    public string STATUS_CODE
    {
      get { return _STATUS_CODE; }
      set { _STATUS_CODE = value; }
    }
    public string Sender
    {
      get { return _Sender; }
      set { _Sender = value; }
    }
    /// <summary>
    /// Rows to read at most; 0 reads all.
    /// </summary>
    public int Top
    {
      get { return _Top; }
      set { _Top = value; }
    }
    public VContexts Data
    {
      get { return _Data; }
      set { _Data = value; }
    }
  }

  /// <summary>
  /// Writes to standard error: Debug only while IXLELIN_DEBUG_LOG is on, Error always.
  /// </summary>
  public static class ZZTrace
  {
    public static bool IXLELIN_DEBUG_LOG = false;

    public static void Debug(string cFile, string cMessage)
    {
      if (IXLELIN_DEBUG_LOG)
      {
        Console.Error.WriteLine("[" + cFile + "] " + cMessage);
      }
    }
    public static void Error(string cFile, string cMessage)
    {
      Console.Error.WriteLine("[" + cFile + "] ERROR " + cMessage);
    }
    public static void Error(string cFile, Exception tException)
    {
      Error(cFile, tException.ToString());
    }
  }

  /// <summary>
  /// The choices of a select: value and caption, in order.
  /// </summary>
  public class Option : List<KeyValuePair<string, string>>
  {
    public void Add(string cValue, string cCaption)
    {
      Add(new KeyValuePair<string, string>(cValue, cCaption));
    }
  }

  /// <summary>
  /// What the framework's parts share: the screen, the live block and its user, the transaction
  /// and the database; and reading rows of the framework's tables.
  /// </summary>
  public class ZZComponent
  {
    private string _UID_CODE = "";
    private string _ZZLiveBlock = "";
    private string _ZZLOGON_ID = "";
    private string _DbName = "";
    private StreamContext _Trans = null;

    public string UID_CODE
    {
      get { return _UID_CODE; }
      set { _UID_CODE = value; }
    }
    public string ZZLiveBlock
    {
      get { return _ZZLiveBlock; }
      set { _ZZLiveBlock = value; }
    }
    public string ZZLOGON_ID
    {
      get { return _ZZLOGON_ID; }
      set { _ZZLOGON_ID = value; }
    }
    public string DbName
    {
      get { return _DbName; }
      set { _DbName = value; }
    }
    public StreamContext Trans
    {
      get { return _Trans; }
      set { _Trans = value; }
    }

    /// <summary>
    /// The rows of "SELECT cColumns FROM cTable cRest", each keyed by the names in cColumns; the
    /// values stand for @p0, @p1, ... in cRest. Without a Trans, DbName is read.
    /// </summary>
    protected List<VContexts> Select(string cColumns, string cTable, string cRest, params object[] tValues)
    {
      return Select(Trans ?? new StreamContext(DbName), cColumns, cTable, cRest, tValues);
    }

    public static List<VContexts> Select(StreamContext tTrans, string cColumns, string cTable, string cRest, params object[] tValues)
    {
      string[] tNames = cColumns.Split(',');
      QueryRows tRows = new QueryRows(tTrans);
      tRows.CommandText.Text = "SELECT " + cColumns + " FROM " + cTable + " " + cRest;
      tRows.CommandText.Parameters.AddRange(tValues);
      List<VContexts> tList = new List<VContexts>();
      try
      {
        tRows.Open();
        for ( ; !tRows.EOF; tRows.MoveNext())
        {
          VContexts tRow = new VContexts();
          for (int i = 0; i < tNames.Length; i++)
          {
            tRow[tNames[i].Trim()] = Convert.ToString(tRows[i], CultureInfo.InvariantCulture);
          }
          tList.Add(tRow);
        }
      }
      finally
      {
        tRows.Close();
      }
      return tList;
    }
  }
}
