<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="CommonXIAdmission.Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Administrator sign-in</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Administrator sign-in</h2>
        <p>User ID: <asp:TextBox ID="txtusername" runat="server" /></p>
        <p>Password: <asp:TextBox ID="txtpassword" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnlogin" runat="server" Text="Sign in" OnClick="btnlogin_Click" />
    </form>
</body>
</html>
