/*
 * Drives one admission application through the web pages as a browser would. A signed-in parent's
 * browser opens OnlineForm.aspx. ChooseStream posts the two postbacks that fill the dependent
 * lists, and Saved then posts the fields and upload files. Checkout, Callback and the payment
 * properties read form actions and hidden fields from whatever page the browser holds at that
 * moment, so each step depends on the page left by the step before it. Paid calls a local capture
 * endpoint between checkout and callback.
 */
namespace CommonXIAdmission.Tests;

// A signed-in parent's application, filled in on OnlineForm.aspx as a browser would.
public class Application
{
    public Parent Parent;
    public Browser Browser;
    /// <summary>
    /// The first six hex digits of a GUID are appended to the name, so each run submits a different
    /// applicant.
    /// </summary>
    public string Name = "Asha " + Guid.NewGuid().ToString("N")[..6];

    public static async Task<Application> SignedIn()
    {
        var (parent, browser) = await Parent.SignedIn();
        await browser.Get("OnlineForm.aspx");
        return new Application { Parent = parent, Browser = browser };
    }

    // Chooses class XI and the stream, which post back.
    public async Task ChooseStream(string stream)
    {
        await Browser.Post("OnlineForm.aspx", new() { ["__EVENTTARGET"] = "ddlApplicationfor", ["ddlApplicationfor"] = "11" });
        // The class value "11" is sent again with the stream, because each post carries only the
        // fields given here.
        await Browser.Post("OnlineForm.aspx", new() { ["__EVENTTARGET"] = "txtStream", ["ddlApplicationfor"] = "11", ["txtStream"] = stream });
    }

    /// <summary>
    /// The subject values are read from the current page: the first ddlSubject option and the
    /// second ddlOptionalSubject option. Call this only after ChooseStream has filled those lists,
    /// or the indexing throws.
    /// </summary>
    public Dictionary<string, string> Fields() => new()
    {
        ["ddlApplicationfor"] = "11", ["txtApplicantName"] = Name, ["txtStream"] = "Commerce",
        ["ddlSubject"] = Browser.Options(Browser.Page, "ddlSubject")[0].Value, ["ddlOptionalSubject"] = Browser.Options(Browser.Page, "ddlOptionalSubject")[1].Value,
        ["txtDOB"] = "15/08/2009", ["txtdobinwords"] = "Fifteenth August two thousand nine", ["txtNationality"] = "Indian", ["txtaadharNo"] = "123412341234",
        ["txtReligion"] = "Hindu", ["drpGender"] = "Female", ["txtLanguage"] = "Hindi", ["txtBloodGroup"] = "B+", ["drpCategory"] = "General",
        ["ddltransport"] = "No", ["drpSailEmp"] = "N", ["ddlurbn"] = "Urban", ["txtPAddress"] = "12 Sector 4, Bokaro", ["txtMobile"] = Parent.Mobile,
        ["txtEmail"] = Parent.Email, ["txtCAddress"] = "12 Sector 4, Bokaro", ["txtFatherName"] = "Ravi Kumar", ["txtMotherName"] = "Sita Devi",
        ["txtFEduationQualification"] = "B.Com", ["txtMEduationQualification"] = "B.A.", ["ddlFOccupation"] = "Service", ["ddlMOccupation"] = "Homemaker",
        ["txtFOrganisation"] = "Steel Plant", ["txtMOrganisation"] = "", ["txtFDesignation"] = "Engineer", ["txtMDesignation"] = "",
        ["txtFOAddress"] = "Admin Building", ["txtMOAddress"] = "", ["txtFOPhone"] = "0654212345", ["txtMOPhone"] = "0654212346",
        ["txtfaadharno"] = "", ["txtmaadharno"] = "", ["txtfatheremailID"] = "", ["txtmotheremailid"] = "", ["txtAnuualIncome"] = "600000",
        ["txtLastSchoolAddress"] = "DPS Bokaro", ["txtBoard"] = "CBSE", ["txtAffilationNo"] = "3430001", ["txtBoardRollNo"] = "1122334",
        ["txtPassingYear"] = "2024", ["drpSibling"] = "N", ["ddlPerGarde"] = "Percentage", ["txtEnglishObt"] = "90", ["txtScienceObt"] = "85",
        ["txtMathObt"] = "95", ["txtHindiObt"] = "88", ["txtSSTObt"] = "80", ["txtmaxGrade"] = "500", ["txtmarkobGrade"] = "438", ["txtPerGrade"] = "87.6",
        ["txtPercentage"] = "87.6", ["txtExamMedium"] = "English", ["drpAlumni"] = "N", ["btnSave"] = "Save and pay"
    };

    /// <summary>
    /// Each upload field is mapped to a file named after it, for example "fu6th" to "fu6th.gif".
    /// </summary>
    public static readonly Dictionary<string, string> Files = new[] { "fu", "fu1st", "fu6th", "fu7th", "fu8th", "fu9th", "fu10th" }.ToDictionary(f => f, f => f + ".gif");

    // Saves a full application; the page then holds the payment form.
    public static async Task<Application> Saved()
    {
        var application = await SignedIn();
        await application.ChooseStream("Commerce");
        await application.Browser.Post("OnlineForm.aspx", application.Fields(), Files);
        return application;
    }

    // Posts the payment form that the page wrote out to the gateway's checkout page, then presses Pay or Cancel there.
    public async Task Checkout(string action)
    {
        await Browser.Post(PaymentFormAction, PaymentForm, hidden: false);
        // After the checkout post the browser holds the gateway's page. Its form action receives
        // the chosen action, "pay" or another value.
        await Browser.Post(Browser.FormAction(Browser.Page), new() { ["action"] = action });
    }

    // Posts the gateway's answer to its callback, TransactionStatus.aspx.
    public async Task Callback() => await Browser.Post(Browser.FormAction(Browser.Page), new());

    // Pays through the gateway, captures the payment as the gateway's owner would, and posts the answer back.
    public static async Task<Application> Paid()
    {
        var application = await Saved();
        await application.Checkout("pay");
        (await new HttpClient().PostAsync("http://127.0.0.1:8081/payments/" + application.PaymentId + "/capture", null)).EnsureSuccessStatusCode();
        await application.Callback();
        return application;
    }

    /// <summary>
    /// Returns the digits after "applicant=" in the current location, so "...?applicant=42" gives
    /// "42". It returns an empty string when there is no match or the location is null.
    /// </summary>
    public string ApplicantId => System.Text.RegularExpressions.Regex.Match(Browser.Location ?? "", @"applicant=(\d+)").Groups[1].Value;

    // The payment form that the page wrote out after its own form.
    string PaymentFormHtml => Browser.Page[Browser.Page.IndexOf("<form id=\"rzpForm\"")..];
    /// <summary>
    /// PaymentFormHtml slices the page from the start of the rzpForm form. If that marker is
    /// missing, IndexOf returns -1 and the range throws.
    /// </summary>
    public Dictionary<string, string> PaymentForm => Browser.Hidden(PaymentFormHtml);
    public string PaymentFormAction => Browser.FormAction(PaymentFormHtml);

    /// <summary>
    /// Reads the hidden field from the gateway page left by Checkout, so Paid reads it before
    /// Callback replaces the page. It throws if the field is absent.
    /// </summary>
    public string PaymentId => Browser.Hidden(Browser.Page)["razorpay_payment_id"];
}
