<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Failed.aspx.cs" Inherits="CommonXIAdmission.Failed" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Payment failed</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Payment failed</h2>
        <p>Your payment did not go through, so your application has not been submitted. Please sign in again to pay.</p>
        <p><a href="Default.aspx">Back to sign-in</a></p>
    </form>
</body>
</html>
