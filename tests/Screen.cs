using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Mono.Data.Sqlite;
using Xunit;

using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Requests to UID02805B through its real handler, on a database written anew for each test.
/// </summary>
public static class Screen
{
  // Read before System.Web sets up its own configuration, which is not there outside a host.
  public static readonly string DbName = ZZGeneral.DbName();

  public static readonly string PANELS = ZZGeneral.Base64Encoder("UID02805A.XECN_NO=ECN260001");

  /// <summary>
  /// db/schema.sql, stubs/demo.sql (unless bDemo is false), then the test's own rows.
  /// </summary>
  public static void NewDb(string cRows = "", bool bDemo = true)
  {
    File.Delete(DbName);
    Exec(File.ReadAllText(Repo("db/schema.sql")) + (bDemo ? File.ReadAllText(Repo("stubs/demo.sql")) : "") + cRows);
  }

  public static void Exec(string cSql)
  {
    using (SqliteConnection tConnection = new SqliteConnection("Data Source=" + DbName))
    {
      tConnection.Open();
      SqliteCommand tCommand = tConnection.CreateCommand();
      tCommand.CommandText = cSql;
      tCommand.ExecuteNonQuery();
    }
  }

  public static string Scalar(string cSql)
  {
    using (SqliteConnection tConnection = new SqliteConnection("Data Source=" + DbName))
    {
      tConnection.Open();
      SqliteCommand tCommand = tConnection.CreateCommand();
      tCommand.CommandText = cSql;
      return Convert.ToString(tCommand.ExecuteScalar());
    }
  }

  /// <summary>
  /// The page for these fields ("name", "value", ...), signed in as DEMO unless a ZZLiveBlock is given.
  /// </summary>
  public static string Post(params string[] tFields)
  {
    List<string> tPairs = new List<string>();
    if (Array.IndexOf(tFields, "ZZLiveBlock") < 0)
    {
      tPairs.Add("ZZLiveBlock=DEMO");
    }
    for (int i = 0; i < tFields.Length; i += 2)
    {
      tPairs.Add(HttpUtility.UrlEncode(tFields[i]) + "=" + HttpUtility.UrlEncode(tFields[i + 1]));
    }
    string cQuery = string.Join("&", tPairs.ToArray());
    StringWriter tWriter = new StringWriter();
    HttpContext tContext = new HttpContext(new HttpRequest("UID02805B.aspx", "http://localhost/UID02805B.aspx?" + cQuery, cQuery), new HttpResponse(tWriter));
    HttpContext.Current = tContext;
    ((IHttpHandler)new UID02805BUI()).ProcessRequest(tContext);
    HttpContext.Current = null;
    return tWriter.ToString();
  }

  /// <summary>
  /// The fields of demo line 1 or 2 as the page posts them, with tMore put in or over them.
  /// </summary>
  public static string[] Line(int iSerial, params string[] tMore)
  {
    List<string> tFields = new List<string>(new string[] { "ZZPanels", PANELS, "Txt_ECNDTLM_ECN_NO", "ECN260001",
      "Txt_ECNDTLM_ECN_DT", "ECN260001000" + iSerial, "Txt_ECNDTLM_ASSM_NO", "A-100", "Txt_ECNDTLM_ITEM_NO", iSerial == 1 ? "P-200" : "P-300",
      "Txt_ECNDTLM_ENG_QPE", "" + iSerial, "Txt_ECNDTLM_UOM_ENG", "PC", "Txt_ECNDTLM_UOM_XCHG", "1" });
    for (int i = 0; i < tMore.Length; i += 2)
    {
      int iAt = tFields.IndexOf(tMore[i]);
      if (iAt >= 0 && iAt % 2 == 0)
      {
        tFields.RemoveRange(iAt, 2);
      }
      tFields.Add(tMore[i]);
      tFields.Add(tMore[i + 1]);
    }
    return tFields.ToArray();
  }

  /// <summary>
  /// The value the page holds for a control.
  /// </summary>
  public static string Field(string cHtml, string cName)
  {
    Match tMatch = Regex.Match(cHtml, "name=\"" + cName + "\" value=\"([^\"]*)\"");
    Assert.True(tMatch.Success, cName + " is not on the page");
    return HttpUtility.HtmlDecode(tMatch.Groups[1].Value);
  }

  /// <summary>
  /// The errors the page shows.
  /// </summary>
  public static string Errors(string cHtml)
  {
    return Regex.Match(cHtml, "<ul class=\"ZZExceptions\">(.*?)</ul>").Groups[1].Value;
  }

  public static StreamContext Trans()
  {
    return new StreamContext(DbName);
  }

  public static string Repo(string cPath)
  {
    for (DirectoryInfo tDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); tDir != null; tDir = tDir.Parent)
    {
      if (File.Exists(Path.Combine(tDir.FullName, "db/schema.sql")))
      {
        return Path.Combine(tDir.FullName, cPath);
      }
    }
    throw new FileNotFoundException(cPath);
  }
}
