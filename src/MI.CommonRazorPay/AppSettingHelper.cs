/*
 * Process-wide settings, null until assigned, that PaymentHelper reads on every call for the API
 * address, the order fields and the callback address.
 */
namespace MI.CommonRazorPay
{
    public static class AppSettingHelper
    {
        public static string PaymentAPIBaseURL { get; set; }
        public static string ProductCode { get; set; }
        public static string CustomerCode { get; set; }
        public static string SuccessUrl { get; set; }
        public static string Amount { get; set; }
        public static string PaymentDescription { get; set; }
    }
}
