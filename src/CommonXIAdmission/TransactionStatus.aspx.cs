/*
 * Handles the return from the payment gateway. On the first request, when the posted data carries
 * a payment ID or an error code, PaymentHelper looks up the payment. The payment must be captured
 * and match the configured fee; it is then recorded through XIStudentDetail before redirecting to
 * the report or to the failure page. A second path decrypts an encrypted form response and checks
 * a fixed amount. It updates the database with Success or UpdateFailed and sends a confirmation
 * mail on success. Any exception during validation is shown in Label1.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Net;
using MI.CommonRazorPay;
using CCA.Util;
using XIBIZ;
using Newtonsoft.Json;
namespace CommonXIAdmission
{
    public partial class TransactionStatus : System.Web.UI.Page
    {
        /// <summary>
        /// Connection string shared by Success, UpdateFailed and GetEmailID; each of them opens its
        /// own connection.
        /// </summary>
        string cs = System.Configuration.ConfigurationManager.ConnectionStrings["LocalSqlServer"].ConnectionString;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {

                    // A request with neither a payment ID nor an error code does nothing and shows
                    // the bare page.
                    if (Request.Params["razorpay_payment_id"] != null || Request.Params["error[code]"] != null)
                    {
                        //Validate Transaction
                        RazorPayValidateTransaction();
                    }

                }
                catch (Exception ex)
                {
                    // Errors such as missing error metadata or a failed lookup land here and show
                    // only their message.
                    Label1.Text = ex.Message;

                }
            }
        }

        void RazorPayValidateTransaction()
        {
            string paymentID = Request.Params["razorpay_payment_id"];

            // On a failed payment the ID sits in the JSON of error[metadata] under payment_id; if
            // that field or key is missing, the code throws and Page_Load catches it.
            if (string.IsNullOrEmpty(paymentID))
            {
                var queryDescription = JsonConvert.DeserializeObject<Dictionary<string, string>>(Request.Params["error[metadata]"]);
                paymentID = queryDescription["payment_id"];
            }
            IPaymentHelper helper = new PaymentHelper();
            var model = helper.ValidateTransaction(paymentID);

            // A null model means no redirect, so the page renders with nothing updated.
            if (model != null)
            {
                bool Success = false;
                String ReceiptNo = model.ReceiptNo;
                // The gateway amount is divided by 100 before comparing: 50000 becomes 500 and
                // must equal AppSettingHelper.Amount exactly. Any other status or amount leaves
                // Success false and leads to the failure page.
                decimal Amount = Convert.ToDecimal(model.Amount) / 100;
                if (model.Status == "captured" && Amount == Convert.ToDecimal(AppSettingHelper.Amount))
                {
                    String OrderId = model.OrderId;
                    String ResponseJSON = null;

                    // No response JSON is stored; the return value alone decides the redirect.
                    Success = XIStudentDetail.UpdatePaymentTransactionID(ReceiptNo, OrderId, ResponseJSON);
                }
                if (Success)
                {

                    
                    // ReceiptNo is used as the applicant ID for the report, so it must hold that
                    // ID.
                    Response.Redirect("/XIReport.aspx?applicant=" + ReceiptNo);
                }
                else
                {
                   
                    Response.Redirect("/Failed.aspx");
                }
            }
        }
        /// <summary>
        /// Decrypts the encResp form field, splits it into key=value pairs and records the result.
        /// Only the first '=' separates a pair, and any text after a second '=' is dropped.
        /// Segments without '=' are skipped.
        /// </summary>
        void CCAvanueValidateTransaction()
        {
            {
                string Encryption_Key = "YOUR_CCAVENUE_WORKING_KEY";
                CCACrypto ccaCrypto = new CCACrypto();
                string encResponse = ccaCrypto.Decrypt(Request.Form["encResp"], Encryption_Key);
                NameValueCollection Params = new NameValueCollection();
                string[] segments = encResponse.Split('&');
                foreach (string seg in segments)
                {
                    string[] parts = seg.Split('=');
                    if (parts.Length > 1)
                    {
                        string Key = parts[0].Trim();
                        string Value = parts[1].Trim();
                        if (Key == "amount")
                        {
                            // The amount must read exactly '500.00' as text; '500' or '500.0' fail
                            // and redirect, which ends the response.
                            if (Value == "500.00")
                            {
                                Params.Add(Key, Value);
                            }
                            else
                            {
                                Response.Redirect("Failed.aspx");
                            }
                        }
                        else
                        {
                            Params.Add(Key, Value);
                        }
                    }
                }
                String flag = "-1";
                Session["flag"] = flag;
                // for Success 0 Failur -1 
                int Status = 1;
                string trackingid = string.Empty;
                string ApplicantID = string.Empty;

                // order_id carries the applicant ID and tracking_id the gateway reference. Only an
                // order_status of exactly 'Success' sets Status to 0.
                for (int i = 0; i < Params.Count; i++)
                {
                    if (Params.Keys[i] == "order_id")
                    {
                        ApplicantID = Params[i];
                        Session["ApplicationID"] = ApplicantID;
                    }
                    if (Params.Keys[i] == "tracking_id")
                    {
                        trackingid = Params[i];
                    }
                    if (Params.Keys[i] == "order_status")
                    {
                        if (Params[i] == "Success")
                        {
                            Status = 0;
                        }
                    }
                }
                if (Status == 0)
                {
                    flag = "0";
                    Session["flag"] = flag;
                    // Convert.ToInt32 throws here if order_id was absent or not numeric.
                    string message = this.Success(Convert.ToInt32(ApplicantID), trackingid);
                    if (message == "Success")
                    {
                        Response.Redirect("XIReport.aspx");
                    }
                    else
                    {

                        flag = "-1";
                        Session["flag"] = flag;
                        UpdateFailed(Convert.ToInt32(ApplicantID), trackingid);
                        Response.Redirect("Failed.aspx");
                    }
                }
                else
                {
                    flag = "-1";
                    Session["flag"] = flag;
                    // A failure records the tracking ID against the applicant before redirecting.
                    UpdateFailed(Convert.ToInt32(ApplicantID), trackingid);
                    Response.Redirect("Failed.aspx");
                }
            }
        }

        /// <summary>
        /// Marks the applicant as paid and stores the transaction ID; returns 'Success' when a row
        /// was updated and 'Failed' otherwise.
        /// </summary>
        public string Success(int ApplicationId, string TransactionID)
        {
            string msg = string.Empty;

            try
            {
                using (SqlConnection Conn = new SqlConnection(cs))
                {
                    SqlCommand cm = new SqlCommand("update XITbl set issubmit=1,TransactionId=@TransactionId where ApplicantID=" + ApplicationId.ToString() + " ", Conn);
                    cm.Parameters.AddWithValue("@TransactionId", TransactionID);
                    Conn.Open();

                    int rowsAffected = cm.ExecuteNonQuery();
                    if (rowsAffected > 0)
                    {
                        msg = "Success";
                        // The mail is sent after msg is already 'Success', so if sending throws,
                        // the catch below keeps 'Success' and the payment stays recorded.
                        ConfirmationMail(ApplicationId);
                    }
                    else
                    {
                        msg = "Failed";
                    }
                }
            }
            catch
            {
                // Only errors before a successful update, such as a failed connection, turn the
                // result into 'Failed'.
                if (msg != "Success")
                {
                    msg = "Failed";
                }
            }
            return msg;
        }

        /// <summary>
        /// Writes the transaction ID to tbl_ApplicantDetail, not XITbl. It returns 'Failed' whether
        /// the update hit a row, missed or threw.
        /// </summary>
        public string UpdateFailed(int ApplicationId, string TransactionID)
        {
            string msg = "Failed";
            try
            {
                using (SqlConnection Conn = new SqlConnection(cs))
                {
                    SqlCommand cm = new SqlCommand("update tbl_ApplicantDetail set TransactionId=@TransactionId where applicantid=" + ApplicationId.ToString() + " ", Conn);
                    cm.Parameters.AddWithValue("@TransactionId", TransactionID);
                    Conn.Open();
                    int rowsAffected = cm.ExecuteNonQuery();
                    if (rowsAffected > 0)
                    {
                        msg = "Failed";
                    }
                }
            }
            catch
            {
                msg = "Failed";
            }
            return msg;
        }
        /// <summary>
        /// Returns the applicant's FatherEmailID; when no row matches, the initial empty value is
        /// returned unchanged.
        /// </summary>
        private string GetEmailID(int ApplicationNo)
        {
            string EmailID = string.Empty;
            using (SqlConnection Conn = new SqlConnection(cs))
            {
                Conn.Open();
                using (SqlCommand Cmd = new SqlCommand("select FatherEmailID from XITbl where ApplicantID=" + ApplicationNo.ToString() + " ", Conn))
                {
                    SqlDataReader _reader = Cmd.ExecuteReader();
                    if (_reader.Read())
                    {
                        EmailID = _reader[0].ToString();
                    }
                }
            }
            return EmailID;
        }
        /// <summary>
        /// Sends an HTML confirmation with the registration number and a reprint link to the
        /// address from GetEmailID, with a fixed blind-copy address. It goes at high priority over
        /// SMTP on port 25 without SSL. If the address cannot be parsed, MailAddress throws before
        /// anything is sent.
        /// </summary>
        public void ConfirmationMail(int ApplicationNo)
        {
            string ReceiverID;
            ReceiverID = GetEmailID(ApplicationNo);
            MailAddress fromAddress = new MailAddress("no-reply@school.example");
            MailAddress toAddress = new MailAddress(ReceiverID);
            MailAddress bccAddress = new MailAddress("admissions@school.example");
            MailMessage Message = new MailMessage(fromAddress, toAddress);
            Message.Bcc.Add(bccAddress);
            Message.Subject = "ONLINE Application form of Registration for Admission  in EXAMPLE PUBLIC SCHOOL for  session  2024-25";
            Message.IsBodyHtml = true;

            string emailContent = "Dear Candidate,<br/> <br/> Your Online Application has been submitted successfully. Following are the details:<br/><br/>  Your Registration No. is: </b>"
                + ApplicationNo.ToString() + ".<br /><br/><b>Reprint Your Form:  </b>http://admission.school.example/XIReport.ASPX?applicant=" +ApplicationNo.ToString()+"<br/> <b>Please keep the provisional registration number safely.";
            Message.Body = emailContent;

            Message.Priority = MailPriority.High;

            NetworkCredential credentials = new NetworkCredential("admissions@school.example", "YOUR_SMTP_PASSWORD");
            SmtpClient serverDetails = new SmtpClient();
            serverDetails.UseDefaultCredentials = false;
            serverDetails.Credentials = credentials;
            serverDetails.Host = "relay-hosting.secureserver.net";
            serverDetails.Port = 25;
            serverDetails.DeliveryMethod = SmtpDeliveryMethod.Network;
            serverDetails.EnableSsl = false;

            serverDetails.Send(Message);
            Message = null;


        }

    }

}
