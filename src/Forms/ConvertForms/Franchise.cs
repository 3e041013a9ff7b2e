/*
 * Declares two franchise values; Franchise1 is the zero default.
 */
namespace DiadocSender.Forms.ConvertForms
{
    public enum Franchise
    {
        Franchise1, Franchise2
    }
}
