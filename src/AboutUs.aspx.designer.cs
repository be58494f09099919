namespace Cyvotia
{
    public partial class AboutUs
    {
        protected global::System.Web.UI.WebControls.Literal ltlName;
        protected global::System.Web.UI.WebControls.Literal ltlContent;
    }
}
