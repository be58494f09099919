namespace Cyvotia.b2c
{
    public partial class Add
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.TextBox txtWebName;
        protected global::System.Web.UI.WebControls.TextBox txtWebUrl;
        protected global::System.Web.UI.WebControls.TextBox txtContent;
        protected global::System.Web.UI.WebControls.DropDownList ddlClass;
        protected global::System.Web.UI.WebControls.TextBox txtLogo;
        protected global::System.Web.UI.WebControls.TextBox txtTags;
        protected global::System.Web.UI.WebControls.TextBox txtQQ;
        protected global::System.Web.UI.WebControls.RadioButtonList rdolstIsFriendLink;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
