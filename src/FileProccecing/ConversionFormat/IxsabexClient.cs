/*
 * Holds one client's details as settable properties, all text except Bank, which is a BankValues
 * object; the class has no behaviour of its own.
 */
using DiadocSender.Classes;
using DiadocSender.Forms.ConvertForms;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    public class IxsabexClient
    {
        public string Name { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string Address { get; set; }
        public string ContractNumber { get; set; }
        public string ContractDate { get; set; }
        public string ContractAdditional { get; set; }
        public BankValues Bank { get; set; }
    }
}
