/*
 * Holds the text read from one invoice spreadsheet: invoice number and date, seller and buyer
 * details, the totals row and one Good per goods row. The converter maps these fields onto XML
 * attributes.
 */
using System.Collections.Generic;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    public class SchFactStruct
    {
        public SchFactStruct()
        {
            // Created here so the reader can add rows at once. It stays empty when the sheet has
            // no goods table.
            Goodies = new List<Good>();
        }
        public string SfactNum { get; set; }
        public string SfactDate { get; set; }
        public string CorrectNum { get; set; }
        public string CorrectDate { get; set; }
        public string CorrectAdditional { get; set; }
        public string SellerName { get; set; }
        public string SellerAddress { get; set; }
        public string SellerInn { get; set; }
        public string SellerKpp { get; set; }
        public string ByerName { get; set; }
        public string ByerAddress { get; set; }
        /// <summary>
        /// Its length, 10 or 12, decides which buyer form the converter writes.
        /// </summary>
        public string ByerInn { get; set; }
        public string ByerKpp { get; set; }
        public List<Good> Goodies { get; set; }
        /// <summary>
        /// Raw totals text from the marker row, converted to XML format only when written.
        /// </summary>
        public string SumTot { get; set; }
        public string SumNds { get; set; }
        public string SumPay { get; set; }

        public string Shipper { get; set; }
        public string Consignee { get; set; }
        public string PaymentDocument { get; set; }
        public string Chief { get; set; }
        public string Booker { get; set; }
    }

    /// <summary>
    /// Trimmed cell text of one goods row. The values "--" or "-" are treated as empty when
    /// written.
    /// </summary>
    public class Good
    {
        public string CodeArt { get; set; }
        public string Name { get; set; }
        public string CodeMeasure { get; set; }
        public string Measure { get; set; }
        public string Qnt { get; set; }
        public string Price2n { get; set; }
        public string StrTot { get; set; }
        public string Nds { get; set; }
        public string StrNds { get; set; }
        public string StrPay { get; set; }
        public string CodeCntr { get; set; }
        public string Gtd { get; set; }
    }
}
