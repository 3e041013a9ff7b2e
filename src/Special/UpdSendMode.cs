/*
 * Declares four UPD send modes, with Standard as the zero default.
 */
namespace DiadocSender.Special
{
    public enum UpdSendMode
    {
        Standard,
        Mx1,
        Mx3,
        NonUpd
    }
}
