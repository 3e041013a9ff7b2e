/*
 * Plain data holders with no logic; nearly all values are kept as strings, and callers parse
 * numbers and dates themselves. IxsabexUkdBilling is one flat record of billing, material, batch,
 * order and credit/debit (CmDm) fields, plus a single boolean flag. IxsabexFixingUkd holds header
 * fields and totals of a correction document together with a list of UkdGoodRow. Apart from kind
 * and name, each field of a row is a GoodRowQuarta with four string slots. The classes enforce no
 * required fields, formats or links between values, so any property may be null.
 */
using System.Collections.Generic;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    /// <summary>
    /// Every property except OkeiPackage is a string and defaults to null. Quantities, prices and
    /// dates therefore need parsing, for example with ConvertToDecimal or TransformDecimal.
    /// </summary>
    public class IxsabexUkdBilling
    {
        public string BillingDocument { get; set; }
        public string BillingDate { get; set; }
        public string MaterialNumber { get; set; }
        public string Description { get; set; }
        public string BilledQuantity { get; set; }
        public string EanUpcNumber { get; set; }
        public string NetPrice { get; set; }
        public string NetValue { get; set; }
        public string GrossValue { get; set; }
        public string Gtd { get; set; }
        public string Batch { get; set; }
        public string ExpirationDate { get; set; }
        public string CountryOfOrigin { get; set; }
        public string ShipToParty { get; set; }
        public string SoldToParty { get; set; }
        public string PostingDate { get; set; }
        public string UnitOfMeasure { get; set; }
        /// <summary>
        /// DocConfirmShip and the other fields below are copied as text and are not validated here.
        /// </summary>
        public string DocConfirmShip { get; set; }
        public string RegNumberParty { get; set; }
        public string MeasureTreasableCode { get; set; }
        public string MeasureTreasableName { get; set; }
        public string MeasureTreasableCount { get; set; }
        public string MeasureTreasableAdditive { get; set; }
        public string BillingLine { get; set; }
        public string ContractAdditional { get; set; }
        public string IntuitiveCode { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// The conversion factor and the quantities next to it are strings, so any unit arithmetic
        /// is done by the caller after parsing.
        /// </summary>
        public string UomConversionFactor { get; set; }
        public string SalesOrderQuantity { get; set; }
        public string OrderUnitOfMeasure { get; set; }
        public string SalesOrder { get; set; }
        public string SalesOrderType { get; set; }
        public string SalesOrderDocumentDate { get; set; }
        public string NumCorrection { get; set; }
        public string DateCorrection { get; set; }
        public string OzonId { get; set; }
        public string PONumber { get; set; }
        public string BaseUom { get; set; }
        public string BaseUomQuantity { get; set; }
        // Doc Type for Credit #1
        public string CmDmType { get; set; }
        // DocSfreact number for Credit #1
        public string CmDmDocNo { get; set; }
        // Quantity Returned #1
        public string CmDmQty { get; set; }
        // CmDm Uom
        public string CmDmUom { get; set; }
        // Net Value for Credit #1
        public string CmDmNetValue { get; set; }
        // Tax for Credit #1
        public string CmDmTax { get; set; }
        // Confirmed Date
        public string CmDmDate { get; set; }
        // Используется если необходимо заменить код ЕИ и Наименование ЕИ на код ОКЕИ и Наименование ОКЕИ
        public bool OkeiPackage { get; set; } = false;
    }
    /// <summary>
    /// Header and rows of one correction document. Nothing checks that the header totals match the
    /// sum of the rows.
    /// </summary>
    public class IxsabexFixingUkd
    {

        public IxsabexFixingUkd()
        {
            // GoodRow starts empty, so rows can be added directly. The public setter can still
            // replace the list with null.
            GoodRow = new List<UkdGoodRow>();
        }

        public string Status { get; set; }
        /// <summary>
        /// CorrNum and CorrDate hold this document's own number and date; the Rev pairs below hold
        /// a revision number and date.
        /// </summary>
        public string CorrNum { get; set; }
        public string CorrDate { get; set; }
        public string CorrRevNum { get; set; }
        public string CorrRevDate { get; set; }
        /// <summary>
        /// The Sfact fields follow the same number, date and revision pattern as the Corr fields
        /// above.
        /// </summary>
        public string SfactNum { get; set; }
        public string SfactDate { get; set; }
        public string SfactRevNum { get; set; }
        public string SfactRevDate { get; set; }
        public string SellerName { get; set; }
        public string SellerAddress { get; set; }
        /// <summary>
        /// INN and KPP stay strings, so leading zeros are kept.
        /// </summary>
        public string SellerInn { get; set; }
        public string SellerKpp { get; set; }
        public string BuyerName { get; set; }
        public string BuyerAddress { get; set; }
        public string BuyerInn { get; set; }
        public string BuyerKpp { get; set; }
        public List<UkdGoodRow> GoodRow { get; set; }

        /// <summary>
        /// Totals are stored as separate increase and decrease pairs for net, VAT and gross
        /// amounts, each as text.
        /// </summary>
        public string IncreaseNetSum { get; set; }
        public string DecreaseNetSum { get; set; }
        public string IncreaseVatSum { get; set; }
        public string DecreaseVatSum { get; set; }
        public string IncreaseGrossSum { get; set; }
        public string DecreaseGrossSum { get; set; }

    }

    /// <summary>
    /// One goods line of the correction document.
    /// </summary>
    public class UkdGoodRow
    {
        public string GoodKind { get; set; } // GoodsInfo.GoodsIdentificationNumber
        public string GoodName { get; set; }
        /// <summary>
        /// Every row attribute from here on is a GoodRowQuarta, so each one carries four values
        /// instead of one.
        /// </summary>
        public GoodRowQuarta UnitMeasure { get; set; }
        public GoodRowQuarta Quantity { get; set; }
        public GoodRowQuarta UnitPrice { get; set; }
        public GoodRowQuarta NetSum { get; set; }
        public GoodRowQuarta VatPercent { get; set; }
        public GoodRowQuarta VatSum { get; set; }
        public GoodRowQuarta GrossSum { get; set; }
        public GoodRowQuarta CountryCode { get; set; }
        public GoodRowQuarta CountryName { get; set; }
        public GoodRowQuarta Gtd { get; set; }
    }

    /// <summary>
    /// Four independent string slots, named A to D. The class gives them no meaning and does not
    /// tie them together; unset slots stay null.
    /// </summary>
    public class GoodRowQuarta
    {
        public string QuartaA { get; set; }
        public string QuartaB { get; set; }
        public string QuartaC { get; set; }
        public string QuartaD { get; set; }
    }

}
