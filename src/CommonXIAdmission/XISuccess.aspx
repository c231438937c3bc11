<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Application/XISuccess.aspx.cs" Inherits="CommonXIAdmission.Application.XISuccess" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Application submitted</title></head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lblmessage" runat="server" /></h2>
        <p><asp:Label ID="lblName" runat="server" /></p>
        <p><asp:Label ID="lblfatherMother" runat="server" /></p>
        <asp:Button ID="btnPrint" runat="server" Text="Print application" OnClick="btnPrint_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
    </form>
</body>
</html>
