<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Application/XIReport.aspx.cs" Inherits="CommonXIAdmission.Application.XIReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Application for admission to class XI</title></head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="lblSchoolName" runat="server" Text="Example Public School" /></h2>
        <p><asp:Literal ID="lblAddress" runat="server" Text="Application for admission to class XI, session 2024-25" /></p>
        <p><asp:Image ID="Image1" runat="server" AlternateText="Applicant" Width="120" /> <asp:Image ID="imgFather" runat="server" AlternateText="Father" Width="120" />
            <asp:Image ID="imgMother" runat="server" AlternateText="Mother" Width="120" /> <asp:Image ID="imgApplication" runat="server" AlternateText="Guardian" Width="120" /></p>
<table>
<tr><td>Form number</td><td><asp:Label ID="lblFormNo" runat="server" /></td></tr>
<tr><td>Registration for class</td><td><asp:Label ID="lblregistrationForClass" runat="server" /></td></tr>
<tr><td>Stream</td><td><asp:Label ID="lblStream" runat="server" /></td></tr>
<tr><td>Subjects</td><td><asp:Label ID="lblSubject" runat="server" /></td></tr>
<tr><td>Payment status</td><td><asp:Label ID="lblpaymentstatus" runat="server" /></td></tr>
<tr><td>Transaction ID</td><td><asp:Label ID="lbltransactionid" runat="server" /></td></tr>
<tr><td>Name</td><td><asp:Label ID="lblName" runat="server" /></td></tr>
<tr><td>Date of birth</td><td><asp:Label ID="lbldob" runat="server" /></td></tr>
<tr><td>Date of birth in words</td><td><asp:Label ID="lbldobinwords" runat="server" /></td></tr>
<tr><td>Mobile number</td><td><asp:Label ID="lblmobile" runat="server" /></td></tr>
<tr><td>Aadhar number</td><td><asp:Label ID="lblaadharno" runat="server" /></td></tr>
<tr><td>Email ID</td><td><asp:Label ID="lblEmail" runat="server" /></td></tr>
<tr><td>Nationality</td><td><asp:Label ID="lblNationality" runat="server" /></td></tr>
<tr><td>Religion</td><td><asp:Label ID="lblReligion" runat="server" /></td></tr>
<tr><td>Gender</td><td><asp:Label ID="lblGender" runat="server" /></td></tr>
<tr><td>Category</td><td><asp:Label ID="lblCategory" runat="server" /></td></tr>
<tr><td>Mother tongue</td><td><asp:Label ID="lblLanguage" runat="server" /></td></tr>
<tr><td>Blood group</td><td><asp:Label ID="lblBlood" runat="server" /></td></tr>
<tr><td>Staff ward</td><td><asp:Label ID="lblstaffward" runat="server" /></td></tr>
<tr><td>School transport</td><td><asp:Label ID="lblTransport" runat="server" /></td></tr>
<tr><td>Urban or rural</td><td><asp:Label ID="lblurbnrural" runat="server" /></td></tr>
<tr><td>Permanent address</td><td><asp:Label ID="lblPAddress" runat="server" /></td></tr>
<tr><td>Present address</td><td><asp:Label ID="lblPreAddress" runat="server" /></td></tr>
<tr><td>Father's name</td><td><asp:Label ID="lblfatherName" runat="server" /></td></tr>
<tr><td>Father's qualification</td><td><asp:Label ID="lblFatherEducation" runat="server" /></td></tr>
<tr><td>Father's occupation</td><td><asp:Label ID="lblFatherOccupation" runat="server" /></td></tr>
<tr><td>Father's organisation</td><td><asp:Label ID="lblFatherOrganisation" runat="server" /></td></tr>
<tr><td>Father's designation</td><td><asp:Label ID="lblFatherDesignation" runat="server" /></td></tr>
<tr><td>Father's office address</td><td><asp:Label ID="lblFatherAddress" runat="server" /></td></tr>
<tr><td>Father's phone</td><td><asp:Label ID="lblFatherOfPh" runat="server" /></td></tr>
<tr><td>Alumni</td><td><asp:Label ID="lblAnnualIncome" runat="server" /></td></tr>
<tr><td>Mother's name</td><td><asp:Label ID="lblMotherName" runat="server" /></td></tr>
<tr><td>Mother's qualification</td><td><asp:Label ID="lblMotherEducation" runat="server" /></td></tr>
<tr><td>Mother's occupation</td><td><asp:Label ID="lblMotherOccupation" runat="server" /></td></tr>
<tr><td>Mother's organisation</td><td><asp:Label ID="lblMotherOrganisation" runat="server" /></td></tr>
<tr><td>Mother's designation</td><td><asp:Label ID="lblMotherDesignation" runat="server" /></td></tr>
<tr><td>Mother's office address</td><td><asp:Label ID="lblMotherAddress" runat="server" /></td></tr>
<tr><td>Mother's phone</td><td><asp:Label ID="lblMotherOffiPhNo" runat="server" /></td></tr>
</table>
<asp:Panel ID="pnlhideschool" runat="server"><table>
<tr><td>Last school attended</td><td><asp:Label ID="lblOldSchoolName" runat="server" /></td></tr>
<tr><td>Board</td><td><asp:Label ID="lblOldBoard" runat="server" /></td></tr>
<tr><td>Affiliation number</td><td><asp:Label ID="lblOldAffilation" runat="server" /></td></tr>
<tr><td>Board roll number</td><td><asp:Label ID="lblBoardRollno" runat="server" /></td></tr>
<tr><td>Year of passing class X</td><td><asp:Label ID="lblPassingYear" runat="server" /></td></tr>
</table></asp:Panel>
<asp:Panel ID="pnlMarks" runat="server"><table>
<tr><td>English</td><td><asp:Label ID="lblEnglishObt" runat="server" /></td></tr>
<tr><td>Science</td><td><asp:Label ID="lblScienceObt" runat="server" /></td></tr>
<tr><td>Mathematics</td><td><asp:Label ID="lblMathsObt" runat="server" /></td></tr>
</table><asp:Panel ID="pnlHindiMarks" runat="server" Visible="false"><table>
<tr><td>Hindi</td><td><asp:Label ID="lblHindiObt" runat="server" /></td></tr>
<tr><td>Social science</td><td><asp:Label ID="lblSSTObt" runat="server" /></td></tr>
</table></asp:Panel><table>
<tr><td>Percentage</td><td><asp:Label ID="lblPercentage" runat="server" /></td></tr>
<tr><td>Medium</td><td><asp:Label ID="lblMedium" runat="server" /></td></tr>
</table></asp:Panel>
<asp:Panel ID="pnlGradeMarks" runat="server"><table>
<tr><td>Result as</td><td><asp:Label ID="lblType" runat="server" /></td></tr>
<tr><td>Maximum marks</td><td><asp:Label ID="lblMaxMark" runat="server" /></td></tr>
<tr><td>Marks obtained</td><td><asp:Label ID="lblMarkObt" runat="server" /></td></tr>
<tr><td>Percentage or grade</td><td><asp:Label ID="lblPercentageGrade" runat="server" /></td></tr>
<tr><td>Medium</td><td><asp:Label ID="lblMediumGrade" runat="server" /></td></tr>
</table></asp:Panel>
        <p><input type="button" value="Print" onclick="window.print()" /></p>
    </form>
</body>
</html>
