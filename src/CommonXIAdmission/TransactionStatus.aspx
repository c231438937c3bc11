<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="TransactionStatus.aspx.cs" Inherits="CommonXIAdmission.TransactionStatus" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Payment status</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Payment status</h2>
        <p><asp:Label ID="Label1" runat="server" /></p>
        <p><asp:Label ID="Label2" runat="server" /></p>
    </form>
</body>
</html>
