/*
 * Checks the framework helpers the screen jobs rest on, each against a freshly seeded database:
 * serial keys per notice, key and panel encoding, lenient text conversion, defaults from
 * ZZDEFAULT, ZZSETTING switches, and the list page and lookup kept across tabs.
 */
using System;
using System.Text;
using Xunit;

using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;

/// <summary>
/// The framework's rules that the jobs rest on.
/// </summary>
public class RuleTests
{
  public RuleTests()
  {
    Screen.NewDb();
  }

  [Fact]
  public void SerialsCountPerNotice()
  {
    // Each call builds a new key library linked to one notice. LAST_NO is the next serial, and
    // DT_NO is the notice followed by that serial as four digits. ECN260001 already has serials 1
    // and 2 and gets 3, and ECN260002 has none and gets 1. The repeat call gets 4, so each
    // getSerial call moves the serial on.
    Func<string, string> tNext = delegate (string cECN_NO)
    {
      ZZHDKeyLib cZZHDKeyLib = new ZZHDKeyLib();
      cZZHDKeyLib.Trans = Screen.Trans();
      cZZHDKeyLib.LNK_COLUMN("ECN_NO", cECN_NO);
      cZZHDKeyLib.PREFIX_CODE = "UID02805B";
      cZZHDKeyLib.getSerial("ECNDTLM");
      return cZZHDKeyLib.LAST_NO + " " + cZZHDKeyLib.DT_NO;
    };
    Assert.Equal("3 ECN2600010003", tNext("ECN260001"));
    Assert.Equal("1 ECN2600020001", tNext("ECN260002"));
    Assert.Equal("4 ECN2600010004", tNext("ECN260001"));
  }

  [Fact]
  public void KeysAndPanelsReadBackAsWritten()
  {
    // A key value that contains "=" comes back unchanged once PK_DATA is split with base64
    // decoding.
    Spliter tSpliter = new Spliter(new UID02805BE { ECN_DT = "ECN260001=0001" }.PK_DATA);
    tSpliter.DecodeBase64 = true;
    tSpliter.Split();
    Assert.Equal("ECN260001=0001", tSpliter["ECN_DT"]);

    // Panel values containing "|" and nested VContexts read back after ToString and Load. An entry
    // never set reads as an empty string.
    VContexts tPage = new VContexts();
    tPage["PAGE"] = "2";
    WebPanels tPanels = new WebPanels();
    tPanels["UID02805A", "XECN_NO"] = "ECN|1";
    tPanels.setValue("UID02805B", "view_status", tPage);
    WebPanels tBack = new WebPanels(WebPanels.Load(tPanels.ToString()));
    Assert.Equal("ECN|1", tBack["UID02805A", "XECN_NO"]);
    Assert.Equal("2", tBack.getVContexts("UID02805B", "view_status")["PAGE"]);
    Assert.Equal("", tBack["UID02805B", "lookup"]);
  }

  [Fact]
  public void ConvertTakesEmptyOrBadTextAsZero()
  {
    // Empty or malformed text converts to zero rather than throwing. DateTime.MinValue formats as
    // empty. IsNullOrEmpty counts 0m and blank text as empty, but not the text "0".
    XConvert tConvert = new XConvert();
    Assert.Equal(0, tConvert.ToInt(""));
    Assert.Equal(0, tConvert.ToInt("12a"));
    Assert.Equal(0m, tConvert.ToDecimal("1,5x"));
    Assert.Equal(1.25m, tConvert.ToDecimal("1.25"));
    Assert.Equal("", tConvert.ToString(null));
    Assert.Equal("", tConvert.ToDateTimeString(DateTime.MinValue));
    Assert.Equal("2026-12-01 08:30:00", tConvert.ToDateTimeString(new DateTime(2026, 12, 1, 8, 30, 0)));
    Assert.True(Util.IsNullOrEmpty(0m) && Util.IsNullOrEmpty(" ") && !Util.IsNullOrEmpty("0"));
  }

  [Fact]
  public void DefaultsFillOnlyEmptyValues()
  {
    // getDefault returns the ZZDEFAULT value only when the passed value is empty; a filled value
    // such as 2.5 or "Dock" is kept. UOM_XCHG gets 1 without any row, and a name with no row keeps
    // its empty value.
    Screen.Exec("INSERT INTO ZZDEFAULT VALUES ('UID02805B', 'ECN_LOCX', 'Line 1'), ('UID02805B', 'SERIAL_NO', '7');");
    ZZDefault tDefault = new ZZDefault();
    tDefault.Trans = Screen.Trans();
    tDefault.UID_CODE = "UID02805B";
    Assert.Equal(1m, tDefault.getDefault("UOM_XCHG", 0m));
    Assert.Equal(2.5m, tDefault.getDefault("UOM_XCHG", 2.5m));
    Assert.Equal("Line 1", tDefault.getDefault("ECN_LOCX", ""));
    Assert.Equal("Dock", tDefault.getDefault("ECN_LOCX", "Dock"));
    Assert.Equal(7, tDefault.getDefault("SERIAL_NO", 0));
    Assert.Equal("", tDefault.getDefault("ECN_REFX", ""));
  }

  [Fact]
  public void SettingsTurnTheLookupColumnsAndTheOrder()
  {
    // By default the lookup column is a hidden ZZLOOKUP_ANY_COLUMN. The two NO settings turn it
    // into a select led by notice no. and reverse the order, so FIRST shows serial 2 and NEXT goes
    // to serial 1.
    Assert.Contains("<input type=\"hidden\" name=\"Txt_Quick_Field\" value=\"ZZLOOKUP_ANY_COLUMN\">", Screen.Post());
    Screen.Exec("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO'), ('ZZOrderByAsc', 'NO');");
    string cHtml = Screen.Post("ZZPanels", Screen.PANELS, "ZZEventArgs", "RETRIEVE;FIRST");
    Assert.Contains("<select name=\"Txt_Quick_Field\"><option value=\"ECNDTLM.ECN_NO\" selected>Notice no.</option>", cHtml);
    Assert.DoesNotContain("ZZLOOKUP_ANY_COLUMN", cHtml);
    Assert.Equal("ECN2600010002", Screen.Field(cHtml, "Txt_ECNDTLM_ECN_DT"));
    Assert.Equal("ECN2600010001", Screen.Field(Screen.Post(Screen.Line(2, "ZZEventArgs", "RETRIEVE;NEXT")), "Txt_ECNDTLM_ECN_DT"));
  }

  [Fact]
  public void TabsKeepTheListPageAndTheLookup()
  {
    // Eighteen more lines make twenty, and page 2 starting at ECN2600010016 shows fifteen lines
    // per page. ACTIVETAB with the returned panels keeps page 2, and an empty lookup column is
    // stored as empty.
    StringBuilder tRows = new StringBuilder();
    for (int i = 3; i <= 20; i++)
    {
      tRows.Append("INSERT INTO ECNDTLM (ECN_NO, SERIAL_NO, ECN_DT, ASSM_NO, ITEM_NO) VALUES ('ECN260001', " + i + ", 'ECN260001" + i.ToString("0000") + "', 'A-100', 'P-400');");
    }
    Screen.Exec(tRows.ToString());
    string cHtml = Screen.Post("ZZPanels", Screen.PANELS, "ZZEventArgs", "RETRIEVE", "Wxf_PAGE", "2");
    Assert.Contains("<td>ECN2600010016</td>", cHtml);
    Assert.DoesNotContain("<td>ECN2600010015</td>", cHtml);

    cHtml = Screen.Post("ZZPanels", Screen.Field(cHtml, "ZZPanels"), "ZZEventArgs", "RETRIEVE;ACTIVETAB");
    Assert.Contains("<td>ECN2600010016</td>", cHtml);
    Assert.Contains(" <b>2</b>", cHtml);

    cHtml = Screen.Post("ZZPanels", Screen.PANELS, "ZZEventArgs", "RETRIEVE;LOOKUP", "Txt_Quick_Lookup", "ECN2600010002", "Txt_Quick_Field", "");
    Assert.Equal("ECN2600010002", Screen.Field(cHtml, "Txt_ECNDTLM_ECN_DT"));
    Assert.Equal("", WebPanels.Load(Screen.Field(cHtml, "ZZPanels"))["UID02805B.column"]);
  }
}
