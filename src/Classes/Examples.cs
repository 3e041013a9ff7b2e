/*
 * Declares an internal class whose only member is a private object field.
 */
using System.Windows.Forms;

namespace DiadocSender.Classes
{
    internal class Examples
    {
        private object messageToPost;
    }
}
