namespace CommonXIAdmission
{
    public partial class Failed
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
