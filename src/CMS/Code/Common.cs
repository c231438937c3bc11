/*
 * Static helpers shared by Web Forms pages: a jQuery UI modal message, newline replacement, bitmap
 * resizing, stored-procedure results as a DataSet, HTML email and a hand-off to PaymentHelper. No
 * state is kept between calls except the static UseID property, and only ExcuteQuery needs an
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Data;
using System.Text;
using System.Net.Mail;
using MI.CommonRazorPay;

namespace CMS.Code
{
    public class Common
    {
        /// <summary>
        /// Static, so one value is shared by every request in the application domain rather than
        /// held per user.
        /// </summary>
        public static string UseID
        { get; set; }
        /// <summary>
        /// Once the DOM is ready, the script appends a div to the body and opens it as a modal
        /// dialog with an Ok button, so the page must load jQuery and jQuery UI. The title is
        /// attribute-encoded and then JavaScript-encoded because it sits in an HTML attribute
        /// inside a script string.
        /// </summary>
        public static void PageMessageBox(System.Web.UI.Page page, string Message, string Title)
        {
            StringBuilder s = new StringBuilder();
            s.Append("jQuery(document).ready(function(){");
            s.Append("jQuery('<div class=pop title=\"" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpUtility.HtmlAttributeEncode(Title)) + "\"><b class=back>" + System.Web.HttpUtility.JavaScriptStringEncode(Message) + "</b></div>').appendTo('body');");
            s.Append("jQuery('.pop').dialog({");
            s.Append("modal: true,");
            s.Append("closeOnEscape: true,");
            s.Append("auto:'auto',buttons: { Ok: function() { $( this ).dialog('close');} }");
            s.Append("});");
            s.Append("});");
            // With a fixed type and key, a second call in the same request is ignored; the true
            // argument wraps the text in script tags.
            page.ClientScript.RegisterStartupScript(typeof(Page), "MessageBox", s.ToString(), true);
        }
        /// <summary>
        /// Only the pair \r\n is replaced, so a lone \n stays as it is; a null source throws.
        /// </summary>
        public static string ReplaceNewLine(string source, bool allownewLine)
        {
            if (allownewLine)
                source = source.Replace("\r\n", "<br/>");
            else
                source = source.Replace("\r\n", " ");
            return source;
        }

        //-----------------------Image Resize-------------------
        public static System.Drawing.Bitmap Resize(System.Drawing.Image image, int width, int height, bool keepAspectRatio, bool enlargeSmallerImages)
        {
            // Without enlarging, an image that already fits both limits is copied at its own size.
            if (!enlargeSmallerImages && image.Width <= width && (!(image.Height > height)))
            {
                return new System.Drawing.Bitmap(image);
            }
            else if (!keepAspectRatio)
            {
                return new System.Drawing.Bitmap(image, width, height);
            }
            else
            {
                double imageRatio = (double)(image.Width) / (double)(image.Height);
                double requiredRatio = (double)(width) / (double)(height);

                // The dimension that overflows more is the one fitted: 800x400 into 200x200 gives
                // ratios 2 and 1, so width stays 200, ratioWidth is 4 and newHeight is 100.
                if (imageRatio >= requiredRatio)
                {
                    // Keep width
                    double ratioWidth = (double)(image.Width) / (double)(width);
                    int newHeight = (int)(image.Height / ratioWidth);
                    return new System.Drawing.Bitmap(image, width, newHeight);
                }
                else
                {
                    // Keep height
                    double ratioHeight = (double)(image.Height) / (double)(height);
                    // 300x600 into 200x200 gives ratioHeight 3 and newWidth 100; the int cast
                    // truncates any fraction.
                    int newWidth = (int)(image.Width / ratioHeight);
                    return new System.Drawing.Bitmap(image, newWidth, height);
                }
            }
        }
        //-------------------ExcuteQuery Dynamically------------------
        public DataSet ExcuteQuery(string SqlConnection, string StoreProcedure, Dictionary<string, object> ParameterValue)
        {
            // Every dictionary entry becomes a parameter named by its key, with its SQL type
            // inferred from the value, and every result set becomes one table of the DataSet; a
            // null dictionary throws in the loop.
            using (SqlConnection connection = new SqlConnection(SqlConnection))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    command.CommandText = StoreProcedure;
                    command.CommandType = CommandType.StoredProcedure;
                    command.Connection = connection;
                    connection.Open();
                    foreach (var item in ParameterValue)
                    {
                        command.Parameters.AddWithValue(item.Key, item.Value);
                    }
                    SqlDataAdapter _sda = new SqlDataAdapter(command);
                    DataSet _ds = new DataSet();
                    _sda.Fill(_ds);
                    return _ds;
                }
            }
        }
        /// <summary>
        /// Failures are not thrown: the method returns either a success message or the full
        /// exception text, so callers must check the string. Title is the display name for both the
        /// recipient and the blind copy.
        /// </summary>
        public static string SendEmail(string to, string subject, string body, string Title)
        {
            string resultMsg = "";
            try
            {
                var _mail = new MailMessage();
                _mail.IsBodyHtml = true;
                _mail.From = new MailAddress("no-reply@school.example");

                _mail.To.Add(new MailAddress(to, Title));
                _mail.Bcc.Add(new MailAddress("admin@school.example", Title));
                _mail.Subject = subject;
                _mail.Body = body;
                _mail.IsBodyHtml = true;
                _mail.Priority = MailPriority.High;

                var _smtp = new SmtpClient();
                _smtp.Host = "relay-hosting.secureserver.net";
                _smtp.Port = 25;
                var NetworkCred = new System.Net.NetworkCredential("YOUR_SMTP_USER", "YOUR_SMTP_PASSWORD");
                _smtp.EnableSsl = false;
                _smtp.UseDefaultCredentials = false;
                _smtp.Credentials = NetworkCred;
                _smtp.Send(_mail);

                resultMsg = "Message Successfully Send!";
            }
            catch (Exception ex)
            {
                resultMsg = ex.ToString();
            }
            return resultMsg;
        }

        /// <summary>
        /// Passes the four values unchanged to a new PaymentHelper and returns its result.
        /// </summary>
        public static string ProceedToRazorPay(string applicantID, string name, string phoneNo, string email)
        {
            PaymentHelper helper = new PaymentHelper();
            return helper.ProceedToPayment(applicantID, name, phoneNo, email);

        }
    }
}
