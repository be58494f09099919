/*
 * Serves as the base page for the public pages: WebName reads the WebName app setting, and
 * SortedTable returns a data file's first table ordered by its Sort column.
 */
using System.Configuration;
using System.Data;
namespace Cyvotia
{
    /// <summary>
    /// 前台页面基类
    /// </summary>
    public class baseHtml : System.Web.UI.Page
    {
        /// <summary>
        /// 网站名称
        /// </summary>
        protected string WebName
        {
            get { return ConfigurationManager.AppSettings["WebName"]; }
        }
        /// <summary>
        /// 数据文件按Sort排序后的表，无数据时为空表
        /// </summary>
        protected DataTable SortedTable(string sPath)
        {
            DataSet dt = XmlTools.XmlFileToDataSet(sPath);
            if (dt.Tables.Count == 0)
                return new DataTable();
            dt.Tables[0].DefaultView.Sort = "Sort ASC";
            // ToTable copies the rows in the view's order, so callers get the sorted rows as a
            // plain table.
            return dt.Tables[0].DefaultView.ToTable();
        }
    }
}
