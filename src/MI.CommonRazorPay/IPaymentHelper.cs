/*
 * Declares the two payment steps, starting a payment for an applicant and fetching one payment by
 * its ID, and the record that fetch returns.
 */
namespace MI.CommonRazorPay
{
    public interface IPaymentHelper
    {
        string ProceedToPayment(string applicantID, string name, string phoneNo, string email);
        PaymentModel ValidateTransaction(string paymentID);
    }

    public class PaymentModel
    {
        public string OrderId { get; set; }
        public string ReceiptNo { get; set; }
        public long Amount { get; set; }
        public string Status { get; set; }
    }
}
