/*
 * Signs in admin users. A first GET ends any existing session, and the login button looks for a
 * MIRMUserSection row with the entered user ID and password and USERTYPE 1. On a match it stores
 * the name in session and redirects to the admin page.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CommonXIAdmission
{
    public partial class Login : System.Web.UI.Page
    {
        string ctr = WebConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Running this only on the first request means that opening the login page logs
                // the user out, while the button's postback still gets a session to write UserName
                // into.
                HttpContext.Current.Session.Abandon();
                HttpContext.Current.Session.Clear();
            }

        }

        protected void btnlogin_Click(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(ctr))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("SELECT * FROM MIRMUserSection WHERE USERID=@UserId AND PASSWORD =@Password AND USERTYPE=1", con);
                cmd.Parameters.AddWithValue("@UserId", txtusername.Text);
                cmd.Parameters.AddWithValue("@Password", txtpassword.Text);
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                DataTable dt = new DataTable();
                sda.Fill(dt);
                // Any matching row counts as success; with no match the page renders again with a
                // script alert.
                if (dt.Rows.Count > 0)
                {
                    Session["UserName"] = txtusername.Text;
                    Response.Redirect("~/Admin/Admin.aspx", true);
                }
                else
                {
                    Response.Write("<script>alert('Please enter valid Username and Password')</script>");

                }
            }
        }
    }
}
