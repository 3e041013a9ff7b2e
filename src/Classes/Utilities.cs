/*
 * Asks a web server for version information over HTTP with gzip decompression enabled, using a
 * response helper that does not throw on HTTP errors.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;


namespace DiadocSender.Classes
{
    public static class Utilities
    {
        /// <summary>Запрашивает с сервера информацию о версии</summary>
        public static bool UpdateCheck()
        {
            HttpWebRequest request = WebRequest.Create("http://www.vendor.example/download/app/MIVEBEX_version.dat") as HttpWebRequest;
            request.AutomaticDecompression = DecompressionMethods.GZip;
            // The response body is never read; the method returns false on every path that
            // returns, and an error opening the stream is rethrown unchanged.
            using (HttpWebResponse response =  (HttpWebResponse)request.GetResponseWithoutException())
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    try
                    {
                        using (var reader = response.GetResponseStream())
                        {

                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            return false;
        }
    }
}
