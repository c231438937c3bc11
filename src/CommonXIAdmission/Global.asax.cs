/*
 * Copies six payment settings from appSettings into the static AppSettingHelper once at
 * application start, before any request is served. A key missing from configuration leaves the
 * matching property null.
 */
using System;
using System.Configuration;
using MI.CommonRazorPay;

namespace CommonXIAdmission
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(Object sender, EventArgs e)
        {
            AppSettingHelper.PaymentAPIBaseURL = GetAppSettingValue("PaymentAPIBaseURL");
            AppSettingHelper.ProductCode = GetAppSettingValue("ProductCode");
            AppSettingHelper.CustomerCode = GetAppSettingValue("CustomerCode");
            AppSettingHelper.SuccessUrl = GetAppSettingValue("SuccessUrl");
            AppSettingHelper.Amount = GetAppSettingValue("Amount");
            AppSettingHelper.PaymentDescription = GetAppSettingValue("PaymentDescription");
        }

        private string GetAppSettingValue(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

    }
}
