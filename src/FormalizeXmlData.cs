/*
 * Holds six settable document strings with no validation or parsing, so dates and sums stay as
 * text.
 */
using NLog;

namespace DiadocSender
{
    public class FormalizeXmlData
    {
        public string DocDate { get; set; }
        public string Knd { get; set; }
        public string FormatVersion { get; set; }
        public string DocTitle { get; set; }
        public string DocNum { get; set; }
        public string DocSum { get; set; }

        /// <summary>
        /// Sets nothing, so every property starts null.
        /// </summary>
        public FormalizeXmlData()
        {
            
        }
    }
}
