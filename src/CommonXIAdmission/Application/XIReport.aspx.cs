/*
 * Renders the printable application form for one applicant whose ID comes from the 'applicant'
 * query string. On the first request it loads the registration row through
 * XIStudentDetail.GetXIRegistration and copies its columns into labels, mostly upper-cased, and
 * into four image URLs. Data is shown only to a logged-in admin, or to a session whose id matches
 * the row's ParentFk; otherwise no label is filled. Hindi and social studies marks appear only for
 * streams other than science. The parent and application photos fall back to a placeholder image
 * when missing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using XIBIZ;
namespace CommonXIAdmission.Application
{
    public partial class XIReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // These three panels are hidden on every request, postback or not, before any data is
            // loaded.
            pnlhideschool.Visible = false;
            pnlMarks.Visible = false;
            pnlGradeMarks.Visible = false;
            if (!this.Page.IsPostBack)
            {
                string Id = Request.QueryString["applicant"];
                // Convert.ToInt32 returns 0 for a missing parameter, and 0 matches no row;
                // non-numeric text such as 'abc' throws FormatException instead.
                int applicantId = System.Convert.ToInt32(Id);
                GetDetail(applicantId);
            }
        }
        private void GetDetail(int id)
        {
            // Only the first row of the first table is read; any further rows are ignored.
            System.Data.DataTable dtDetail = XIBIZ.XIStudentDetail.GetXIRegistration(id).Tables[0];
            // Access rule: either an admin session with UserName set, or a parent session whose
            // id, compared as text, equals the row's ParentFk. With no row, or when neither
            // condition holds, nothing is filled.
            if (dtDetail.Rows.Count > 0 && (Session["UserName"] != null || dtDetail.Rows[0]["ParentFk"].ToString() == Convert.ToString(Session["id"])))
            {
                lblFormNo.Text = dtDetail.Rows[0]["ApplicantID"].ToString();
                lblregistrationForClass.Text = dtDetail.Rows[0]["Applicationfor"].ToString();
                // Stream is upper-cased here, and the science check below depends on that
                // upper-case text.
                lblStream.Text = dtDetail.Rows[0]["Stream"].ToString().ToUpper();
                lblSubject.Text = dtDetail.Rows[0]["Subjects"].ToString().ToUpper();
                lblName.Text = dtDetail.Rows[0]["Name"].ToString().ToUpper();
                lblaadharno.Text = dtDetail.Rows[0]["AadharNo"].ToString().ToUpper();
                lbldob.Text = dtDetail.Rows[0]["dob"].ToString();
                lbldobinwords.Text = dtDetail.Rows[0]["Dobwords"].ToString();
                lblmobile.Text = dtDetail.Rows[0]["Mobile"].ToString();
                lblEmail.Text = dtDetail.Rows[0]["EmailID"].ToString();
                lblNationality.Text = dtDetail.Rows[0]["Nationality"].ToString().ToUpper();
                lblReligion.Text = dtDetail.Rows[0]["Religion"].ToString().ToUpper();
                lblCategory.Text = dtDetail.Rows[0]["Category"].ToString().ToUpper();
                lblLanguage.Text = dtDetail.Rows[0]["Language"].ToString().ToUpper();
                lblGender.Text = dtDetail.Rows[0]["Gender"].ToString().ToUpper();
                lblBlood.Text = dtDetail.Rows[0]["BloodGroup"].ToString().ToUpper();
                lblurbnrural.Text = dtDetail.Rows[0]["UrbnRural"].ToString().ToUpper();
                lblstaffward.Text = dtDetail.Rows[0]["SAILEmployee"].ToString().ToUpper();
                lblTransport.Text = dtDetail.Rows[0]["Transportation"].ToString().ToUpper();
                lblPAddress.Text = dtDetail.Rows[0]["PermanentAddress"].ToString().ToUpper();
                lblPreAddress.Text = dtDetail.Rows[0]["PresentAddress"].ToString().ToUpper();
                lblfatherName.Text = dtDetail.Rows[0]["FatherName"].ToString().ToUpper();
                lblFatherEducation.Text = dtDetail.Rows[0]["FatEducation"].ToString().ToUpper();
                lblFatherOccupation.Text = dtDetail.Rows[0]["FatOccupation"].ToString().ToUpper();
                lblFatherOrganisation.Text = dtDetail.Rows[0]["FatOrganisationName"].ToString();
                lblFatherDesignation.Text = dtDetail.Rows[0]["FatDesignation"].ToString().ToUpper();
                lblFatherAddress.Text = dtDetail.Rows[0]["FatAddress"].ToString().ToUpper();
                lblFatherOfPh.Text = dtDetail.Rows[0]["FatOfficePh"].ToString().ToUpper();
                lblAnnualIncome.Text = dtDetail.Rows[0]["SchoolAlumni"].ToString().ToUpper();
                lblMotherName.Text = dtDetail.Rows[0]["MotherName"].ToString().ToUpper();
                lblMotherEducation.Text = dtDetail.Rows[0]["MatEducation"].ToString().ToUpper();
                lblMotherOccupation.Text = dtDetail.Rows[0]["MatOccupation"].ToString().ToUpper();
                lblMotherOrganisation.Text = dtDetail.Rows[0]["MatOrganisationName"].ToString().ToUpper();
                lblMotherDesignation.Text = dtDetail.Rows[0]["MatDesignation"].ToString().ToUpper();
                lblMotherAddress.Text = dtDetail.Rows[0]["MatAddress"].ToString().ToUpper();
                lblMotherOffiPhNo.Text = dtDetail.Rows[0]["MatOfficePh"].ToString().ToUpper();
                lblOldSchoolName.Text = dtDetail.Rows[0]["LastAttendedSchoolDetail"].ToString().ToUpper();
                lblOldBoard.Text = dtDetail.Rows[0]["NameOfBoard"].ToString().ToUpper();
                lblOldAffilation.Text = dtDetail.Rows[0]["AffilationNo"].ToString();
                lblBoardRollno.Text = dtDetail.Rows[0]["BoardRollNo"].ToString();
                lblPassingYear.Text = dtDetail.Rows[0]["TenthPassYear"].ToString();
                // Shows the raw IsSubmit value, not the Paid/Not Paid text used in the admin
                // export.
                lblpaymentstatus.Text = dtDetail.Rows[0]["IsSubmit"].ToString();
                lbltransactionid.Text = dtDetail.Rows[0]["TransactionID"].ToString();
                lblEnglishObt.Text = dtDetail.Rows[0]["EngMarks"].ToString();
                lblScienceObt.Text = dtDetail.Rows[0]["SciMarks"].ToString();
                lblMathsObt.Text = dtDetail.Rows[0]["MathsMarks"].ToString();
                // The marks are filled only when the upper-cased stream lacks 'SCIENCE'. A stream
                // of 'commerce' shows them, and 'Science' does not.
                if (!lblStream.Text.Contains("SCIENCE"))
                {
                    lblHindiObt.Text = dtDetail.Rows[0]["HindiMarks"].ToString();
                    lblSSTObt.Text = dtDetail.Rows[0]["SstMarks"].ToString();
                    pnlHindiMarks.Visible = true;
                }

                lblPercentage.Text = dtDetail.Rows[0]["MarkPercentage"].ToString();
                lblMedium.Text = dtDetail.Rows[0]["Medium"].ToString().ToUpper();

                // The main photo gets the document folder prefix with no check for an empty value.
                // The three photos below fall back to the placeholder when their column is empty
                // or DBNull.
                Image1.ImageUrl = "/Application/Doc/" + dtDetail.Rows[0]["PicOne"].ToString();
                if (string.IsNullOrEmpty(dtDetail.Rows[0]["PicTwo"].ToString()))
                {
                    imgFather.ImageUrl = "/ProfileImages/noPhoto.gif";
                }
                else
                {
                    imgFather.ImageUrl = "/Application/Doc/" + dtDetail.Rows[0]["PicTwo"].ToString();
                }
                if (string.IsNullOrEmpty(dtDetail.Rows[0]["PicThree"].ToString()))
                {
                    imgMother.ImageUrl = "/ProfileImages/noPhoto.gif";
                }
                else
                {
                    imgMother.ImageUrl = "/Application/Doc/" + dtDetail.Rows[0]["PicThree"].ToString();
                }
                if (string.IsNullOrEmpty(dtDetail.Rows[0]["PicFour"].ToString()))
                {
                    imgApplication.ImageUrl = "/ProfileImages/noPhoto.gif";
                }
                else
                {
                    imgApplication.ImageUrl = "/Application/Doc/" + dtDetail.Rows[0]["PicFour"].ToString();
                }
            }
        }


    }
}
