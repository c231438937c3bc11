/*
 * Checks the pages that follow a paid application: the report with its upper-cased values, payment
 * status, order id and photos; the success page and its Print button; and what another signed-in
 * parent sees for the same form number.
 */
namespace CommonXIAdmission.Tests;

public class ReportTests
{
    [Fact]
    public async Task ThePaidApplicationsReportShowsItsValuesPaymentAndPhoto()
    {
        var application = await Application.Paid();
        string applicant = application.ApplicantId;
        // After Application.Paid, Location holds the report address, so Follow loads the report.
        string page = await application.Browser.Follow();
        Assert.Contains("<span id=\"lblName\">" + application.Name.ToUpper() + "</span>", page);
        Assert.Contains("<span id=\"lblFormNo\">" + applicant + "</span>", page);
        // The subjects show as one comma-joined, upper-case list.
        Assert.Contains("<span id=\"lblSubject\">ENGLISH,ACCOUNTANCY,BUSINESS STUDIES,ECONOMICS,MATHEMATICS</span>", page);
        Assert.Contains("<span id=\"lblfatherName\">RAVI KUMAR</span>", page);
        Assert.Contains("<span id=\"lblpaymentstatus\">True</span>", page);
        Assert.Matches("<span id=\"lbltransactionid\">order_\\d+</span>", page);
        // The father image points at the placeholder picture.
        Assert.Contains("<img id=\"imgFather\" src=\"/ProfileImages/noPhoto.gif\"", page);
        // The applicant photo's address is read from the page and fetched; a body starting with
        // GIF89a matches the bytes Post uploads.
        string photo = System.Text.RegularExpressions.Regex.Match(page, "<img id=\"Image1\" src=\"(/Application/Doc/XI_[^\"]+fu\\.gif)\"").Groups[1].Value;
        Assert.StartsWith("GIF89a", await application.Browser.Get(photo));
    }

    [Fact]
    public async Task TheSuccessPageShowsTheNamesAndPrintsToTheReport()
    {
        var application = await Application.Paid();
        string applicant = application.ApplicantId;
        await application.Browser.Get("XISuccess.aspx?applicant=" + applicant);
        Assert.Contains("Your Application Successfully Submitted.", application.Browser.Page);
        Assert.Contains("Father Name :Ravi Kumar Mother Name: Sita Devi", application.Browser.Page);
        // Posting Print redirects to the report for the same form number.
        await application.Browser.Post("XISuccess.aspx?applicant=" + applicant, new() { ["btnPrint"] = "Print application" });
        Assert.EndsWith("/XIReport.aspx?applicant=" + applicant, application.Browser.Location);
    }

    [Fact]
    public async Task AnotherParentSeesNoneOfTheApplicantsDetails()
    {
        var application = await Application.Paid();
        string applicant = application.ApplicantId;
        // A second parent, on its own Browser, gets the report with empty labels and none of the
        // first application's names.
        var (_, browser) = await Parent.SignedIn();
        await browser.Get("XIReport.aspx?applicant=" + applicant);
        Assert.Contains("<span id=\"lblName\"></span>", browser.Page);
        Assert.DoesNotContain("Ravi Kumar", browser.Page, StringComparison.OrdinalIgnoreCase);
        await browser.Get("XISuccess.aspx?applicant=" + applicant);
        Assert.Contains("No Record Found!", browser.Page);
        // The success page shows no record and no Print button.
        Assert.DoesNotContain("btnPrint", browser.Page);
    }
}
