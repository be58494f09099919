/*
 * Tells whether a string holds only ASCII digits; an empty string gives false.
 */
using System.Text.RegularExpressions;
namespace Cyvotia
{
    public class PageValidate
    {
        /// <summary>
        /// 是否全为数字
        /// </summary>
        public static bool IsNumber(string sValue)
        {
            return Regex.IsMatch(sValue, "^[0-9]+$");
        }
    }
}
