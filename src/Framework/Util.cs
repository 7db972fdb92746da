using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
  public static class Util
  {
    /// <summary>
    /// Null, a blank string or a numeric zero.
    /// </summary>
    public static bool IsNullOrEmpty(object oValue)
    {
      if (oValue == null)
      {
        return true;
      }
      if (oValue is string)
      {
        return ((string)oValue).Trim() == "";
      }
      if (oValue is decimal || oValue is int || oValue is long || oValue is double)
      {
        return Convert.ToDecimal(oValue) == 0;
      }
      return false;
    }
  }

  public class XConvert : ZZComponent
  {
    /// <summary>
    /// The value as invariant text; null is "".
    /// </summary>
    public string ToString(object oValue)
    {
      return Convert.ToString(oValue, CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// Empty or not a whole number gives 0.
    /// </summary>
    public int ToInt(string cText)
    {
      int iValue;
      return int.TryParse(cText, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue) ? iValue : 0;
    }
    /// <summary>
    /// Empty or not a number gives 0.
    /// </summary>
    public decimal ToDecimal(string cText)
    {
      decimal dValue;
      return decimal.TryParse(cText, NumberStyles.Number, CultureInfo.InvariantCulture, out dValue) ? dValue : 0;
    }
    /// <summary>
    /// yyyy-MM-dd HH:mm:ss; a date never set gives "".
    /// </summary>
    public string ToDateTimeString(DateTime tValue)
    {
      return tValue == DateTime.MinValue ? "" : tValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }
  }

  public static class ZZGeneral
  {
    private static string _DbName = null;

    /// <summary>
    /// The appSettings DbName, a relative path taken from the application folder. It is read
    /// once: the setting holds for the application's life.
    /// </summary>
    public static string DbName()
    {
      if (_DbName == null)
      {
        string cName = ConfigurationManager.AppSettings["DbName"] ?? "";
        string cFolder = HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory;
        _DbName = cName == "" ? "" : Path.Combine(cFolder, cName);
      }
      return _DbName;
    }

    /// <summary>
    /// A field of the current request; "" when there is none.
    /// </summary>
    public static string XRequest(string cName)
    {
      HttpContext tContext = HttpContext.Current;
      return tContext == null ? "" : (tContext.Request[cName] ?? "");
    }

    public static string Base64Encoder(string cText)
    {
      return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
    }
  }

  /// <summary>
  /// Splits "piece|piece" text into names and values at the first Separatorb of each piece, each
  /// piece Base64 when DecodeBase64 is set; Join writes values back in that form.
  /// </summary>
  public class Spliter
  {
    private string _Text = "";
    private char _Separator = '|';
    private char _Separatorb = '=';
    private bool _DecodeBase64 = false;
    private VContexts _Values = new VContexts();

    public Spliter(string cText)
    {
      _Text = cText ?? "";
    }

    public char Separator
    {
      get { return _Separator; }
      set { _Separator = value; }
    }
    public char Separatorb
    {
      get { return _Separatorb; }
      set { _Separatorb = value; }
    }
    public bool DecodeBase64
    {
      get { return _DecodeBase64; }
      set { _DecodeBase64 = value; }
    }
    public VContexts Values
    {
      get { return _Values; }
    }
    public string this[string cName]
    {
      get { return _Values[cName]; }
    }

    public void Split()
    {
      foreach (string cPiece in _Text.Split(new char[] { _Separator }, StringSplitOptions.RemoveEmptyEntries))
      {
        string cPair = _DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPiece)) : cPiece;
        int iAt = cPair.IndexOf(_Separatorb);
        if (iAt > 0)
        {
          _Values[cPair.Substring(0, iAt)] = cPair.Substring(iAt + 1);
        }
      }
    }

    /// <summary>
    /// The values as Base64 pieces of "name=value" joined by '|'.
    /// </summary>
    public static string Join(VContexts tValues)
    {
      List<string> tPieces = new List<string>();
      foreach (string cName in tValues.Names)
      {
        tPieces.Add(ZZGeneral.Base64Encoder(cName + "=" + tValues[cName]));
      }
      return string.Join("|", tPieces.ToArray());
    }
  }
}
