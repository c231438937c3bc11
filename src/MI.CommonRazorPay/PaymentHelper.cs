/*
 * Runs an online payment through an external payment API whose address and order details come from
 * AppSettingHelper. ProceedToPayment posts a JSON order for an applicant. It then turns the API's
 * reply into an HTML form that a browser submits at once to the checkout address given in that
 * reply, carrying the order ID and amount. ValidateTransaction fetches one payment by ID and maps
 * its JSON onto PaymentModel. Neither method keeps state between calls, and each opens its own
 * WebClient.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace MI.CommonRazorPay
{
    public class PaymentHelper : IPaymentHelper
    {
        // Creates the order at the payment API and returns a form that posts it to the gateway's checkout page.
        public string ProceedToPayment(string applicantID, string name, string phoneNo, string email)
        {
            // Amount is sent in hundredths of the configured decimal, e.g. "499.50" gives 49950.
            // The text is parsed with the current culture, and Convert.ToInt64 rounds any third
            // decimal place, halves to even.
            var order = new Dictionary<string, object>
            {
                { "ProductCode", AppSettingHelper.ProductCode },
                { "CustomerCode", AppSettingHelper.CustomerCode },
                { "ReceiptNo", applicantID },
                { "Amount", Convert.ToInt64(Convert.ToDecimal(AppSettingHelper.Amount) * 100) },
                { "Description", AppSettingHelper.PaymentDescription },
                { "Name", name },
                { "Email", email },
                { "Contact", phoneNo },
                { "CallbackUrl", AppSettingHelper.SuccessUrl }
            };
            string answer;
            using (var client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                answer = client.UploadString(AppSettingHelper.PaymentAPIBaseURL + "orders", JsonConvert.SerializeObject(order));
            }
            // A reply that lacks OrderId, Amount or CheckoutUrl makes the indexers below throw
            // KeyNotFoundException.
            var created = JsonConvert.DeserializeObject<Dictionary<string, string>>(answer);
            var fields = new Dictionary<string, string>
            {
                { "order_id", created["OrderId"] },
                { "amount", created["Amount"] },
                { "name", name },
                { "email", email },
                { "contact", phoneNo },
                { "description", AppSettingHelper.PaymentDescription }
            };
            // Values are HTML-encoded, and the inline script posts the form on load, so the string
            // only works when it is written into a page unescaped.
            var form = new StringBuilder("<form id=\"rzpForm\" method=\"post\" action=\"" + WebUtility.HtmlEncode(created["CheckoutUrl"]) + "\">");
            foreach (var field in fields)
            {
                form.Append("<input type=\"hidden\" name=\"" + field.Key + "\" value=\"" + WebUtility.HtmlEncode(field.Value) + "\" />");
            }
            form.Append("</form><script>document.getElementById('rzpForm').submit();</script>");
            return form.ToString();
        }

        // Asks the payment API for the payment; null when it knows no such payment.
        public PaymentModel ValidateTransaction(string paymentID)
        {
            // Only a 404 becomes null; other HTTP errors, network failures and bad JSON reach the
            // caller.
            try
            {
                using (var client = new WebClient())
                {
                    return JsonConvert.DeserializeObject<PaymentModel>(client.DownloadString(AppSettingHelper.PaymentAPIBaseURL + "payments/" + Uri.EscapeDataString(paymentID)));
                }
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }
        }
    }
}
