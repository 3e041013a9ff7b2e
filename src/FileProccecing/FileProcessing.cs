/*
 * Declares send statuses, with Ready as the zero default, and three UPD function choices.
 */
namespace DiadocSender.FileProccecing
{
    public enum SendStatus
    {
        Ready,
        Sended,
        Failed,
        Nobody,
        SomeRecievers,
        OldFormat
    }

    public enum UpdFunction
    {
        Invoice,
        InvoiceAdditive,
        Additive
    }
}
