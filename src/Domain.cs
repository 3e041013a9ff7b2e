/*
 * Declares the Domain class, which has no members and holds no state.
 */
namespace DiadocSender
{
    public class Domain
    {
    }
}
