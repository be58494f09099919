namespace Cyvotia.Manager
{
    public partial class b2cWebUrlList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Cyvotia.Manager.Menu Menu1;
        protected global::System.Web.UI.WebControls.Repeater rptList;
    }
}
