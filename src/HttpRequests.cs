/*
 * Fetches a page by GET and keeps the response in a field until Dispose closes it. StatusCode
 * holds the status of the last response, including error statuses, for which an empty string is
 * returned.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
namespace Cyvotia
{
    public class HttpRequests : IDisposable
    {
        private HttpWebResponse Response;
        public HttpStatusCode StatusCode { get; private set; }

        /// <summary>
        /// 以GET方式下载网页，出错状态时返回空字符串
        /// </summary>
        /// <param name="sUrl">网址</param>
        /// <param name="sEncoding">网页编码，为空时按UTF-8读取</param>
        /// <returns></returns>
        public string DownloadHtml(string sUrl, string sEncoding)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sUrl);
            try
            {
                Response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                // An HTTP error status such as 404 still carries a response, so its status is
                // recorded and "" returned. Failures with no response at all, such as a refused
                // connection, are rethrown.
                Response = ex.Response as HttpWebResponse;
                if (Response == null)
                    throw;
                StatusCode = Response.StatusCode;
                return "";
            }
            StatusCode = Response.StatusCode;
            // Only an empty sEncoding means UTF-8. Any other value is passed to
            // Encoding.GetEncoding, which throws on an unknown name.
            Encoding encoding = sEncoding == "" ? Encoding.UTF8 : Encoding.GetEncoding(sEncoding);
            using (StreamReader reader = new StreamReader(Response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }

        public void Dispose()
        {
            if (Response != null)
            {
                Response.Close();
                Response = null;
            }
        }
    }
}
