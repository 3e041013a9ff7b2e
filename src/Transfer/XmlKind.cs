namespace DiadocSender.Transfer
{
    /// <summary>
    /// InvoiceUpd is 0, so it is the default kind.
    /// </summary>
    public enum XmlKind
    {
        InvoiceUpd,//УПД, счет-фактура и документ о передаче результатов работ
        InvoiceUpdCorrect,//Корректировочная счет-фактура
        Torg12//УПД как ТОРГ-12
    }
}
