/*
 * Holds a bank account's details and can report whether none of them has been filled in.
 */
using System.Reflection;

using System.Linq;

namespace DiadocSender.Forms.ConvertForms;

public class BankValues
{
    public string Account { get; set; }
    public string BankName { get; set; }
    public string Bic { get; set; }
    public string CorAccount { get; set; }

    public bool IsEmpty()
    {
        // True when every public string property is null or empty, so a freshly created instance
        // counts as empty.
        return !GetType().GetProperties()
            .Any(a => a.PropertyType == typeof(string) && !string.IsNullOrEmpty((string)a.GetValue(this)));
    }
}
