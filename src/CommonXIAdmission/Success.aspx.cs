/*
 * Completes a paid application. It reads the applicant ID and the gateway transaction ID from
 * session and redirects to Failed.aspx when the transaction ID is missing. Otherwise it marks the
 * XITbl row as submitted with that transaction ID and redirects to the report page. Setting
 * IsSubmit and TransactionId is what makes the form page's already-submitted check send the parent
 * to the report.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using XIBIZ;

namespace CommonXIAdmission
{
    public partial class Success : System.Web.UI.Page
    {
        int globalid;
        protected void Page_Load(object sender, EventArgs e)
        {
            int aplicantid = Convert.ToInt32(Session["ApplicationId"]);
            globalid = aplicantid;
            string atmTnxid = Convert.ToString(Session["Atom_txn_Id"]);
            if (string.IsNullOrEmpty(atmTnxid))
            {
                // Response.Redirect ends the response here, so the update below never runs without
                // a transaction ID.
                Response.Redirect("Failed.aspx");
            }
            string Constr = ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
            using (SqlConnection Conn = new SqlConnection(Constr))
            {
                using (SqlCommand cmd = new SqlCommand("UPDATE XITbl SET IsSubmit= 1, TransactionId= @TransactionId WHERE ApplicantID= @ApplicantID", Conn))
                {
                    cmd.Parameters.Add("@TransactionId", SqlDbType.NVarChar, 50).Value = atmTnxid;
                    cmd.Parameters.Add("@ApplicantID", SqlDbType.Int).Value = aplicantid;
                    Conn.Open();
                    int result = cmd.ExecuteNonQuery();
                    // When no row is updated there is no redirect, and the page's own markup is
                    // rendered.
                    if (result > 0)
                    {
                        Response.Redirect("/XIReport.ASPX?applicant=" + aplicantid.ToString());
                    }
                }
            }
        }
    }
}
