/*
 * Drives the change-PTN page over HTTP against a served copy of the site, one Browser per visitor,
 * and checks both the returned HTML and the database rows read through sqlite3. The class fixture
 * shares one Site, and so one database, among all the tests, so each test inserts rows under its
 * own PTNs. Posted field names carry the user control's prefix with a dollar sign, while element
 * ids in the HTML use an underscore.
 */
using Xunit;

/// <summary>
/// The page's jobs, through HTTP on the served site: open, fetch, submit behind the captcha, clear.
/// </summary>
public class ChangePTNTests : IClassFixture<Site>
{
    const string UC = "ChangePTNUC$";
    /// <summary>
    /// A phone user agent, matched by the mobile check; the page then shows a menu link and no
    /// captcha.
    /// </summary>
    const string Mobile = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Mobile/15E148";
    readonly Site site;

    public ChangePTNTests(Site site)
    {
        this.site = site;
    }

    [Fact]
    public void OpensWithCaptchaOnDesktopAndWithMenuOnMobile()
    {
        string desktop = new Browser(site).Html;
        // On desktop the captcha label shows five digits; the submit test later posts that text
        // back as the answer.
        Assert.Matches("id=\"ChangePTNUC_lblCaptcha\"[^>]*>\\d{5}<", desktop);
        Assert.Matches("maxlength=\"10\" name=\"ChangePTNUC\\$tbPTN\"", desktop);
        foreach (string button in new[] { "Fetch", "Submit", "Clear" })
            Assert.Contains($"value=\"{button}\"", desktop);
        Assert.Contains("<link href=\"/css/Common.css\" rel=\"stylesheet\"", desktop);
        Assert.DoesNotContain(">Change PTN</a>", desktop);

        string mobile = new Browser(site, Mobile).Html;
        Assert.Contains(">Change PTN</a>", mobile);
        Assert.DoesNotContain("lblCaptcha", mobile);
    }

    [Fact]
    public void FetchLoadsAnEditablePTNAndEmptiesItsRelatedFields()
    {
        // The row's PTN is stored padded to ten characters while the fetch posts only A1, so the
        // page must pad the entry with zeros to find it.
        site.Sql("insert into LBSINVN (PTN, DocStatus, txtAPId, edParty, partyReminding, tbF15_4, DDLPickUpAt) values ('00000000A1', '10', 'AP1', 'Acme', 'Rem', 'F15', 'HKG')");
        var page = new Browser(site);
        page.Post(UC + "tbPTN", "A1", "btnFetch", "Fetch");
        Assert.Equal("00000000A1", page.Value(UC + "tbPTN"));
        Assert.Equal("AP1", page.Value(UC + "txtAPId"));
        Assert.Equal("Rem", page.Value(UC + "partyReminding$tbName"));
        Assert.Equal("AP1", page.Text("ChangePTNUC_edParty_partycode_lb1"));
        Assert.Equal("10", page.Text("ChangePTNUC_DocStatus21_lblStatus"));
        // Fetching also changes the row: edParty, tbF15_4 and DDLPickUpAt are emptied while
        // partyReminding and txtAPId keep their values; sqlite prints the columns joined by pipes.
        Assert.Equal("|Rem|AP1||", site.Sql("select edParty, partyReminding, txtAPId, tbF15_4, DDLPickUpAt from LBSINVN where PTN = '00000000A1'"));
        // The newest TextBoxLog row must hold the form, type, page UCID, logged value and the
        // request's process module, compared as sqlite prints it.
        Assert.Equal("LBS_changeptn|DOC|ChangePTN_00_2160623-85ecabe74e51|0.0|LCL", site.Sql("select Form, Type, UCID, Value, Module from TextBoxLog order by rowid desc limit 1"));
    }

    [Fact]
    public void FetchOfANumberFindsOnlyItsFullTenDigits()
    {
        site.Sql("insert into LBSINVN (PTN, DocStatus, txtAPId) values ('0000000123', '10', 'AP2')");
        var page = new Browser(site);
        page.Post(UC + "tbPTN", "0000000123", "btnFetch", "Fetch");
        Assert.Equal("AP2", page.Value(UC + "txtAPId"));
        // An empty info label means no error was shown.
        Assert.Equal("", page.Text("lblInfoMsg"));
        page.Post(UC + "tbPTN", "123", "btnFetch", "Fetch");
        // A short numeric entry is reported invalid instead of being padded into a match.
        Assert.Equal("Invalid BL No.", page.Text("lblInfoMsg"));
    }

    [Fact]
    public void FetchRejectsAnotherSurnameAnOccupiedAndAClosedPTN()
    {
        // Three rows, each to be refused for its own reason, as the test name says: a differing
        // LSamePartySurname, a filled CreateBy, and DocStatus 40.
        site.Sql("insert into LBSINVN (PTN, LSamePartySurname, DocStatus, CreateBy, txtAPId) values ('00000000S1', 'S', '10', '', ''), ('00000000B1', 'V', '10', 'bob', 'APB'), ('00000000C1', '', '40', '', 'APC')");
        var page = new Browser(site);
        page.Post(UC + "tbPTN", "S1", "btnFetch", "Fetch");
        // A refused PTN is also cleared from the box, and the info div is switched to
        // display:block.
        Assert.Equal("", page.Value(UC + "tbPTN"));
        Assert.Equal("Invalid BL No.", page.Text("lblInfoMsg"));
        Assert.Contains("id=\"divInfoMessage\" style=\"display:block;\"", page.Html);
        page.Post(UC + "tbPTN", "B1", "btnFetch", "Fetch");
        Assert.Equal("This PTN have been occupied by bob !!", page.Text("ChangePTNUC_errormessglb"));
        page.Post(UC + "tbPTN", "C1", "btnFetch", "Fetch");
        Assert.Equal("This PTN only can be modification !!", page.Text("ChangePTNUC_errormessglb"));
        // Unlike a successful fetch, the refused ones leave txtAPId in their rows untouched.
        Assert.Equal("APB|APC", site.Sql("select group_concat(txtAPId, '|') from LBSINVN where PTN in ('00000000B1', '00000000C1')"));
    }

    [Fact]
    public void SubmitSavesTheChangeBehindTheCaptcha()
    {
        site.Sql("insert into LBSINVN (PTN, DocStatus) values ('00000000D1', '10')");
        var page = new Browser(site);
        page.Post(UC + "tbPTN", "D1", "btnFetch", "Fetch");
        page.Post(UC + "tbF25_4", "NEW", UC + "tbCaptcha", "x", "btnSubmit", "Submit");
        Assert.Equal("The captcha is not right !!", page.Text("ChangePTNUC_errormessglb"));
        // quote tells NULL apart from empty text: a wrong captcha leaves CreateBy NULL and nothing
        // is saved.
        Assert.Equal("|NULL", site.Sql("select tbF25_4, quote(CreateBy) from LBSINVN where PTN = '00000000D1'"));
        // Post rebuilds the form from the last response, so the fetched PTN and the changed
        // tbF25_4 go along with the right captcha.
        page.Post(UC + "tbCaptcha", page.Text("ChangePTNUC_lblCaptcha"), "btnSubmit", "Submit");
        Assert.Equal("PTN 00000000D1 has been changed.", page.Text("lblLogonMsg"));
        // After a save, focus returns to the PTN box.
        Assert.Contains("WebForm_AutoFocus('ChangePTNUC_tbPTN')", page.Html);
        // A save turns CreateBy into empty text rather than NULL.
        Assert.Equal("NEW|''", site.Sql("select tbF25_4, quote(CreateBy) from LBSINVN where PTN = '00000000D1'"));
    }

    [Fact]
    public void SubmitOnMobileNeedsNoCaptchaButAPTNWithARow()
    {
        site.Sql("insert into LBSINVN (PTN, DocStatus) values ('00000000M1', '10')");
        var page = new Browser(site, Mobile);
        // On mobile, a submit with no PTN is refused first.
        page.Post("btnSubmit", "Submit");
        Assert.Equal("Please enter the PTN !!", page.Text("ChangePTNUC_errormessglb"));
        // No captcha is posted, and a full PTN typed in saves without a fetch first.
        page.Post(UC + "tbPTN", "00000000M1", UC + "tbF26_4", "M", "btnSubmit", "Submit");
        Assert.Equal("M", site.Sql("select tbF26_4 from LBSINVN where PTN = '00000000M1'"));
        page.Post(UC + "tbPTN", "00000000X1", "btnSubmit", "Submit");
        // A PTN with no row is reported in the logon label.
        Assert.Equal("This PTN 00000000X1 is not found !!", page.Text("lblLogonMsg"));
    }

    [Fact]
    public void ClearRenewsTheCaptchaAndEmptiesBothHalves()
    {
        site.Sql("insert into LBSINVN (PTN, DocStatus, txtAPId) values ('00000000E1', '10', 'AP3')");
        var page = new Browser(site);
        // The captcha is read before any post so the test can check that Clear replaces it.
        string captcha = page.Text("ChangePTNUC_lblCaptcha");
        page.Post(UC + "tbPTN", "E1", "btnFetch", "Fetch");
        // This fetch fails, yet txtAPId still shows the first fetch's value, as the assertion
        // below shows.
        page.Post(UC + "tbPTN", "9", "btnFetch", "Fetch");
        page.Post(UC + "tbCaptcha", "x", "btnSubmit", "Submit");
        Assert.Equal("AP3|Invalid BL No.|The captcha is not right !!", page.Value(UC + "txtAPId") + "|" + page.Text("lblInfoMsg") + "|" + page.Text("ChangePTNUC_errormessglb"));
        page.Post("btnClear", "Clear");
        Assert.NotEqual(captcha, page.Text("ChangePTNUC_lblCaptcha"));
        Assert.Equal("", page.Value(UC + "tbPTN") + page.Value(UC + "txtAPId") + page.Text("ChangePTNUC_edParty_partycode_lb1") + page.Text("lblInfoMsg") + page.Text("ChangePTNUC_errormessglb"));
        // Clear also hides the info div again.
        Assert.Contains("id=\"divInfoMessage\" style=\"display:none;\"", page.Html);
    }

    [Fact]
    public void AFetchErrorShowsAndASubmitErrorIsLogged()
    {
        var page = new Browser(site, Mobile);
        // Renaming the table makes every query on LBSINVN fail; finally renames it back so the
        // tests sharing the database keep working.
        site.Sql("alter table LBSINVN rename to Broken");
        try
        {
            page.Post(UC + "tbPTN", "0000000001", "btnFetch", "Fetch");
            Assert.Contains("btnFetch_Click Error: ", page.Html);
            Assert.Contains("id=\"divInfoMessage\" style=\"display:block;\"", page.Html);
            // The submit error is not checked in the page; it must appear in the error log under
            // the request path and method name.
            page.Post("btnSubmit", "Submit");
        }
        finally
        {
            site.Sql("alter table Broken rename to LBSINVN");
        }
        Assert.Contains("ChangePTN.aspx ChangePtn: ", File.ReadAllText(Path.Combine(site.Dir, "App_Data/error.log")));
    }
}
