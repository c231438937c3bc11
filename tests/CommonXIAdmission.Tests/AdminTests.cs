namespace CommonXIAdmission.Tests;

public class AdminTests
{
    [Fact]
    public async Task SeededAdministratorSignsInToTheAdminPage()
    {
        var browser = new Browser();
        await browser.Get("Login.aspx");
        await browser.Post("Login.aspx", new() { ["txtusername"] = "admin", ["txtpassword"] = "Admin#123", ["btnlogin"] = "Sign in" });
        Assert.Equal(System.Net.HttpStatusCode.Found, browser.Status);
        Assert.EndsWith("/Admin/Admin.aspx", browser.Location);
    }

    [Fact]
    public async Task WrongPasswordGetsTheAlertAndStaysSignedOut()
    {
        var browser = new Browser();
        await browser.Get("Login.aspx");
        await browser.Post("Login.aspx", new() { ["txtusername"] = "admin", ["txtpassword"] = "wrong", ["btnlogin"] = "Sign in" });
        Assert.Equal(System.Net.HttpStatusCode.OK, browser.Status);
        Assert.Contains("alert('Please enter valid Username and Password')", browser.Page);
    }
}
