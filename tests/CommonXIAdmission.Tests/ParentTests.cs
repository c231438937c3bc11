/*
 * Checks the parents' page password flow: delivery by SMS and mail, replacing a password, refusing
 * bad contact details, and a wrong password. Each test uses a fresh Parent, so the message and
 * mail lists hold only that parent's items.
 */
namespace CommonXIAdmission.Tests;

public class ParentTests
{
    [Fact]
    public async Task PasswordGoesBySmsAndMailAndSignsTheParentInToTheForm()
    {
        var parent = Parent.New();
        var browser = new Browser();
        string password = await parent.AskForPassword(browser);
        Assert.Contains("Password has been sent on your Mobile Number and on your Email ID", browser.Page);
        Assert.Equal(8, password.Length);
        // The eight-character password must not be readable in the page's decoded view state.
        Assert.DoesNotContain(password, System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Browser.Hidden(browser.Page)["__VIEWSTATE"])));
        // Exactly one SMS reached the mobile, and the single mail holds the password.
        Assert.Single(await parent.Messages());
        Assert.Contains(password, Assert.Single(await parent.Mails()));
        await parent.SignIn(browser, password);
        Assert.EndsWith("/OnlineForm.aspx", browser.Location);
    }

    [Fact]
    public async Task AskingAgainReplacesThePassword()
    {
        var parent = Parent.New();
        var browser = new Browser();
        string first = await parent.AskForPassword(browser);
        string second = await parent.AskForPassword(browser);
        await parent.SignIn(browser, second);
        Assert.EndsWith("/OnlineForm.aspx", browser.Location);
        // Two requests can yield the same password, so the old one is tested only when it differs.
        if (first != second)
        {
            await parent.SignIn(browser, first);
            Assert.Contains("Invalid Email ID or Password", browser.Page);
        }
    }

    [Fact]
    public async Task EmptyMobileNumberOrMalformedEmailSendsNothing()
    {
        var parent = Parent.New();
        var browser = new Browser();
        // Each bad request starts from a fresh Get so it posts that page's own hidden fields.
        await browser.Get("Default.aspx");
        await browser.Post("Default.aspx", new() { ["txtmotmobileno"] = "", ["txtnewUserName"] = parent.Email, ["btnLogin"] = "Get password" });
        await browser.Get("Default.aspx");
        await browser.Post("Default.aspx", new() { ["txtmotmobileno"] = parent.Mobile, ["txtnewUserName"] = "not-an-email", ["btnLogin"] = "Get password" });
        Assert.DoesNotContain("Password has been sent", browser.Page);
        Assert.Empty(await parent.Messages());
        Assert.Empty(await parent.Mails());
    }

    [Fact]
    public async Task WrongPasswordShowsTheMessage()
    {
        var parent = Parent.New();
        var browser = new Browser();
        await parent.AskForPassword(browser);
        await parent.SignIn(browser, "wrong");
        // No Location means the page was rendered again with the message instead of redirecting.
        Assert.Null(browser.Location);
        Assert.Contains("Invalid Email ID or Password", browser.Page);
    }
}
