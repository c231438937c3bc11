/*
 * Exercises the admin pages through Browser sessions. SignIn posts the login form, AdminPage signs
 * in as the seeded administrator and opens the applicant list, and Row pages through that list
 * until an applicant's row shows. Tests take the form number and the Print and Delete control
 * names from Row's match groups and post them back. A test must fetch the list again before
 * calling Row after any post that changes the page. Each test saves its own applications first and
 * finds them by name rather than by position.
 */
using System.IO.Compression;
using System.Text.RegularExpressions;

namespace CommonXIAdmission.Tests;

public class AdminTests
{
    /// <summary>
    /// Gets the login page first so the post carries its hidden fields; the answer is left
    /// unfollowed, so callers read Status and Location for the outcome.
    /// </summary>
    static async Task<Browser> SignIn(string password)
    {
        var browser = new Browser();
        await browser.Get("Login.aspx");
        await browser.Post("Login.aspx", new() { ["txtusername"] = "admin", ["txtpassword"] = password, ["btnlogin"] = "Sign in" });
        return browser;
    }

    internal static async Task<Browser> AdminPage()
    {
        var browser = await SignIn("Admin#123");
        // Fetches the list directly rather than following the login redirect, so Page holds the
        // list's first page.
        await browser.Get("Admin/Admin.aspx");
        return browser;
    }

    // The applicant's row (form number, Print and Delete buttons), paging on until it shows.
    internal static async Task<Match> Row(Browser admin, string name)
    {
        // Stops once the row appears or there is no enabled Next button; the negative lookahead
        // rejects a Next rendered as disabled, so on the last page the loop returns a failed match
        // instead of posting forever.
        while (true)
        {
            // The name goes into the pattern as it is, so it must hold no regex metacharacters;
            // Singleline lets .*? cross the row's lines. Group 1 is the form number, and groups 2
            // and 3 are the Print and Delete control names.
            var row = Regex.Match(admin.Page, "<td>(\\d+)</td><td>" + name + "</td>.*?name=\"([^\"]+btnPrint)\".*?name=\"([^\"]+btnDelete)\"", RegexOptions.Singleline);
            var next = Regex.Match(admin.Page, "name=\"([^\"]+)\" value=\"Next\"(?! disabled)");
            if (row.Success || !next.Success) return row;
            // Only the Next button is given; Post adds the current page's hidden fields, which
            // carry the pager's state forward.
            await admin.Post("Admin/Admin.aspx", new() { [next.Groups[1].Value] = "Next" });
        }
    }

    /// <summary>
    /// Takes every cell of digits directly followed by another cell, in page order; a page without
    /// rows gives an empty list.
    /// </summary>
    static List<int> FormNumbers(string page) => Regex.Matches(page, "<td>(\\d+)</td><td>").Select(m => int.Parse(m.Groups[1].Value)).ToList();

    [Fact]
    public async Task SeededAdministratorSignsInToTheAdminPage()
    {
        var browser = await SignIn("Admin#123");
        // Found with a Location ending in the admin page shows the login answered with a redirect,
        // which Browser does not follow.
        Assert.Equal(System.Net.HttpStatusCode.Found, browser.Status);
        Assert.EndsWith("/Admin/Admin.aspx", browser.Location);
    }

    [Fact]
    public async Task WrongPasswordGetsTheAlertAndStaysSignedOut()
    {
        var browser = await SignIn("wrong");
        // OK means the login page came back with the alert script instead of a redirect.
        Assert.Equal(System.Net.HttpStatusCode.OK, browser.Status);
        Assert.Contains("alert('Please enter valid Username and Password')", browser.Page);
        // A later request for the admin page is sent back to login, so the failed sign-in left no
        // session.
        await browser.Get("Admin/Admin.aspx");
        Assert.EndsWith("/Login.aspx", browser.Location);
    }

    [Fact]
    public async Task TheListShowsANewApplicantAndPrintGoesToItsReport()
    {
        var application = await Application.Saved();
        var admin = await AdminPage();
        var row = await Row(admin, application.Name);
        // The row text checks the father name, the parent's mobile, the stream and the unpaid
        // status, laid out with a newline and indentation between the mobile and stream cells.
        Assert.Contains("<td>Ravi Kumar</td><td>" + application.Parent.Mobile + "</td>\n                    <td>Commerce</td><td>Not Paid</td>", row.Value);
        // Posting the row's Print control redirects to the report, and the query carries the same
        // form number as group 1.
        await admin.Post("Admin/Admin.aspx", new() { [row.Groups[2].Value] = "Print" });
        Assert.EndsWith("/XIReport.ASPX?applicant=" + row.Groups[1].Value, admin.Location);
        await admin.Follow();
        Assert.Contains("<span id=\"lblName\">" + application.Name.ToUpper() + "</span>", admin.Page);
    }

    [Fact]
    public async Task DeleteTakesTheApplicantOffTheList()
    {
        var application = await Application.Saved();
        var admin = await AdminPage();
        var row = await Row(admin, application.Name);
        // The delete post is built from the admin page's hidden fields but sent from a fresh
        // Browser with no cookies, so it must be sent to login.
        var signedOut = Browser.Hidden(admin.Page);
        signedOut[row.Groups[3].Value] = "Delete";
        var visitor = new Browser();
        await visitor.Post("Admin/Admin.aspx", signedOut);
        Assert.EndsWith("/Login.aspx", visitor.Location);
        // Page and the earlier match are stale after the visitor's post, so the list is fetched
        // and the row found again before the real delete.
        await admin.Get("Admin/Admin.aspx");
        row = await Row(admin, application.Name);
        await admin.Post("Admin/Admin.aspx", new() { [row.Groups[3].Value] = "Delete" });
        await admin.Get("Admin/Admin.aspx");
        // Row pages to the end and returns a failed match, so the applicant is gone from every
        // page.
        Assert.False((await Row(admin, application.Name)).Success);
        // The applicant's own session then finds no record for that form number.
        await application.Browser.Get("XISuccess.aspx?applicant=" + row.Groups[1].Value);
        Assert.Contains("No Record Found!", application.Browser.Page);
    }

    [Fact]
    public async Task TheExportIsAWorkbookHoldingTheApplicant()
    {
        var application = await Application.Saved();
        var admin = await AdminPage();
        await admin.Post("Admin/Admin.aspx", new() { ["Button1"] = "Export to Excel" });
        // The export body is read as a zip archive. The test passes when any entry under xl/ holds
        // the applicant's name as text.
        using var workbook = new ZipArchive(new MemoryStream(admin.Bytes));
        Assert.Contains(workbook.Entries, e => e.FullName.StartsWith("xl/") && new StreamReader(e.Open()).ReadToEnd().Contains(application.Name));
    }

    [Fact]
    public async Task ThePagersNextPageListsTheApplicationsPastTheFirstPage()
    {
        // Eleven saved applications make sure at least one lies past a first page of ten rows.
        for (int i = 0; i < 11; i++) await Application.Saved();
        var admin = await AdminPage();
        var first = FormNumbers(admin.Page);
        Assert.Equal(10, first.Count);
        // Unlike Row, this takes the Next button without checking that it is enabled, since eleven
        // new applications force a second page.
        await admin.Post("Admin/Admin.aspx", new() { [Regex.Match(admin.Page, "name=\"([^\"]+)\" value=\"Next\"").Groups[1].Value] = "Next" });
        var second = FormNumbers(admin.Page);
        Assert.NotEmpty(second);
        // Every number on page two must exceed the first page's largest: if page one shows 31 to
        // 40, page two may hold only numbers above 40, so the list runs in ascending form-number
        // order.
        Assert.All(second, number => Assert.True(number > first.Max()));
    }
}
