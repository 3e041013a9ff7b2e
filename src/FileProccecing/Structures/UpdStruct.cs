/*
 * Plain data holders for one document: header fields for the issuer, client and branch, contract
 * details, a list of goods lines and three totals. Neither class computes or checks anything;
 * callers fill and read the values.
 */
using System.Collections.Generic;

namespace DiadocSender.FileProccecing.Structures
{
    public class UpdStruct
    {
        public UpdStruct()
        {
            // Goodies starts as an empty list, so items can be added right away; the public setter
            // can still replace it, even with null.
            Goodies = new List<UpdGood>();
        }

        public string Ndoc { get; set; }
        public string Datedoc { get; set; }
        
        public string CompName { get; set; }
        public string Addrj { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string Rs { get; set; }

        public string ClName { get; set; }
        public string ClAddrj { get; set; }
        public string ClientInn { get; set; }
        public string ClientKpp { get; set; }

        public string BranchName { get; set; }
        public string BranchInn { get; set; }
        public string BranchKpp { get; set; }

        public string DogNum { get; set; }
        public string DogStamp { get; set; }

        public List<UpdGood> Goodies { get; set; }
        /// <summary>
        /// The three totals are stored as given; nothing here sums them from Goodies, so they match
        /// the lines only if the caller keeps them so.
        /// </summary>
        public decimal SumNetValue { get; set; }
        public decimal SumNds { get; set; }
        public decimal SumGrossValue { get; set; }

        public string BranchAddress { get; set; }
    }

    public class UpdGood
    {
        public string CodeArt { get; set; }
        public string Name { get; set; }
        public string OkeiCode { get; set; }
        public decimal Quantity { get; set; }
        public decimal NetPrice { get; set; }
        public decimal NetValue { get; set; }
        public decimal Nds { get; set; }
        public decimal NdsValue { get; set; }
        public decimal GrossValue { get; set; }
        public string CodeCntr { get; set; }
        public string Gtd { get; set; }
    }

}
