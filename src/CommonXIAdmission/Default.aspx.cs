/*
 * Runs the parent login page in two flows. For a new parent, btnLogin_Click generates a password,
 * sends it by SMS and email, and records it through XIStudentDetail.ParentLogin. For a returning
 * parent, btnproceed_Click checks credentials with LoginValidate, stores the parent ID and email
 * in Session, and reads the application row to send the parent to the report, to payment, or to
 * the form. The password passes between steps through the lblnumber label, so it must be set
 * before the email and the login record read it.
 */
using System;
using System.IO;
using System.Net;
using System.Configuration;
using System.Net.Mail;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;
using XIBIZ;
using MI.CommonRazorPay;
using CMS.Code;

namespace CommonXIAdmission
{
    public partial class Default1 : System.Web.UI.Page
    {
        /// <summary>
        /// Read from the LocalSqlServer connection string for each page instance; only the
        /// application lookup in btnproceed_Click uses it.
        /// </summary>
        private string cs = ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;
        /// <summary>
        /// Holds the payment helper's response when an application is saved but not submitted;
        /// otherwise it stays null for the request.
        /// </summary>
        public string rzpResponse;
        public string phoneNo;
        public string emailID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A fresh GET discards any earlier session, so a previous parent's ID and email
                // cannot carry over; postbacks keep the session that btnproceed_Click fills.
                Session.Abandon();
                Session.Clear();
            }
        }
        public void SendNotification(string EMAIL, string mobileno)
        {
            // The password goes into lblnumber first because EMail and btnLogin_Click both read it
            // from there. If the SMS or email send throws, the click handler stops before
            // ParentLogin runs.
            string ID = generatePassword(8);
            lblnumber.Text = ID;
            send(mobileno, "SCHSMS", "Dear Parent," + ID + " is the password for login in online registration form session 2024-25. Example School");
            EMail();
        }
        /// <summary>
        /// Sends one SMS as an HTTP GET with the values placed directly in the query string. The
        /// response is read to the end and closed, and a failed HTTP status surfaces as a
        /// WebException from GetResponse.
        /// </summary>
        public void send(string mobileNo, String Senderid, string message)
        {
            String APIKEY = "YOUR_SMS_API_KEY";
            string strPost = string.Format("http://sms.example/api/mt/SendSMS?APIKEY={0}&senderid={1}&channel=Trans&DCS=0&flashsms=0&number={2}&text={3}", APIKEY, Senderid, mobileNo, message);
            WebRequest objWebRequest = WebRequest.Create(strPost);
            HttpWebResponse objWebResponse = (HttpWebResponse)objWebRequest.GetResponse();
            StreamReader sr = new StreamReader(objWebResponse.GetResponseStream());
            string output = sr.ReadToEnd();
            sr.Close();
            objWebResponse.Close();
        }
        /// <summary>
        /// Emails the password held in lblnumber to the address typed in txtnewUserName. No host is
        /// set, so SmtpClient takes host and port from the application's mail configuration.
        /// </summary>
        public void EMail()
        {
            MailMessage mail = new MailMessage();
            mail.IsBodyHtml = true;
            mail.From = new MailAddress("no-reply@school.example");
            mail.To.Add(new MailAddress(txtnewUserName.Text, "School"));
            mail.Subject = "Password for online registration form.";
            mail.IsBodyHtml = true;
            String mailBody = "<html><body>" +
                     "<b> Dear Parent, Your Password to be used for login in ONLINE REGISTRATION FORM  FOR SESSION 2024-25" +
                     "   : </b>" + lblnumber.Text + "" +
                     "</body></html>";
            mail.Body = mailBody;
            mail.Priority = MailPriority.High;
            NetworkCredential NetworkCred = new NetworkCredential("YOUR_SMTP_USER", "YOUR_SMTP_PASSWORD");
        SmtpClient smtp = new SmtpClient();
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = NetworkCred;
            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;

            smtp.EnableSsl = false;
            smtp.Send(mail);
            mail = null;
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            // Only validators in group p1 are checked, so the returning-parent validators do not
            // block this button.
            Page.Validate("p1");
            if (Page.IsValid)
            {
                SendNotification(txtnewUserName.Text, txtmotmobileno.Text);
                // A hidden label is not rendered, so the generated password is not sent back to
                // the browser.
                lblnumber.Visible = false;
                DataTable Result = XIBIZ.XIStudentDetail.ParentLogin(txtnewUserName.Text.Trim(), txtmotmobileno.Text.Trim(), lblnumber.Text.Trim()).Tables[0];

                lblerror.Visible = true;
                lblerror.Text = "<b>Password has been sent on your Mobile Number and on your Email ID .(please wait for 2-3 minutes to receive the login password.</b>)";
            }
        }
        /// <summary>
        /// Builds a string of exactly length characters, each chosen on its own. Four random bytes
        /// become an unsigned integer, and modulo 19 plus 1 gives a value from 1 to 19.
        /// Interaction.Choose returns the argument at that 1-based position: the first 18 are three
        /// runs of the same six digits and the 19th is 'k'. For example, 40 gives 40 % 19 = 2, plus
        /// 1 is 3, which selects "5".
        /// </summary>
        private string generatePassword(int length)
        {
            string str = string.Empty;
            string generate = string.Empty;
            int number;
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator r = RandomNumberGenerator.Create())
            {
                for (int i = 1; i <= length; i++)
                {
                    r.GetBytes(buffer);
                    number = (int)(BitConverter.ToUInt32(buffer, 0) % 19) + 1;
                    generate = Convert.ToString(Microsoft.VisualBasic.Interaction.Choose(number, "3", "4", "5", "6", "7", "9", "3", "4", "5",
                    "6", "7", "9", "3", "4", "5", "6", "7", "9", 'k'));
                    str = str + generate;
                }
            }
            return str;
        }

        protected void btnproceed_Click(object sender, EventArgs e)
        {
            // Only validators in group p apply to this button.
            Page.Validate("p");
            if (Page.IsValid)
            {
                DataTable Result = XIStudentDetail.LoginValidate(txtUserName.Text.Trim(), txtPassword.Text.Trim()).Tables[0];
                if (Result.Rows.Count > 0)
                {
                    // LoginValidate reports a failed check as a first row whose msg column is
                    // Error. When it returns no rows at all, the handler does nothing and shows no
                    // message.
                    if (Result.Rows[0]["msg"].ToString() == "Error")
                    {
                        lblerror1.Visible = true;
                        lblerror1.Text = "Invalid Email ID or Password";
                        return;
                    }
                    Session["id"] = Result.Rows[0]["ID"].ToString();
                    Session["EmailID"] = Result.Rows[0]["EmailID"].ToString();
                    using (SqlConnection con = new SqlConnection(cs))
                    {
                        con.Open();
                        // Only the first application row for this parent is read.
                        SqlCommand cmd = new SqlCommand("select ApplicantID,isSubmit,IsSaved,Name,FatherName,Mobile,EmailID from XITbl where ParentFk=@ParentFk", con);
                        cmd.Parameters.AddWithValue("@ParentFk", Result.Rows[0]["ID"]);
                        SqlDataReader dr = cmd.ExecuteReader();
                        if (dr.Read())
                        {
                            int applicantID = Convert.ToInt32(dr[0]);
                            string isSubmit = dr[1].ToString();
                            string isSaved = dr[2].ToString();
                            string Name = dr[3].ToString();
                            string FatherName = dr[4].ToString();
                            phoneNo = dr[5].ToString();
                            emailID = dr[6].ToString();
                            // Bit columns read through ToString become True or False, and a NULL
                            // becomes an empty string that falls to the last branch. Saved and
                            // submitted goes to the report, saved only starts payment, and
                            // anything else goes back to the form.
                            if (isSubmit == "True" && isSaved == "True")
                            {
                                // Response.Redirect ends the request by aborting the thread, so
                                // nothing after it runs.
                                Response.Redirect("/XIReport.ASPX?applicant=" + applicantID);
                            }
                            else if (isSaved == "True" && isSubmit == "False")
                            {
                                rzpResponse = Common.ProceedToRazorPay(applicantID.ToString(), Name, phoneNo, emailID);
                            }
                            else
                            {
                                Response.Redirect("OnlineForm.aspx");
                            }
                        }
                        else
                        {
                            Response.Redirect("OnlineForm.aspx");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stores the transaction ID, the fixed 500.00 amount and the order ID in Session. It then
        /// writes an HTML page whose onload posts these values as hidden fields to
        /// ccavRequestHandler.aspx.
        /// </summary>
        public void CCAvenuePay(string TxnID, string StudentName, string FatherName, string PhoneNo, string EmailID)
        {
            string Amt = "500.00";
            Session["ApplicationID"] = TxnID;
            Session["Amount"] = Amt;
            Session["OrderID"] = TxnID;
            string strForm = "ccavRequestHandler.aspx";
            string strMethod = "post";
            string strformName = "customerData";
            System.Collections.Specialized.NameValueCollection strPostValue = new System.Collections.Specialized.NameValueCollection();
            //-----Parameter values for payment method ---------------------------------------
            strPostValue.Add("tid", TxnID.ToString());
            strPostValue.Add("merchant_id", "YOUR_MERCHANT_ID");
            strPostValue.Add("order_id", TxnID.ToString());
            strPostValue.Add("amount", Amt);
            strPostValue.Add("currency", "INR");
            strPostValue.Add("redirect_url", "http://registration.school.example/TransactionStatus.aspx");
            strPostValue.Add("cancel_url", "http://registration.school.example/Failed.aspx");
            strPostValue.Add("language", "EN");
            strPostValue.Add("merchant_param1", TxnID.ToString());
            strPostValue.Add("merchant_param2", StudentName);
            strPostValue.Add("merchant_param3", FatherName);
            strPostValue.Add("merchant_param4", PhoneNo);
            strPostValue.Add("merchant_param5", EmailID);
            Response.Clear();
            Response.Write("<html><head>");
            Response.Write(string.Format("</head><body onload=\"document.{0}.submit()\">", strformName));
            Response.Write(string.Format("<form name=\"{0}\" method=\"{1}\" action=\"{2}\" >", strformName, strMethod, strForm));
            // NameValueCollection keeps insertion order, so the fields are written in the order
            // they were added. The amount field is written only when it equals the Session amount
            // and is not 0; otherwise the request is redirected to Failed.aspx.
            for (int i = 0; i < strPostValue.Keys.Count; i++)
            {
                if (strPostValue.Keys[i] == "amount")
                {
                    if (Session["Amount"].ToString() == strPostValue["amount"] && strPostValue["amount"] != "0")
                    {
                        Response.Write(string.Format("<input name=\"{0}\" type=\"hidden\" value=\"{1}\">", strPostValue.Keys[i], strPostValue[strPostValue.Keys[i]]));
                    }
                    else
                    {
                        Response.Redirect("Failed.aspx");
                    }
                }
                else
                {
                    Response.Write(string.Format("<input name=\"{0}\" type=\"hidden\" value=\"{1}\">", strPostValue.Keys[i], strPostValue[strPostValue.Keys[i]]));
                }
            }
            Response.Write("</form>");
            Response.Write("</body></html>");
            // Ends the response so the page's normal rendering adds no markup after the form.
            Response.End();
        }

    }
}
