namespace Cyvotia.Manager
{
    public partial class Menu
    {
        protected global::System.Web.UI.WebControls.Button btnLoginOut;
        protected global::System.Web.UI.WebControls.Button btnCreateHtml;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnbackup;
    }
}
