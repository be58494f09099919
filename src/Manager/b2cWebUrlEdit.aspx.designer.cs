namespace Cyvotia.Manager
{
    public partial class b2cWebUrlEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Cyvotia.Manager.Menu Menu1;
        protected global::System.Web.UI.WebControls.TextBox txtWebName;
        protected global::System.Web.UI.WebControls.TextBox txtWebUrl;
        protected global::System.Web.UI.WebControls.TextBox txtContent;
        protected global::System.Web.UI.WebControls.DropDownList ddlClass;
        protected global::System.Web.UI.WebControls.TextBox txtLogo;
        protected global::System.Web.UI.WebControls.TextBox txtTags;
        protected global::System.Web.UI.WebControls.TextBox txtQQ;
        protected global::System.Web.UI.WebControls.TextBox txtSort;
        protected global::System.Web.UI.WebControls.DropDownList ddlColor;
        protected global::System.Web.UI.WebControls.DropDownList ddlFontColor;
        protected global::System.Web.UI.WebControls.RadioButtonList rdolstIsFriendLink;
        protected global::System.Web.UI.WebControls.RadioButtonList rdolstAuditState;
        protected global::System.Web.UI.WebControls.Button btnEdit;
    }
}
