namespace Cyvotia.Manager
{
    public partial class Static
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected Menu Menu1;

        protected global::System.Web.UI.WebControls.TextBox txtGezi;

        protected global::System.Web.UI.WebControls.TextBox txtAboutUs;

        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
