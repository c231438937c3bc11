/*
 * Exercises the parent-facing application form: the redirect without a session, logout, the
 * subject lists a stream brings, saving, and the payment outcomes. Application supplies a
 * signed-in parent's session and its form fields. Tests reach the admin list through
 * AdminTests.AdminPage and AdminTests.Row to see what a save stored. They sign the parent in again
 * to see where the site sends them after saving or paying.
 */
namespace CommonXIAdmission.Tests;

public class ApplicationTests
{
    [Fact]
    public async Task WithoutASignedInParentTheFormSendsToTheParentsPageAndLogoutEndsTheSession()
    {
        var browser = new Browser();
        await browser.Get("OnlineForm.aspx");
        // A fresh Browser has no session, so the form redirects to the parents' page; the
        // comparison ignores case.
        Assert.EndsWith("/default.aspx", browser.Location, StringComparison.OrdinalIgnoreCase);
        var application = await Application.SignedIn();
        Assert.Contains("txtApplicantName", application.Browser.Page);
        // Logout is a link postback, sent as __EVENTTARGET along with the page's hidden fields.
        await application.Browser.Post("OnlineForm.aspx", new() { ["__EVENTTARGET"] = "lnkLogout" });
        Assert.EndsWith("/default.aspx", application.Browser.Location, StringComparison.OrdinalIgnoreCase);
        // Getting the form after logout redirects once more, showing the session was ended.
        await application.Browser.Get("OnlineForm.aspx");
        Assert.EndsWith("/default.aspx", application.Browser.Location, StringComparison.OrdinalIgnoreCase);
    }

    [Fact]
    public async Task AStreamListsItsSubjects()
    {
        var application = await Application.SignedIn();
        // The stream field is absent until a stream is chosen.
        Assert.DoesNotContain("txtStream", application.Browser.Page);
        await application.ChooseStream("Science (PCB)");
        // Compulsory subjects come in this order; the optional list starts with its placeholder.
        Assert.Equal(["English", "Physics", "Chemistry", "Biology"], Browser.Options(application.Browser.Page, "ddlSubject").Select(o => o.Text));
        Assert.Equal(["--Select--", "Mathematics", "Psychology"], Browser.Options(application.Browser.Page, "ddlOptionalSubject").Select(o => o.Text));
    }

    [Fact]
    public async Task SavingWritesOutThePaymentFormAndSigningInAgainWritesItOutAgain()
    {
        var application = await Application.Saved();
        Assert.Equal("http://127.0.0.1:8081/checkout", application.PaymentFormAction);
        // The amount is compared as the string the payment form carries.
        Assert.Equal("50000", application.PaymentForm["amount"]);
        Assert.Equal(application.Parent.Email, application.PaymentForm["email"]);
        // Signing in again gives no redirect: the page is rendered in place, and its contact field
        // holds the mobile.
        await application.Parent.SignIn(application.Browser, application.Parent.Password);
        Assert.Null(application.Browser.Location);
        Assert.Equal(application.Parent.Mobile, application.PaymentForm["contact"]);
    }

    [Fact]
    public async Task SavingAgainReplacesTheUnpaidApplication()
    {
        var application = await Application.Saved();
        string firstName = application.Name;
        // Changing the name lets the admin list tell the second save from the first.
        application.Name += " again";
        // The form is fetched and the stream chosen again so the post carries fresh hidden fields
        // and subject lists.
        await application.Browser.Get("OnlineForm.aspx");
        await application.ChooseStream("Commerce");
        await application.Browser.Post("OnlineForm.aspx", application.Fields(), Application.Files);
        // rzpForm in the answer marks a completed save.
        Assert.Contains("rzpForm", application.Browser.Page);
        var admin = await AdminTests.AdminPage();
        Assert.True((await AdminTests.Row(admin, application.Name)).Success);
        // Row leaves the pager where the name was found, so the list is fetched afresh before
        // searching for the first name.
        await admin.Get("Admin/Admin.aspx");
        Assert.False((await AdminTests.Row(admin, firstName)).Success);
    }

    [Fact]
    public async Task SavingWithARequiredFieldEmptyStoresNothing()
    {
        var application = await Application.SignedIn();
        await application.ChooseStream("Commerce");
        var fields = application.Fields();
        // Blanking one required field must stop the save. No payment form is written, and signing
        // in again still leads to the form page.
        fields["txtFatherName"] = "";
        await application.Browser.Post("OnlineForm.aspx", fields, Application.Files);
        Assert.DoesNotContain("rzpForm", application.Browser.Page);
        await application.Parent.SignIn(application.Browser, application.Parent.Password);
        Assert.EndsWith("/OnlineForm.aspx", application.Browser.Location);
    }

    [Fact]
    public async Task ACapturedPaymentMarksTheApplicationPaidAndSigningInAgainGoesToTheReport()
    {
        var application = await Application.Paid();
        // Only digits may follow applicant=, so the form number is read whole from the address.
        Assert.Matches(@"/XIReport\.aspx\?applicant=\d+$", application.Browser.Location);
        string applicant = application.ApplicantId;
        await application.Parent.SignIn(application.Browser, application.Parent.Password);
        // The sign-in redirect spells the page in upper case, while the form's redirect is checked
        // in lower case; each check uses the case the site sends.
        Assert.EndsWith("/XIReport.ASPX?applicant=" + applicant, application.Browser.Location);
        await application.Browser.Get("OnlineForm.aspx");
        Assert.Contains("/xireport.aspx?applicant=", application.Browser.Location);
    }

    [Fact]
    public async Task AnUncapturedOrCancelledPaymentGoesToFailed()
    {
        // The uncaptured pay action and the cancel action each run on their own saved application.
        foreach (string action in new[] { "pay", "cancel" })
        {
            var application = await Application.Saved();
            await application.Checkout(action);
            await application.Callback();
            Assert.EndsWith("/Failed.aspx", application.Browser.Location);
            // Follow loads the failure page so its message can be checked.
            await application.Browser.Follow();
            Assert.Contains("did not go through", application.Browser.Page);
        }
    }
}
