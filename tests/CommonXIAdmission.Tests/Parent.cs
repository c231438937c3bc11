/*
 * Creates parents with their own email and mobile and drives the parents' page to request a
 * password and sign in. It reads delivered SMS and mail from JSON lists served on a separate port.
 * AskForPassword takes the password from the newest SMS to the mobile and stores it, so SignedIn
 * can request and sign in on one Browser.
 */
using System.Text.RegularExpressions;

namespace CommonXIAdmission.Tests;

// A fresh parent (email and mobile number of its own) who asks for a password on the parents' page.
public record Parent(string Email, string Mobile)
{
    public string Password { get; private set; }

    /// <summary>
    /// Twelve hex characters from a GUID keep the email distinct. The mobile is 9 followed by a
    /// nine-digit number below 999999999, since NextInt64's upper bound is exclusive, e.g.
    /// 9123456789.
    /// </summary>
    public static Parent New() => new(Guid.NewGuid().ToString("N")[..12] + "@parents.example", "9" + Random.Shared.NextInt64(100000000, 999999999));

    public async Task<string> AskForPassword(Browser browser)
    {
        await browser.Get("Default.aspx");
        await browser.Post("Default.aspx", new() { ["txtmotmobileno"] = Mobile, ["txtnewUserName"] = Email, ["btnLogin"] = "Get password" });
        // Only the last SMS to the mobile counts: no messages give null, and a last message
        // without the phrase gives an empty string.
        return Password = (await Messages()).Select(text => Regex.Match(text, @"Dear Parent,(\w+) is the password").Groups[1].Value).LastOrDefault();
    }

    /// <summary>
    /// Keeps the listed order, filtered by an exact Number match with Mobile.
    /// </summary>
    public async Task<List<string>> Messages() =>
        (await new Browser().Json("http://127.0.0.1:8082/messages")).EnumerateArray()
            .Where(m => m.GetProperty("Number").GetString() == Mobile).Select(m => m.GetProperty("Text").GetString()).ToList();

    /// <summary>
    /// A mail counts when any of its To addresses equals Email; its Data text is returned.
    /// </summary>
    public async Task<List<string>> Mails() =>
        (await new Browser().Json("http://127.0.0.1:8082/mails")).EnumerateArray()
            .Where(m => m.GetProperty("To").EnumerateArray().Any(t => t.GetString() == Email)).Select(m => m.GetProperty("Data").GetString()).ToList();

    public async Task SignIn(Browser browser, string password)
    {
        await browser.Get("Default.aspx");
        // The sign-in fields have different names from the password-request fields on the same
        // page.
        await browser.Post("Default.aspx", new() { ["txtUserName"] = Email, ["txtPassword"] = password, ["btnproceed"] = "Sign in" });
    }

    // Asks for a password and signs in with it.
    public static async Task<(Parent, Browser)> SignedIn()
    {
        var parent = New();
        var browser = new Browser();
        await parent.SignIn(browser, await parent.AskForPassword(browser));
        return (parent, browser);
    }
}
