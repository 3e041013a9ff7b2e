/*
 * Holds the data for one document in memory: identifiers and dates, seller, buyer and branch
 * details, contract fields, bank details, totals and a list of line items. UpdStruct is the
 * document and UpdGood is one line in it. Neither class has any logic beyond the constructor, so
 * other code fills and reads the fields directly. Organization and Counteragent values come from
 * the Diadoc API types.
 */
using DiadocSender.Forms.ConvertForms;
using Diadoc.Api.Proto;
using System;
using System.Collections.Generic;

namespace DiadocSender.FileProccecing
{
    public class UpdStruct
    {
        /// <summary>
        /// Only Goodies is created here, so items can be added straight away. DocConfirmShip and
        /// Counteragents stay null until they are assigned, and so do all the string fields.
        /// </summary>
        public UpdStruct()
        {
            Goodies = new List<UpdGood>();
        }

        public String Ndoc { get; set; }
        public String Datedoc { get; set; }
        public String RevNdoc { get; set; }
        public String RevDatedoc { get; set; }
        public String CompName { get; set; }
        public String Addrj { get; set; }
        public String Inn { get; set; }
        public String Kpp { get; set; }
        public String Rs { get; set; }
        public String ClName { get; set; }
        public String ClAddrj { get; set; }
        public String ClientInn { get; set; }
        public String ClientKpp { get; set; }
        public String BranchName { get; set; }
        public String BranchInn { get; set; }
        public String BranchKpp { get; set; }
        public String DogNum { get; set; }
        public String DogStamp { get; set; }
        public String DogAdditional { get; set; }
        public List<UpdGood> Goodies { get; set; }
        /// <summary>
        /// The three totals are stored as given. Nothing in this class sums them from Goodies.
        /// </summary>
        public decimal SumNetValue { get; set; }
        public decimal SumNds { get; set; }
        public decimal SumGrossValue { get; set; }

        public String BranchAddress { get; set; }

        public UpdFunction Function { get; set; }

        public bool IsTransfered { get; set; }
        public BankValues Bank { get; set; }
        public BankValues ClientBank { get; set; }
        public List<String> DocConfirmShip { get; set; }

        public String SalesOrder { get; set; }
        public String SalesOrderType { get; set; }
        public String SalesOrderDocumentDate { get; set; }
        public String PONumber { get; set; }
        public String ShippingDocName { get; set; }

        public Organization CurrOrganization { get; set; }
        public List<Counteragent> Counteragents { get; set; }

    }

    /// <summary>
    /// Each instance is one entry in UpdStruct.Goodies, with its own quantity, prices and amounts.
    /// </summary>
    public class UpdGood
    {

        public String CodeArt { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        public String OkeiCode { get; set; }
        public String OkeiName { get; set; }
        public decimal Quantity { get; set; }
        public decimal NetPrice { get; set; }
        public decimal NetValue { get; set; }
        public decimal Nds { get; set; }
        public decimal NdsValue { get; set; }
        public decimal GrossValue { get; set; }
        public String CodeCntr { get; set; }
        public String Gtd { get; set; }
        /// <summary>
        /// These five arrays start as null. Nothing here links their lengths to one another.
        /// </summary>
        public String[] RegNumberParty { get; set; }
        public string[] MeasureTreasableCode { get; set; }
        public string[] MeasureTreasableName { get; set; }
        public string[] MeasureTreasableCount { get; set; }
        public string[] MeasureTreasableAdditive { get; set; }
        
        public string OzonId { get; set; }

    }
}
