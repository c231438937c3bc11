<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Success.aspx.cs" Inherits="CommonXIAdmission.Success" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Payment received</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Payment received</h2>
    </form>
</body>
</html>
