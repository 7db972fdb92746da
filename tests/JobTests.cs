/*
 * Drives the screen as the host does: each test starts from a freshly seeded database, posts form
 * fields through Screen.Post, and checks the returned HTML with Screen.Field and Screen.Errors or
 * the stored rows with Screen.Scalar. The assertions rely on two seeded lines of notice ECN260001,
 * serials 1 and 2, with line keys ECN2600010001 and ECN2600010002. Tests that call UID02805BM
 * directly first give it a transaction from Screen.Trans and a logon id, and call Initialize
 * before any job.
 */
using System.Collections.Generic;
using Xunit;

using Ixlelin.Framework;
using Ixlelin.UserPanel;

/// <summary>
/// One test for each job of the screen, through UID02805BUI as the host calls it.
/// </summary>
public class JobTests
{
  /// <summary>
  /// xUnit runs the constructor before every Fact, so each test starts from the same seed and never
  /// sees rows another test inserted.
  /// </summary>
  public JobTests()
  {
    Screen.NewDb();
  }

  [Fact]
  public void OpeningThePageShowsFormToolbarAndList()
  {
    // A post with no fields is the first opening. The list shows both seeded lines, and no line is
    // picked yet, so there is no Edit button. IsPostBack comes back as 1 for the next post.
    string cHtml = Screen.Post();
    Assert.Contains("<form method=\"post\" action=\"UID02805B.aspx\">", cHtml);
    Assert.Contains("<th>Notice no. *</th>", cHtml);
    Assert.Contains("value=\"First\"", cHtml);
    Assert.Contains("value=\"New\"", cHtml);
    Assert.DoesNotContain("value=\"Edit\"", cHtml);
    Assert.Contains("<td>ECN2600010001</td>", cHtml);
    Assert.Contains("<td>ECN2600010002</td>", cHtml);
    Assert.Equal("1", Screen.Field(cHtml, "IsPostBack"));
  }

  [Fact]
  public void NavigationMovesOverTheLinesAndStopsAtTheEnds()
  {
    // FIRST shows serial 1, whose item reads "Drive shaft". Its add date is shown as a read-only
    // span, not as an input.
    string cHtml = Screen.Post("ZZPanels", Screen.PANELS, "ZZEventArgs", "RETRIEVE;FIRST", "ZZEventStatus", "VIEW");
    Assert.Equal("ECN2600010001", Screen.Field(cHtml, "Txt_ECNDTLM_ECN_DT"));
    Assert.Equal("Drive shaft", Screen.Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
    Assert.Contains("<span id=\"Txt_ECNDTLM_UZADD_DATE\">2026-11-02 09:00:00</span>", cHtml);
    Assert.Contains("value=\"Edit\"", cHtml);
    Assert.Equal("ECN2600010002", Screen.Field(Screen.Post(Screen.Line(1, "ZZEventArgs", "RETRIEVE;NEXT")), "Txt_ECNDTLM_ECN_DT"));
    Assert.Contains("no next line", Screen.Errors(Screen.Post(Screen.Line(2, "ZZEventArgs", "RETRIEVE;NEXT"))));
    Assert.Equal("ECN2600010001", Screen.Field(Screen.Post(Screen.Line(2, "ZZEventArgs", "RETRIEVE;PREV")), "Txt_ECNDTLM_ECN_DT"));
    Assert.Contains("no previous line", Screen.Errors(Screen.Post(Screen.Line(1, "ZZEventArgs", "RETRIEVE;PREV"))));
    Assert.Equal("ECN2600010002", Screen.Field(Screen.Post("ZZPanels", Screen.PANELS, "ZZEventArgs", "RETRIEVE;LAST"), "Txt_ECNDTLM_ECN_DT"));
  }

  [Fact]
  public void RefreshAndPickupShowTheLine()
  {
    // A plain RETRIEVE reloads the line from the database. The posted quantity 9 gives way to the
    // stored 2, while the UPDATE status is kept and the field stays editable with maxlength 18.
    string cHtml = Screen.Post(Screen.Line(2, "ZZEventArgs", "RETRIEVE", "ZZEventStatus", "UPDATE", "Txt_ECNDTLM_ENG_QPE", "9"));
    Assert.Equal("2", Screen.Field(cHtml, "Txt_ECNDTLM_ENG_QPE"));
    Assert.Equal("UPDATE", Screen.Field(cHtml, "ZZVIEW_STATUS_CODE"));
    Assert.Contains("name=\"Txt_ECNDTLM_ENG_QPE\" value=\"2\" maxlength=\"18\" size=\"18\">", cHtml);

    string cPK_DATA = new UID02805BE { ECN_DT = "ECN2600010002" }.PK_DATA;
    Assert.Contains("<tr class=\"ZZPointer\">", cHtml);
    cHtml = Screen.Post("ZZPanels", Screen.PANELS, "ZZEventArgs", "RETRIEVE;PICKUP", "ZZEventOpts", cPK_DATA);
    Assert.Equal("Ball bearing", Screen.Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
    Assert.Contains("<tr class=\"ZZPointer\" onclick=\"ZZPick('" + cPK_DATA + "')\">", cHtml);
  }

  [Fact]
  public void LookupFindsByOneColumnOrAnyAndActiveTabTakesTheParentsNotice()
  {
    string cHtml = Screen.Post("ZZPanels", Screen.PANELS, "ZZEventArgs", "RETRIEVE;LOOKUP", "Txt_Quick_Lookup", "Second", "Txt_Quick_Field", "ECNDTLM.ECN_RMKS");
    Assert.Equal("ECN2600010002", Screen.Field(cHtml, "Txt_ECNDTLM_ECN_DT"));
    Assert.DoesNotContain("<td>ECN2600010001</td>", cHtml);
    cHtml = Screen.Post("ZZPanels", Screen.PANELS, "ZZEventArgs", "RETRIEVE;LOOKUP", "Txt_Quick_Lookup", "P-300", "Txt_Quick_Field", "ZZLOOKUP_ANY_COLUMN");
    Assert.Equal("ECN2600010002", Screen.Field(cHtml, "Txt_ECNDTLM_ECN_DT"));
    VContexts tPanels = Ixlelin.Framework.UI.WebPanels.Load(Screen.Field(cHtml, "ZZPanels"));
    Assert.Equal("P-300", tPanels["UID02805B.lookup"]);
    Assert.Equal("ZZLOOKUP_ANY_COLUMN", tPanels["UID02805B.column"]);

    // Adds a line of a second notice, then posts panels whose only value names that notice for
    // UID02805A.XECN_NO. ACTIVETAB then lists only that notice's lines.
    Screen.Exec("INSERT INTO ECNDTLM (ECN_NO, SERIAL_NO, ECN_DT, ASSM_NO, ITEM_NO) VALUES ('ECN260002', 1, 'ECN2600020001', 'A-100', 'P-500');");
    string cPanels = Ixlelin.Framework.Util.ZZGeneral.Base64Encoder("UID02805A.XECN_NO=ECN260002");
    cHtml = Screen.Post("ZZPanels", cPanels, "ZZEventArgs", "RETRIEVE;ACTIVETAB");
    Assert.Equal("ECN2600020001", Screen.Field(cHtml, "Txt_ECNDTLM_ECN_DT"));
    Assert.DoesNotContain("<td>ECN2600010001</td>", cHtml);
  }

  [Fact]
  public void DefaultFillsNamesUnitAndFactor()
  {
    // DEFAULT in ADDNEW status fills the assembly and item names and the assembly unit from the
    // codes. It also fills the engineering unit and sets the factor to 1. The add status and its
    // Save button are kept.
    string cHtml = Screen.Post("ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW", "Txt_ECNDTLM_ASSM_NO", "A-100", "Txt_ECNDTLM_ITEM_NO", "P-400");
    Assert.Equal("Gearbox assembly", Screen.Field(cHtml, "Txt_VARIABLE_ASSM_NAME01"));
    Assert.Equal("EA", Screen.Field(cHtml, "Txt_VARIABLE_ASSM_UOM"));
    Assert.Equal("Hex bolt", Screen.Field(cHtml, "Txt_VARIABLE_ITEM_NAME01"));
    Assert.Equal("EA", Screen.Field(cHtml, "Txt_ECNDTLM_UOM_ENG"));
    Assert.Equal("1", Screen.Field(cHtml, "Txt_ECNDTLM_UOM_XCHG"));
    Assert.Equal("ADDNEW", Screen.Field(cHtml, "ZZVIEW_STATUS_CODE"));
    Assert.Contains("value=\"Save\"", cHtml);
  }

  [Fact]
  public void AddNewStoresTheNextLineOrSaysWhatIsWrong()
  {
    // Gives ADMIN a data right of 40 on security code ENG, and puts the seeded lines under that
    // code.
    Screen.Exec("INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', 'ECNDTLM', 'ENG', 40);"
      + "UPDATE ECNDTLM SET ZSECURITY_CODE1 = 'ENG';");
    string cHtml = Screen.Post(Screen.Line(1, "ZZEventArgs", "ADDNEW", "ZZEventStatus", "VIEW", "Txt_ECNDTLM_ITEM_NO", "P-400",
      "Txt_ECNDTLM_UOM_ENG", "EA", "Txt_ECNDTLM_ENG_QPE", "4", "Txt_ECNDTLM_UOM_XCHG", "1.5"));
    Assert.Equal("", Screen.Errors(cHtml));
    Assert.Equal("ECN2600010003", Screen.Field(cHtml, "Txt_ECNDTLM_ECN_DT"));
    Assert.Equal("3|P-400|6|ENG|40|ADMIN", Screen.Scalar("SELECT SERIAL_NO || '|' || ITEM_NO || '|' || QTY_PER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT || '|' || ZADD_USER FROM ECNDTLM WHERE ECN_DT = 'ECN2600010003'"));

    // An empty or unknown item is reported under its field label. Neither failed add stores a row,
    // so the count stays at 3.
    Assert.Contains("Item: is missing", Screen.Errors(Screen.Post(Screen.Line(1, "ZZEventArgs", "ADDNEW", "Txt_ECNDTLM_ITEM_NO", ""))));
    Assert.Contains("Item: was not found (P-999)", Screen.Errors(Screen.Post(Screen.Line(1, "ZZEventArgs", "ADDNEW", "Txt_ECNDTLM_ITEM_NO", "P-999"))));
    Assert.Equal("3", Screen.Scalar("SELECT COUNT(*) FROM ECNDTLM"));
  }

  [Fact]
  public void UpdateChangesTheLineAndDeleteShowsTheNext()
  {
    // The update stores quantity 3 and factor 2, their product 6 as QTY_PER, the new remarks, and
    // ADMIN as the changing user.
    string cHtml = Screen.Post(Screen.Line(1, "ZZEventArgs", "UPDATE", "ZZEventStatus", "VIEW", "Txt_ECNDTLM_ENG_QPE", "3", "Txt_ECNDTLM_UOM_XCHG", "2", "Txt_ECNDTLM_ECN_RMKS", "Shorter"));
    Assert.Equal("", Screen.Errors(cHtml));
    Assert.Equal("3|2|6|Shorter|ADMIN", Screen.Scalar("SELECT ENG_QPE || '|' || UOM_XCHG || '|' || QTY_PER || '|' || ECN_RMKS || '|' || ZCHG_USER FROM ECNDTLM WHERE ECN_DT = 'ECN2600010001'"));

    cHtml = Screen.Post(Screen.Line(1, "ZZEventArgs", "DELETE", "ZZEventStatus", "VIEW"));
    Assert.Equal("0", Screen.Scalar("SELECT COUNT(*) FROM ECNDTLM WHERE ECN_DT = 'ECN2600010001'"));
    Assert.Equal("ECN2600010002", Screen.Field(cHtml, "Txt_ECNDTLM_ECN_DT"));
  }

  [Fact]
  public void RightsAndDataPermissionBoundEachJob()
  {
    // The rows give VIEWER only ACCESS on UID02805B. With block NONE even opening fails, and with
    // block VB each of add, change and delete fails with its own message. The count of 2 shows
    // none of them wrote.
    Screen.Exec("INSERT INTO ZZLIVE VALUES ('VB', 'VIEWER', 'EN'); INSERT INTO ZZDOCSRIGHT VALUES ('UID02805B', 'VIEWER', 'ACCESS');");
    Assert.Contains("you may not open this screen", Screen.Errors(Screen.Post("ZZLiveBlock", "NONE", "ZZEventArgs", "RETRIEVE;FIRST")));
    Assert.Contains("you may not add lines", Screen.Errors(Screen.Post(Screen.Line(1, "ZZLiveBlock", "VB", "ZZEventArgs", "ADDNEW"))));
    Assert.Contains("you may not change lines", Screen.Errors(Screen.Post(Screen.Line(1, "ZZLiveBlock", "VB", "ZZEventArgs", "UPDATE"))));
    Assert.Contains("you may not delete lines", Screen.Errors(Screen.Post(Screen.Line(1, "ZZLiveBlock", "VB", "ZZEventArgs", "DELETE"))));
    Assert.Equal("2", Screen.Scalar("SELECT COUNT(*) FROM ECNDTLM"));

    // ADMIN sees only lines of security code A; the rights on the unit table must not stand in.
    Screen.Exec("INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('ADMIN', 'ECNDTLM', 'A');"
      + "UPDATE ECNDTLM SET ZSECURITY_CODE1 = CASE SERIAL_NO WHEN 1 THEN 'A' ELSE 'B' END;");
    // Now only serial 1 has code A, so it is the only line ADMIN sees. NEXT from it finds nothing
    // and LAST lands on it. An update of serial 2 reports the line not found and leaves its
    // remarks untouched.
    Assert.Contains("no next line", Screen.Errors(Screen.Post(Screen.Line(1, "ZZEventArgs", "RETRIEVE;NEXT"))));
    Assert.Equal("ECN2600010001", Screen.Field(Screen.Post("ZZPanels", Screen.PANELS, "ZZEventArgs", "RETRIEVE;LAST"), "Txt_ECNDTLM_ECN_DT"));
    Assert.Contains("Line no.: was not found", Screen.Errors(Screen.Post(Screen.Line(2, "ZZEventArgs", "UPDATE", "Txt_ECNDTLM_ECN_RMKS", "X"))));
    Assert.Equal("Second bearing", Screen.Scalar("SELECT ECN_RMKS FROM ECNDTLM WHERE SERIAL_NO = 2"));
  }

  [Fact]
  public void SearchReturnsTheListRowsWithTheirKeys()
  {
    UID02805BM oModel = new UID02805BM();
    oModel.Trans = Screen.Trans();
    oModel.ZZLOGON_ID = "ADMIN";
    oModel.Initialize();
    XEventArgs tArgs = new XEventArgs();
    tArgs.Top = 10;
    tArgs.Data["T1"] = "ECNDTLM.ITEM_NO";
    tArgs.Data["V1"] = "P-3";
    UID02805BE oEntity = oModel.Search(tArgs, new UID02805BE());
    Assert.Single(oEntity.Wxf.Rows);
    Assert.Equal("ECN2600010002", oEntity.Wxf.Rows[0]["ECN_DT"]);
    Assert.Equal(new UID02805BE { ECN_DT = "ECN2600010002" }.PK_DATA, oEntity.Wxf.Rows[0]["PK_DATA"]);

    // A page larger than ten rows is not cut to ten.
    Screen.Exec("WITH RECURSIVE N(I) AS (SELECT 3 UNION ALL SELECT I + 1 FROM N WHERE I < 14) INSERT INTO ECNDTLM (ECN_NO, SERIAL_NO, ECN_DT, ITEM_NO)"
      + " SELECT 'ECN260001', I, 'ECN26000100' || printf('%02d', I), 'P-300' FROM N;");
    tArgs.Top = 20;
    Assert.Equal(13, oModel.Search(tArgs, new UID02805BE()).Wxf.Rows.Count);
  }

  [Fact]
  public void CustomFieldsShowAsTheirTypesControl()
  {
    Screen.Exec("INSERT INTO ZZCDF VALUES ('UID02805B', 'DUE', 'D', 'Due date', '', 10, 0, 'ADDNEW,UPDATE', 'YES', 114500),"
      + "('UID02805B', 'OK', 'L', 'Approved', '', 1, 0, 'ADDNEW', '0', 120500);");
    // The ZZCDF rows add two custom fields. Type D renders as a date input that keeps the posted
    // value, and type L as a checkbox posting Y, with a starred label. The date field lands
    // between the quantity and the engineering unit.
    string cHtml = Screen.Post("ZZEventArgs", "DEFAULT", "ZZEventStatus", "ADDNEW", "Txt_CDF_DUE", "2027-01-31");
    Assert.Contains("<th>Due date</th><td colspan=\"1\" rowspan=\"1\"><input type=\"date\" name=\"Txt_CDF_DUE\" value=\"2027-01-31\" maxlength=\"10\" size=\"10\">", cHtml);
    Assert.Contains("<th>Approved *</th><td colspan=\"1\" rowspan=\"1\"><input type=\"checkbox\" name=\"Txt_CDF_OK\" value=\"Y\">", cHtml);
    Assert.True(cHtml.IndexOf("Txt_ECNDTLM_ENG_QPE") < cHtml.IndexOf("Txt_CDF_DUE") && cHtml.IndexOf("Txt_CDF_DUE") < cHtml.IndexOf("Txt_ECNDTLM_UOM_ENG\""));
  }

  [Fact]
  public void UserEventsReachTheModelAndKeepTheLine()
  {
    // APPROVE;ALL is a user event: it comes back in VIEW on the same line with no errors, even
    // though the posted view status was UPDATE.
    string cHtml = Screen.Post(Screen.Line(2, "ZZEventArgs", "APPROVE;ALL", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "UPDATE"));
    Assert.Equal("VIEW", Screen.Field(cHtml, "ZZVIEW_STATUS_CODE"));
    Assert.Equal("ECN2600010002", Screen.Field(cHtml, "Txt_ECNDTLM_ECN_DT"));
    Assert.Equal("", Screen.Errors(cHtml));

    // Verify returns each line with its own Exceptions, named by field and kind. The second line
    // lacks a quantity and has an unknown item, while its known assembly A-100 raises nothing.
    // Default fills from an item alone or an assembly alone.
    UID02805BM oModel = new UID02805BM();
    oModel.Trans = Screen.Trans();
    oModel.ZZLOGON_ID = "ADMIN";
    oModel.Initialize();
    List<UID02805BE> tLines = new List<UID02805BE> { new UID02805BE { ECN_NO = "E1", ASSM_NO = "A-100", ITEM_NO = "P-200", ENG_QPE = 1, UOM_ENG = "PC" },
      new UID02805BE { ECN_NO = "E1", ASSM_NO = "A-100", ITEM_NO = "P-999" } };
    List<UID02805BE> tVerified = oModel.Verify(tLines);
    Assert.Empty(tVerified[0].Exceptions);
    List<string> tErrors = tVerified[1].Exceptions.ConvertAll(e => e.Name + " " + e.Logistic);
    Assert.Contains("ENG_QPE DataMiss", tErrors);
    Assert.Contains("ITEM_NO DataNotFd", tErrors);
    Assert.DoesNotContain("ASSM_NO DataNotFd", tErrors);
    List<UID02805BE> tDefaulted = oModel.Default(new List<UID02805BE> { new UID02805BE { ITEM_NO = "P-500" }, new UID02805BE { ASSM_NO = "A-100" } });
    Assert.Equal("KG", tDefaulted[0].UOM_ENG);
    Assert.Equal("Gearbox assembly", tDefaulted[1].ASSM_NAME01);
  }
}
