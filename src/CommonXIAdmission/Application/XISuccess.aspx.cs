/*
 * Confirms a submitted application and offers a button to print the form. The ID from the query
 * string is parsed into the ApplicationID field on every request, so the print handler still has
 * it on a postback. The details are loaded only on the first request. They are shown under the
 * same admin-or-owning-parent rule that the report page uses.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using XIBIZ;
using System.Net.Mail;
namespace CommonXIAdmission.Application
{
    public partial class XISuccess : System.Web.UI.Page
    {
        /// <summary>
        /// Page fields do not survive between requests, which is why Page_Load sets this again
        /// before any click handler runs.
        /// </summary>
        int ApplicationID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            
            int applicantId = 0;
            // Missing or non-numeric input gives 0, which finds no row and shows 'No Record
            // Found!'.
            if (int.TryParse(Request.QueryString["applicant"], out applicantId))
            {
                applicantId = Convert.ToInt32(Request.QueryString["applicant"]);
            }
            else
            {
                applicantId = 0;

            }

            ApplicationID = applicantId;
            if (!this.Page.IsPostBack)
            {
                GetDetail(ApplicationID);

            }
        }
        private void GetDetail(int ApplicationID)
        {
            int applicantId = 0;
            if (int.TryParse(ApplicationID.ToString(), out applicantId))
            {
                System.Data.DataTable dtDetail = XIBIZ.XIStudentDetail.GetXIRegistration(applicantId).Tables[0];
                if (dtDetail.Rows.Count > 0 && (Session["UserName"] != null || dtDetail.Rows[0]["ParentFk"].ToString() == Convert.ToString(Session["id"])))
                {
                    lblName.Text = dtDetail.Rows[0]["Name"].ToString();
                    lblfatherMother.Text = "Father Name :" + dtDetail.Rows[0]["FatherName"].ToString() + " Mother Name: " + dtDetail.Rows[0]["MotherName"].ToString();
                    lblmessage.Text = "Your Application Successfully Submitted. ";
                    btnPrint.Visible = true;
                }
                else
                {
                    lblmessage.Text = "No Record Found!";
                    btnPrint.Visible = false;

                }
            }
            else
            {

                lblmessage.Text = "Oops! Something goes wrong here.";
                btnPrint.Visible = false;
            }

        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Default.aspx");
        }

        protected void btnPrint_Click(object sender, EventArgs e)
        {
            // The ID is stored in session and also passed in the query string, the same way the
            // admin list opens the report.
            Session["ApplicantID"] = ApplicationID;
            Response.Redirect("XIReport.aspx?applicant=" + ApplicationID);
        }
    }
}
