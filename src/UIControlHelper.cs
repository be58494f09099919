/*
 * Selects a value in a list control only when an item has it, because setting a missing
 * SelectedValue throws.
 */
using System.Web.UI.WebControls;
namespace Cyvotia
{
    public class UIControlHelper
    {
        /// <summary>
        /// 列表中有该值时选中它
        /// </summary>
        public static void SetListControlSelectedValue(ListControl list, string sValue)
        {
            if (list.Items.FindByValue(sValue) != null)
            {
                list.SelectedValue = sValue;
            }
        }
    }
}
