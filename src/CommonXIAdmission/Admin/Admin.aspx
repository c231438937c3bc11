<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin.aspx.cs" Inherits="CommonXIAdmission.Admin.Admin" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Applications for admission to class XI</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Applications for admission to class XI</h2>
        <p><asp:Button ID="Button1" runat="server" Text="Export to Excel" OnClick="btnExpor1_Click" /></p>
        <asp:ListView ID="lvDetail" runat="server" OnItemCommand="lvDetail_ItemCommand" OnItemDeleting="lvDetail_ItemDeleting"
            OnPagePropertiesChanging="lvDetail_PagePropertiesChanging">
            <LayoutTemplate>
                <table border="1">
                    <tr><th>Form number</th><th>Name</th><th>Father's name</th><th>Mobile</th><th>Stream</th><th>Payment</th><th>Transaction ID</th><th></th></tr>
                    <tr id="itemPlaceholder" runat="server" />
                </table>
                <asp:DataPager ID="DataPager1" runat="server" PageSize="10">
                    <Fields><asp:NextPreviousPagerField ButtonType="Button" /></Fields>
                </asp:DataPager>
            </LayoutTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# Eval("ApplicantID") %></td><td><%# Eval("Name") %></td><td><%# Eval("FatherName") %></td><td><%# Eval("Mobile") %></td>
                    <td><%# Eval("Stream") %></td><td><%# Eval("PaymentStatus") %></td><td><%# Eval("TransactionID") %></td>
                    <td><asp:Button ID="btnPrint" runat="server" Text="Print" CommandName="Print" CommandArgument='<%# Eval("ApplicantID") %>' />
                        <asp:Button ID="btnDelete" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Eval("ApplicantID") %>'
                            OnClientClick="return confirm('Delete this application?');" /></td>
                </tr>
            </ItemTemplate>
            <EmptyDataTemplate><p>No applications yet.</p></EmptyDataTemplate>
        </asp:ListView>
    </form>
</body>
</html>
