<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="CommonXIAdmission.Default1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Online registration for admission to class XI</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Online registration for admission to class XI</h2>
        <fieldset>
            <legend>New registration: get your password</legend>
            <p>Mobile number: <asp:TextBox ID="txtmotmobileno" runat="server" MaxLength="10" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtmotmobileno" ErrorMessage="Required!!" ValidationGroup="p1" /></p>
            <p>Email ID: <asp:TextBox ID="txtnewUserName" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtnewUserName" ErrorMessage="Invalid Email ID"
                    ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ValidationGroup="p1" /></p>
            <asp:Button ID="btnLogin" runat="server" Text="Get password" OnClick="btnLogin_Click" ValidationGroup="p1" />
            <asp:Label ID="lblnumber" runat="server" EnableViewState="false" />
            <p><asp:Label ID="lblerror" runat="server" Visible="false" /></p>
        </fieldset>
        <fieldset>
            <legend>Sign in</legend>
            <p>Email ID: <asp:TextBox ID="txtUserName" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtUserName" ErrorMessage="Required!!" ValidationGroup="p" /></p>
            <p>Password: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPassword" ErrorMessage="Required!!" ValidationGroup="p" /></p>
            <asp:Button ID="btnproceed" runat="server" Text="Sign in" OnClick="btnproceed_Click" ValidationGroup="p" />
            <p><asp:Label ID="lblerror1" runat="server" Visible="false" ForeColor="Red" /></p>
        </fieldset>
    </form>
    <%= rzpResponse %>
</body>
</html>
