/*
 * Runs each job of the UID02603B panel through Program.Page, or Program.Search for the
 * tab-separated list, against a fresh SQLite file built by Program.CreateDatabase. Every test
 * rewrites the shared static ZZSetting.AppSettings in the constructor and removes the file in
 * Dispose. Each test posts a query string, then reads the returned HTML back with two regexes:
 * Value gets an input's value and Errors gets the <li> messages. Scalar checks what reached the
 * file through its own connection. The master panel's role travels in ZZPanels as base64
 * NAME=VALUE entries joined by '|'.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Xunit;

/// <summary>
/// Each job of UID02603B as the start runs it, on a database made from the schema for each test.
/// </summary>
public class UID02603BTests : IDisposable
{
    /// <summary>
    /// A GUID name in the temp folder gives each test instance its own database file, and xUnit
    /// makes a new instance per test, so no test sees another's rows.
    /// </summary>
    private readonly string cDbName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3");

    /// <summary>
    /// Runs before every test, so keys a test changes, such as ZZOrderByAsc, are set back to their
    /// defaults for the next one.
    /// </summary>
    public UID02603BTests()
    {
        Program.CreateDatabase(cDbName);
        ZZSetting.AppSettings["DbName"] = cDbName;
        ZZSetting.AppSettings["ZZOrderByAsc"] = "YES";
        ZZSetting.AppSettings["UID02603B.UID_CODE"] = "UID02603B";
        ZZSetting.AppSettings["UID02603B.ALLOW_ACCESS"] = "YES";
    }

    public void Dispose()
    {
        File.Delete(cDbName);
    }

    /// <summary>
    /// UTF-8 then base64, the form used for each ZZPanels entry and each part of a PK_DATA.
    /// </summary>
    private static string Base64(string cText)
    {
        return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(cText));
    }

    /// <summary>
    /// A request with the master panel's role set, as UID02603A leaves it.
    /// </summary>
    private static string Page(string cLogon, string cQuery, string cRole = "ADMIN")
    {
        return Program.Page(cLogon, cQuery + "&ZZPanels=" + Uri.EscapeDataString(Base64("UID02603A.XROLE_CODE=" + cRole)));
    }

    /// <summary>
    /// Takes the first element whose name attribute is directly followed by a value attribute. A
    /// failed match yields "", so an absent field and an empty one look the same to the asserts.
    /// </summary>
    private static string Value(string cPage, string cName)
    {
        return Regex.Match(cPage, "name=\"" + cName + "\" value=\"([^\"]*)\"").Groups[1].Value;
    }

    /// <summary>
    /// Trims each &lt;li&gt; text and joins them with ';', giving "" when there are none. Two
    /// errors give, for example, "ROLE_CODE DataNotFd NONE;ACCESS_RT_CODE01 DataNotFd R99".
    /// </summary>
    private static string Errors(string cPage)
    {
        return string.Join(";", Regex.Matches(cPage, "<li>([^<]*)</li>").Cast<Match>().Select(m => m.Groups[1].Value.Trim()));
    }

    /// <summary>
    /// Opens a separate SQLite connection, so only data a page has committed is visible here. Also
    /// used to run the INSERT at the end of the search test, whose scalar result is ignored.
    /// </summary>
    private object Scalar(string cSql)
    {
        using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + cDbName))
        {
            oConnection.Open();
            return new SqliteCommand(cSql, oConnection).ExecuteScalar();
        }
    }

    [Fact]
    public void OpenWithNoEventRendersTheEmptyForm()
    {
        string cPage = Program.Page("admin", "");
        Assert.Contains("<form method=\"post\">", cPage);
        Assert.Equal("", Value(cPage, "UID_CODE"));
        Assert.Contains("value=\"RETRIEVE,FIRST\"", cPage);
        Assert.Equal("", Errors(cPage));
    }

    /// <summary>
    /// With role ADMIN the browse covers UID02603A then UID02603B. The CLERK role's first row is
    /// UID02603B, and role NOBODY has no rows, which gives DataBlank. Stepping past either end
    /// gives DataEOF or DataBOF.
    /// </summary>
    [Fact]
    public void BrowseStaysInsideTheMasterRoleAndReportsItsEnds()
    {
        Assert.Equal("UID02603A", Value(Page("admin", "ZZEventArgs=RETRIEVE,FIRST"), "UID_CODE"));
        Assert.Equal("UID02603B", Value(Page("admin", "ZZEventArgs=RETRIEVE,NEXT&UID_CODE=UID02603A"), "UID_CODE"));
        Assert.Equal("UID02603A", Value(Page("admin", "ZZEventArgs=RETRIEVE,PREV&UID_CODE=UID02603B"), "UID_CODE"));
        Assert.Equal("UID02603B", Value(Page("admin", "ZZEventArgs=RETRIEVE,LAST"), "UID_CODE"));
        Assert.Equal("UID02603B", Value(Page("admin", "ZZEventArgs=RETRIEVE,FIRST", "CLERK"), "UID_CODE"));
        Assert.Equal("UID_CODE DataEOF DataEOF", Errors(Page("admin", "ZZEventArgs=RETRIEVE,NEXT&UID_CODE=UID02603B")));
        Assert.Equal("UID_CODE DataBOF DataBOF", Errors(Page("admin", "ZZEventArgs=RETRIEVE,PREV&UID_CODE=UID02603A")));
        Assert.Equal("UID_CODE DataBlank DataBlank", Errors(Page("admin", "ZZEventArgs=RETRIEVE,FIRST", "NOBODY")));
    }

    /// <summary>
    /// The constructor reset ZZOrderByAsc to YES before this test, so the NO set here lasts only
    /// for this test.
    /// </summary>
    [Fact]
    public void TheOrderSettingTurnsFirstAndLastAround()
    {
        ZZSetting.AppSettings["ZZOrderByAsc"] = "NO";
        Assert.Equal("UID02603B", Value(Page("admin", "ZZEventArgs=RETRIEVE,FIRST"), "UID_CODE"));
        Assert.Equal("UID02603A", Value(Page("admin", "ZZEventArgs=RETRIEVE,LAST"), "UID_CODE"));
    }

    [Fact]
    public void RetrieveByKeyAndCancel()
    {
        // KEY also fills the joined names, UID_NAME01 from the program and ROLE_NAME01 from the
        // role.
        string cPage = Page("admin", "ZZEventArgs=RETRIEVE,KEY&UID_CODE=UID02603B");
        Assert.Equal("UID02603B", Value(cPage, "UID_CODE"));
        Assert.Equal("Rights of a role", Value(cPage, "UID_NAME01"));
        Assert.Equal("Administrator", Value(cPage, "ROLE_NAME01"));
        // CANCEL shows UID02603A even though UID02603B is posted.
        Assert.Equal("UID02603A", Value(Page("admin", "ZZEventArgs=RETRIEVE,CANCEL&UID_CODE=UID02603B"), "UID_CODE"));
    }

    [Fact]
    public void LookupSearchesTheChosenColumnAnyColumnOrUidCodeAndKeepsTheOption()
    {
        string cPage = Page("admin", "ZZEventArgs=RETRIEVE,LOOKUP&ZZLookup=03B&ZZWebOption=ZNRIGHTM.UID_CODE");
        Assert.Equal("UID02603B", Value(cPage, "UID_CODE"));
        Assert.Contains("selected=\"selected\" value=\"ZNRIGHTM.UID_CODE\"", cPage);
        Assert.Equal("UID02603A", Value(Page("admin", "ZZEventArgs=RETRIEVE,LOOKUP&ZZLookup=R01&ZZWebOption=ZZLOOKUP_ANY_COLUMN"), "UID_CODE"));
        Assert.Equal("UID02603B", Value(Page("admin", "ZZEventArgs=RETRIEVE,LOOKUP&ZZLookup=R02&ZZWebOption=ZZLOOKUP_ANY_COLUMN"), "UID_CODE"));
        cPage = Page("admin", "ZZEventArgs=RETRIEVE,LOOKUP&ZZLookup=03B");
        Assert.Equal("UID02603B", Value(cPage, "UID_CODE"));
        // ACTIVETAB restores the web option, not the lookup text, and the next LOOKUP still works.
        cPage = Program.Page("admin", "ZZEventArgs=RETRIEVE,ACTIVETAB&UID_CODE=UID02603B&ZZPanels=" + Uri.EscapeDataString(Value(cPage, "ZZPanels")));
        Assert.Contains("selected=\"selected\" value=\"\"", cPage);
        cPage = Program.Page("admin", "ZZEventArgs=RETRIEVE,LOOKUP&ZZLookup=03A&ZZPanels=" + Uri.EscapeDataString(Value(cPage, "ZZPanels")));
        Assert.Equal("UID02603A", Value(cPage, "UID_CODE"));
        Assert.Equal("", Errors(cPage));
    }

    [Fact]
    public void ActiveTabRestoresLookupColumnAndStageInsideTheMasterRole()
    {
        // Four panel entries: the master role, then this panel's saved lookup text, column and
        // stage, which ACTIVETAB puts back on the form.
        string cPanels = string.Join("|", Base64("UID02603A.XROLE_CODE=CLERK"), Base64("UID02603B.lookup=03B"),
            Base64("UID02603B.column=ZNRIGHTM.UID_CODE"), Base64("UID02603B.stage=3"));
        string cPage = Program.Page("admin", "ZZEventArgs=RETRIEVE,ACTIVETAB&UID_CODE=UID02603B&ZZPanels=" + Uri.EscapeDataString(cPanels));
        Assert.Equal("CLERK", Value(cPage, "ROLE_CODE"));
        Assert.Equal("03B", Value(cPage, "ZZLookup"));
        Assert.Contains("selected=\"selected\" value=\"ZNRIGHTM.UID_CODE\"", cPage);
        Assert.Equal("3", Value(cPage, "ZZVIEW_STAGEU_CODE"));
    }

    [Fact]
    public void PickupShowsTheRecordOfAPkData()
    {
        // The FIRST page carries the shown row's PK_DATA in ZZEventOpts, and PICKUP takes it back.
        string cPkData = Value(Page("admin", "ZZEventArgs=RETRIEVE,FIRST"), "ZZEventOpts");
        Assert.Equal("UID02603A", Value(Page("admin", "ZZEventArgs=RETRIEVE,PICKUP&ZZEventOpts=" + Uri.EscapeDataString(cPkData)), "UID_CODE"));
        // Index 1 skips the header line; the first tab field of a data row is its PK_DATA.
        string cRow = Program.Search("admin", "T1=UID_CODE&V1=03B").Split('\n')[1];
        Assert.Equal("UID02603B", Value(Page("admin", "ZZEventArgs=RETRIEVE,PICKUP&ZZEventOpts=" + Uri.EscapeDataString(cRow.Split('\t')[0])), "UID_CODE"));
    }

    [Fact]
    public void DefaultFillsTheSettingsAndTheProgramName()
    {
        string cPage = Program.Page("admin", "ZZEventArgs=DEFAULT");
        Assert.Equal("UID02603B", Value(cPage, "UID_CODE"));
        Assert.Equal("Rights of a role", Value(cPage, "UID_NAME01"));
        Assert.Contains("checked=\"checked\" type=\"checkbox\" name=\"ALLOW_ACCESS\"", cPage);
        Assert.DoesNotContain("checked=\"checked\" type=\"checkbox\" name=\"ALLOW_DELETE\"", cPage);
    }

    [Fact]
    public void AddNewVerifiesThenInsertsAndCommits()
    {
        // Checks run in this order of cases: missing key, codes not found (both reported
        // together), existing key, then a valid insert.
        Assert.Equal("UID_CODE DataMiss", Errors(Program.Page("admin", "ZZEventArgs=ADDNEW&ROLE_CODE=CLERK")));
        Assert.Equal("ROLE_CODE DataNotFd NONE;ACCESS_RT_CODE01 DataNotFd R99",
            Errors(Program.Page("admin", "ZZEventArgs=ADDNEW&ROLE_CODE=NONE&UID_CODE=UID02603A&ACCESS_RT_CODE01=R99")));
        Assert.Equal("UID_CODE DataExist UID02603B", Errors(Program.Page("admin", "ZZEventArgs=ADDNEW&ROLE_CODE=CLERK&UID_CODE=UID02603B")));
        string cPage = Program.Page("admin", "ZZEventArgs=ADDNEW&ROLE_CODE=CLERK&UID_CODE=UID02603A&ALLOW_ACCESS=Y&ACCESS_RT_CODE01=R03");
        Assert.Equal("", Errors(cPage));
        Assert.Equal("admin", Value(cPage, "UZADD_USER"));
        Assert.NotEqual("", Value(cPage, "UZADD_DATE"));
        // LOGON_ID is expected to be Everyone although not posted; ALLOW_ACCESS=Y is stored as 1
        // and the unposted ALLOW_ADDNEW as 0.
        Assert.Equal("admin|Everyone|R03|1|0", Scalar("SELECT ZADD_USER || '|' || LOGON_ID || '|' || ACCESS_RT_CODE01 || '|' || ALLOW_ACCESS || '|' || ALLOW_ADDNEW FROM ZNRIGHTM WHERE ROLE_CODE = 'CLERK' AND UID_CODE = 'UID02603A'"));
    }

    [Fact]
    public void UpdateChangesTheRowAndCommits()
    {
        string cPage = Program.Page("admin", "ZZEventArgs=UPDATE&ROLE_CODE=CLERK&UID_CODE=UID02603B&ALLOW_UPDATE=Y&ACCESS_RT_CODE02=R01");
        Assert.Equal("", Errors(cPage));
        Assert.Equal("admin", Value(cPage, "UZCHG_USER"));
        // The CLERK role is expected to have the single row UID02603B here. ALLOW_ACCESS reads 0
        // because it was not posted, ALLOW_UPDATE=Y becomes 1 and ACCESS_RT_CODE02 becomes R01.
        Assert.Equal("0|1|R01|admin", Scalar("SELECT ALLOW_ACCESS || '|' || ALLOW_UPDATE || '|' || ACCESS_RT_CODE02 || '|' || ZCHG_USER FROM ZNRIGHTM WHERE ROLE_CODE = 'CLERK'"));
        Assert.Equal("ACCESS_RT_CODE01 DataNotFd R99", Errors(Program.Page("admin", "ZZEventArgs=UPDATE&ROLE_CODE=CLERK&UID_CODE=UID02603B&ACCESS_RT_CODE01=R99")));
        // Updating a key with no row is refused with DataNotFd rather than inserted.
        Assert.Equal("UID_CODE DataNotFd", Errors(Program.Page("admin", "ZZEventArgs=UPDATE&ROLE_CODE=CLERK&UID_CODE=UID02603A")));
    }

    [Fact]
    public void DeleteRemovesTheRowCommitsAndShowsTheNext()
    {
        string cPage = Page("admin", "ZZEventArgs=DELETE&ROLE_CODE=ADMIN&UID_CODE=UID02603A");
        Assert.Equal("", Errors(cPage));
        Assert.Equal("UID02603B", Value(cPage, "UID_CODE"));
        // The schema's three rows (four Search lines less the header) drop to two.
        Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM ZNRIGHTM"));
        Assert.Equal("UID_CODE DataNotFd", Errors(Page("admin", "ZZEventArgs=DELETE&ROLE_CODE=ADMIN&UID_CODE=UID02603A")));
    }

    [Fact]
    public void UserDefinedEventMovesTheViewStatusAndStage()
    {
        // The status and stage come from ZZEventStatus and ZZEventStage and are echoed in the
        // ZZVIEW_ fields.
        string cPage = Page("admin", "ZZEventArgs=APPROVE,ALL&ZZEventStatus=APPROVED&ZZEventStage=2&ROLE_CODE=ADMIN&UID_CODE=UID02603B");
        Assert.Equal("APPROVED", Value(cPage, "ZZVIEW_STATUS_CODE"));
        Assert.Equal("2", Value(cPage, "ZZVIEW_STAGEU_CODE"));
        Assert.Equal("", Errors(cPage));
    }

    [Fact]
    public void ALogonWithoutTheRightIsRefused()
    {
        // The logon nobody lacks access entirely; clerk may browse but not add, update or delete.
        Assert.Equal("UID02603B NotAccessRight", Errors(Page("nobody", "ZZEventArgs=RETRIEVE,FIRST")));
        Assert.Equal("UID02603A", Value(Page("clerk", "ZZEventArgs=RETRIEVE,FIRST"), "UID_CODE"));
        Assert.Equal("UID02603B NotAddnewRight", Errors(Program.Page("clerk", "ZZEventArgs=ADDNEW&ROLE_CODE=CLERK&UID_CODE=UID02603A")));
        Assert.Equal("UID02603B NotUpdateRight", Errors(Program.Page("clerk", "ZZEventArgs=UPDATE&ROLE_CODE=CLERK&UID_CODE=UID02603B")));
        Assert.Equal("UID02603B NotDeleteRight", Errors(Program.Page("clerk", "ZZEventArgs=DELETE&ROLE_CODE=CLERK&UID_CODE=UID02603B")));
        Assert.Contains("NotAccessRight", Program.Search("nobody", ""));
    }

    [Fact]
    public void SearchListsTheMatchingRowsWithTheirPkData()
    {
        // Two lines, the header plus one row, because both filters must match.
        string[] cLines = Program.Search("admin", "T1=UID_CODE&V1=03B&T2=ROLE_CODE&V2=ADM").Trim().Split('\n');
        Assert.Equal(2, cLines.Length);
        Assert.StartsWith("PK_DATA\tROLE_CODE\tUID_CODE", cLines[0]);
        Assert.Equal(Base64("ROLE_CODE=ADMIN") + "|" + Base64("UID_CODE=UID02603B") + "\tADMIN\tUID02603B", string.Join("\t", cLines[1].Split('\t'), 0, 3));
        Assert.Equal(4, Program.Search("admin", "").Trim().Split('\n').Length);
        // When nothing matches, the header line still remains.
        Assert.Single(Program.Search("admin", "T1=ROLE_CODE&V1=XYZ").Trim().Split('\n'));
        // A caller that asks for more than ten rows gets them all.
        Scalar("WITH RECURSIVE N(I) AS (SELECT 1 UNION ALL SELECT I + 1 FROM N WHERE I < 11) INSERT INTO ZNRIGHTM (ROLE_CODE, UID_CODE) SELECT 'CLERK', 'X' || I FROM N");
        XEventArgs objEventArgs = new XEventArgs();
        objEventArgs.Top = 20;
        UID02603BM objModel = new UID02603BM();
        // The model is driven directly here so Top can be set; Trans must be assigned before
        // Initialize, and it is closed before Dispose deletes the file.
        objModel.Trans = new StreamContext(cDbName);
        objModel.ZZLOGON_ID = "admin";
        objModel.Initialize();
        // 3 schema rows plus 11 inserted make 14 rows, plus the header gives 15, all under Top 20.
        Assert.Equal(15, objModel.Search(objEventArgs, new UID02603BE()).Wxf.ToString().Trim().Split('\n').Length);
        objModel.Trans.Close();
    }
}
