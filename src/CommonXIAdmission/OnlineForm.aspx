<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="OnlineForm.aspx.cs" Inherits="CommonXIAdmission.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Application form for admission to class XI</title></head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <h2>Application form for admission to class XI</h2>
        <p><asp:LinkButton ID="lnkLogout" runat="server" Text="Logout" OnClick="lnkLogout_Click" CausesValidation="false" /></p>
<asp:Panel ID="pnlDetail" runat="server"><table>
<tr><th colspan="2">Applicant</th></tr>
<tr><td>Application for class</td><td><asp:DropDownList ID="ddlApplicationfor" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlApplicationfor_SelectedIndexChanged"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="11">XI</asp:ListItem><asp:ListItem Value="12">XII</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator24" runat="server" ControlToValidate="ddlApplicationfor" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Name of the applicant</td><td><asp:TextBox ID="txtApplicantName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtApplicantName" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
</table><asp:Panel ID="pnl1" runat="server"><table>
<tr><td>Stream</td><td><asp:DropDownList ID="txtStream" runat="server" AutoPostBack="true" OnSelectedIndexChanged="txtStream_SelectedIndexChanged"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="Science (PCM)">Science (PCM)</asp:ListItem><asp:ListItem Value="Science (PCB)">Science (PCB)</asp:ListItem><asp:ListItem Value="Commerce">Commerce</asp:ListItem><asp:ListItem Value="Arts">Arts</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtStream" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Compulsory subjects</td><td><asp:DropDownList ID="ddlSubject" runat="server" /> <asp:RequiredFieldValidator ID="reqddlSubject" runat="server" ControlToValidate="ddlSubject" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Optional subject</td><td><asp:DropDownList ID="ddlOptionalSubject" runat="server" /> <asp:RequiredFieldValidator ID="reqddlOptionalSubject" runat="server" ControlToValidate="ddlOptionalSubject" ErrorMessage="Required!!" ValidationGroup="p" InitialValue="0" /></td></tr>
</table></asp:Panel><table>
<tr><td>Date of birth (dd/mm/yyyy)</td><td><asp:TextBox ID="txtDOB" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="txtDOB" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Date of birth in words</td><td><asp:TextBox ID="txtdobinwords" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator40" runat="server" ControlToValidate="txtdobinwords" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Nationality</td><td><asp:TextBox ID="txtNationality" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator18" runat="server" ControlToValidate="txtNationality" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Aadhar number</td><td><asp:TextBox ID="txtaadharNo" runat="server" /></td></tr>
<tr><td>Religion</td><td><asp:TextBox ID="txtReligion" runat="server" /></td></tr>
<tr><td>Gender</td><td><asp:DropDownList ID="drpGender" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="Male">Male</asp:ListItem><asp:ListItem Value="Female">Female</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="drpGender" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Mother tongue</td><td><asp:TextBox ID="txtLanguage" runat="server" /></td></tr>
<tr><td>Blood group</td><td><asp:TextBox ID="txtBloodGroup" runat="server" /></td></tr>
<tr><td>Category</td><td><asp:DropDownList ID="drpCategory" runat="server"><asp:ListItem Value="General">General</asp:ListItem><asp:ListItem Value="OBC">OBC</asp:ListItem><asp:ListItem Value="SC">SC</asp:ListItem><asp:ListItem Value="ST">ST</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>School transport</td><td><asp:DropDownList ID="ddltransport" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddltransport_SelectedIndexChanged"><asp:ListItem Value="No">No</asp:ListItem><asp:ListItem Value="Yes">Yes</asp:ListItem></asp:DropDownList></td></tr>
</table><asp:Panel ID="pnlhidebusStop" runat="server"><table>
<tr><td>Bus stop</td><td><asp:TextBox ID="txtbusstop" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator47" runat="server" ControlToValidate="txtbusstop" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
</table></asp:Panel><table>
<tr><td>Staff ward</td><td><asp:DropDownList ID="drpSailEmp" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSailEmp_SelectedIndexChanged"><asp:ListItem Value="N">No</asp:ListItem><asp:ListItem Value="Y">Yes</asp:ListItem><asp:ListItem Value="SYVEVEL Staffward">SYVEVEL staff ward</asp:ListItem></asp:DropDownList> <img id="imgSYVEVEL" runat="server" src="ProfileImages/noPhoto.gif" alt="" visible="false" /></td></tr>
<tr><td>Urban or rural</td><td><asp:DropDownList ID="ddlurbn" runat="server"><asp:ListItem Value="Urban">Urban</asp:ListItem><asp:ListItem Value="Rural">Rural</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Permanent address</td><td><asp:TextBox ID="txtPAddress" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtPAddress" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Mobile number</td><td><asp:TextBox ID="txtMobile" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="txtMobile" ErrorMessage="Required!!" ValidationGroup="p" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtMobile" ErrorMessage="Ten digits" ValidationExpression="\d{10}" ValidationGroup="p" /></td></tr>
<tr><td>Email ID</td><td><asp:TextBox ID="txtEmail" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="txtEmail" ErrorMessage="Required!!" ValidationGroup="p" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator7" runat="server" ControlToValidate="txtEmail" ErrorMessage="Invalid Email ID" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ValidationGroup="p" /></td></tr>
<tr><td>Present address</td><td><asp:TextBox ID="txtCAddress" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator25" runat="server" ControlToValidate="txtCAddress" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
</table><asp:Panel ID="pnlhideSinglleParent" runat="server"><table>
<tr><td>Single parent</td><td><asp:DropDownList ID="drpSingleParent" runat="server"><asp:ListItem Value="N">No</asp:ListItem><asp:ListItem Value="Y">Yes</asp:ListItem></asp:DropDownList></td></tr>
</table></asp:Panel><table><tr><th colspan="2">Parents</th></tr>
<tr><td>Father's name</td><td><asp:TextBox ID="txtFatherName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtFatherName" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Mother's name</td><td><asp:TextBox ID="txtMotherName" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtMotherName" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Father's qualification</td><td><asp:TextBox ID="txtFEduationQualification" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtFEduationQualification" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Mother's qualification</td><td><asp:TextBox ID="txtMEduationQualification" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtMEduationQualification" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Father's occupation</td><td><asp:DropDownList ID="ddlFOccupation" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="Service">Service</asp:ListItem><asp:ListItem Value="Business">Business</asp:ListItem><asp:ListItem Value="Professional">Professional</asp:ListItem><asp:ListItem Value="Homemaker">Homemaker</asp:ListItem><asp:ListItem Value="Others">Others</asp:ListItem></asp:DropDownList> <asp:RequiredFieldValidator ID="RequiredFieldValidator14" runat="server" ControlToValidate="ddlFOccupation" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><td>Mother's occupation</td><td><asp:DropDownList ID="ddlMOccupation" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="Service">Service</asp:ListItem><asp:ListItem Value="Business">Business</asp:ListItem><asp:ListItem Value="Professional">Professional</asp:ListItem><asp:ListItem Value="Homemaker">Homemaker</asp:ListItem><asp:ListItem Value="Others">Others</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Father's organisation</td><td><asp:TextBox ID="txtFOrganisation" runat="server" /></td></tr>
<tr><td>Mother's organisation</td><td><asp:TextBox ID="txtMOrganisation" runat="server" /></td></tr>
<tr><td>Father's designation</td><td><asp:TextBox ID="txtFDesignation" runat="server" /></td></tr>
<tr><td>Mother's designation</td><td><asp:TextBox ID="txtMDesignation" runat="server" /></td></tr>
<tr><td>Father's office address</td><td><asp:TextBox ID="txtFOAddress" runat="server" /></td></tr>
<tr><td>Mother's office address</td><td><asp:TextBox ID="txtMOAddress" runat="server" /></td></tr>
<tr><td>Father's phone</td><td><asp:TextBox ID="txtFOPhone" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator19" runat="server" ControlToValidate="txtFOPhone" ErrorMessage="Required!!" ValidationGroup="p" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator12" runat="server" ControlToValidate="txtFOPhone" ErrorMessage="Invalid phone" ValidationExpression="\d{6,12}" ValidationGroup="p" /></td></tr>
<tr><td>Mother's phone</td><td><asp:TextBox ID="txtMOPhone" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator21" runat="server" ControlToValidate="txtMOPhone" ErrorMessage="Required!!" ValidationGroup="p" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator14" runat="server" ControlToValidate="txtMOPhone" ErrorMessage="Invalid phone" ValidationExpression="\d{6,12}" ValidationGroup="p" /></td></tr>
<tr><td>Father's Aadhar number</td><td><asp:TextBox ID="txtfaadharno" runat="server" /></td></tr>
<tr><td>Mother's Aadhar number</td><td><asp:TextBox ID="txtmaadharno" runat="server" /></td></tr>
<tr><td>Father's email ID</td><td><asp:TextBox ID="txtfatheremailID" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator15" runat="server" ControlToValidate="txtfatheremailID" ErrorMessage="Invalid Email ID" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ValidationGroup="p" /></td></tr>
<tr><td>Mother's email ID</td><td><asp:TextBox ID="txtmotheremailid" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator16" runat="server" ControlToValidate="txtmotheremailid" ErrorMessage="Invalid Email ID" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ValidationGroup="p" /></td></tr>
<tr><td>Annual income</td><td><asp:TextBox ID="txtAnuualIncome" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator29" runat="server" ControlToValidate="txtAnuualIncome" ErrorMessage="Required!!" ValidationGroup="p" /></td></tr>
<tr><th colspan="2">Previous school</th></tr>
<tr><td>Last school attended</td><td><asp:TextBox ID="txtLastSchoolAddress" runat="server" /></td></tr>
</table><asp:Panel ID="Panel1" runat="server"><table>
<tr><td>Board</td><td><asp:TextBox ID="txtBoard" runat="server" /></td></tr>
<tr><td>Affiliation number</td><td><asp:TextBox ID="txtAffilationNo" runat="server" /></td></tr>
<tr><td>Board roll number</td><td><asp:TextBox ID="txtBoardRollNo" runat="server" /></td></tr>
<tr><td>Year of passing class X</td><td><asp:TextBox ID="txtPassingYear" runat="server" /></td></tr>
</table></asp:Panel><asp:Panel ID="pnlhideSibling1" runat="server"><h3>Sibling in the school</h3></asp:Panel><table>
<tr><td>Sibling studying in the school</td><td><asp:DropDownList ID="drpSibling" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpSibling_SelectedIndexChanged"><asp:ListItem Value="N">No</asp:ListItem><asp:ListItem Value="Y">Yes</asp:ListItem></asp:DropDownList></td></tr>
</table><asp:Panel ID="pnlhidesibling" runat="server"><table>
<tr><td>Sibling's name</td><td><asp:TextBox ID="txtSiblingName" runat="server" /></td></tr>
<tr><td>Sibling's class</td><td><asp:DropDownList ID="drpSiblingClass" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="I">I</asp:ListItem><asp:ListItem Value="II">II</asp:ListItem><asp:ListItem Value="III">III</asp:ListItem><asp:ListItem Value="IV">IV</asp:ListItem><asp:ListItem Value="V">V</asp:ListItem><asp:ListItem Value="VI">VI</asp:ListItem><asp:ListItem Value="VII">VII</asp:ListItem><asp:ListItem Value="VIII">VIII</asp:ListItem><asp:ListItem Value="IX">IX</asp:ListItem><asp:ListItem Value="X">X</asp:ListItem><asp:ListItem Value="XI">XI</asp:ListItem><asp:ListItem Value="XII">XII</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Sibling's section</td><td><asp:DropDownList ID="ddlsection" runat="server"><asp:ListItem Value="">--Select--</asp:ListItem><asp:ListItem Value="A">A</asp:ListItem><asp:ListItem Value="B">B</asp:ListItem><asp:ListItem Value="C">C</asp:ListItem><asp:ListItem Value="D">D</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>Sibling's admission number</td><td><asp:TextBox ID="txtSublingAdmnNo" runat="server" /></td></tr>
</table></asp:Panel><asp:Panel ID="Panel2" runat="server"><table><tr><th colspan="2">Class X marks</th></tr>
<tr><td>Result as</td><td><asp:DropDownList ID="ddlPerGarde" runat="server"><asp:ListItem Value="Percentage">Percentage</asp:ListItem><asp:ListItem Value="Grade">Grade</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>English</td><td><asp:TextBox ID="txtEnglishObt" runat="server" /></td></tr>
<tr><td>Science</td><td><asp:TextBox ID="txtScienceObt" runat="server" /></td></tr>
<tr><td>Mathematics</td><td><asp:TextBox ID="txtMathObt" runat="server" /></td></tr>
</table><asp:Panel ID="pnlHindiMarks" runat="server"><table>
<tr><td>Hindi</td><td><asp:TextBox ID="txtHindiObt" runat="server" /></td></tr>
<tr><td>Social science</td><td><asp:TextBox ID="txtSSTObt" runat="server" /></td></tr>
</table></asp:Panel><table>
<tr><td>Maximum marks</td><td><asp:TextBox ID="txtmaxGrade" runat="server" /></td></tr>
<tr><td>Marks obtained</td><td><asp:TextBox ID="txtmarkobGrade" runat="server" /></td></tr>
</table><asp:Panel ID="pnlpergrade" runat="server"><table>
<tr><td>Percentage or grade</td><td><asp:TextBox ID="txtPerGrade" runat="server" /></td></tr>
</table></asp:Panel><table>
<tr><td>Percentage</td><td><asp:TextBox ID="txtPercentage" runat="server" /></td></tr>
<tr><td>Medium of examination</td><td><asp:TextBox ID="txtExamMedium" runat="server" /></td></tr>
</table></asp:Panel><asp:Panel ID="pnlhidePic" runat="server"></asp:Panel>
<asp:Panel ID="pnlhideAumni1" runat="server"><h3>Alumni</h3></asp:Panel><table>
<tr><td>Parent an alumnus of the school</td><td><asp:DropDownList ID="drpAlumni" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpAlumni_SelectedIndexChanged"><asp:ListItem Value="N">No</asp:ListItem><asp:ListItem Value="Y">Yes</asp:ListItem></asp:DropDownList></td></tr>
</table><asp:Panel ID="pnlhidealumni" runat="server"><table>
<tr><td>Name of the alumnus</td><td><asp:TextBox ID="txtname" runat="server" /></td></tr>
<tr><td>Phone number</td><td><asp:TextBox ID="txtphno" runat="server" /></td></tr>
<tr><td>Year of passing</td><td><asp:TextBox ID="txtyop" runat="server" /></td></tr>
<tr><td>Relationship with the child</td><td><asp:TextBox ID="txtrelationwithchild" runat="server" /></td></tr>
</table></asp:Panel><table><tr><th colspan="2">Uploads</th></tr>
<tr><td>Photo of the applicant</td><td><asp:FileUpload ID="fu" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator23" runat="server" ControlToValidate="fu" ErrorMessage="Required!!" ValidationGroup="p" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="fu" ErrorMessage="Images only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif)$" ValidationGroup="p" /></td></tr>
<tr><td>Class X admit card</td><td><asp:FileUpload ID="fu1st" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator117" runat="server" ControlToValidate="fu1st" ErrorMessage="Required!!" ValidationGroup="p" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator8" runat="server" ControlToValidate="fu1st" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
<tr><td>Birth certificate</td><td><asp:FileUpload ID="fu6th" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator17" runat="server" ControlToValidate="fu6th" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
<tr><td>Class IX marksheet</td><td><asp:FileUpload ID="fu7th" runat="server" /> <asp:RequiredFieldValidator ID="RequiredFieldValidator32" runat="server" ControlToValidate="fu7th" ErrorMessage="Required!!" ValidationGroup="p" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator18" runat="server" ControlToValidate="fu7th" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
<tr><td>Category certificate</td><td><asp:FileUpload ID="fu8th" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator19" runat="server" ControlToValidate="fu8th" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
<tr><td>Transfer certificate</td><td><asp:FileUpload ID="fu9th" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator20" runat="server" ControlToValidate="fu9th" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
<tr><td>Character certificate</td><td><asp:FileUpload ID="fu10th" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator21" runat="server" ControlToValidate="fu10th" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
</table><asp:Panel ID="PnlhideDocuments" runat="server"><table>
<tr><td>Class X marksheet</td><td><asp:FileUpload ID="fumarksheet" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator9" runat="server" ControlToValidate="fumarksheet" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
<tr><td>Other document 1</td><td><asp:FileUpload ID="fu2nd" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="fu2nd" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
<tr><td>Other document 2</td><td><asp:FileUpload ID="fu3rd" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator13" runat="server" ControlToValidate="fu3rd" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
<tr><td>Other document 3</td><td><asp:FileUpload ID="fu4th" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator10" runat="server" ControlToValidate="fu4th" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
<tr><td>Other document 4</td><td><asp:FileUpload ID="fu5th" runat="server" /> <asp:RegularExpressionValidator ID="RegularExpressionValidator11" runat="server" ControlToValidate="fu5th" ErrorMessage="Images or PDF only" ValidationExpression="(?i).+\.(jpg|jpeg|png|gif|pdf)$" ValidationGroup="p" /></td></tr>
</table></asp:Panel></asp:Panel>
        <p><asp:Label ID="lblmmg" runat="server" /> <asp:Button ID="btnSave" runat="server" Text="Save and pay" OnClick="btnSave_Click" ValidationGroup="p" /></p>
    </form>
    <%= rzpResponse %>
</body>
</html>
