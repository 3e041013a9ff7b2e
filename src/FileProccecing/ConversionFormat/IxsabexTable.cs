/*
 * Holds one billing line as plain data, a subtype for correction documents and a generic wrapper,
 * none with behaviour beyond storing values.
 */
namespace DiadocSender.FileProccecing.ConversionFormat
{
    /// <summary>
    /// Every field is kept as raw text, so parsing of dates, quantities and amounts is left to
    /// whatever reads it; OkeiPackage is the only non-string value.
    /// </summary>
    public class IxsabexBilling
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
        public bool OkeiPackage { get; set; }
    }

    /// <summary>
    /// Adds no members, so it carries exactly the fields of IxsabexBilling while being a distinct
    /// type that code can tell apart from its base.
    /// </summary>
    public class IxsabexBuildingUkd : IxsabexBilling
    {
    }

    /// <summary>
    /// Wraps one value of any type; the constructor sets Bill, and the public setter lets it be
    /// replaced afterwards.
    /// </summary>
    public class Billing<T>
    {
        public T Bill { get; set; }

        public Billing(T bill)
        {
            Bill = bill;
        }
    }
}
