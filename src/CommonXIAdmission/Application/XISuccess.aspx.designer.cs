namespace CommonXIAdmission.Application
{
    public partial class XISuccess
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lblName;
        protected global::System.Web.UI.WebControls.Label lblfatherMother;
        protected global::System.Web.UI.WebControls.Label lblmessage;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.Button btnPrint;
    }
}
