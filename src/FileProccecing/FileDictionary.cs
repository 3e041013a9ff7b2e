/*
 * Holds one static string-to-string map shared process-wide by every caller.
 */
using System.Collections.Generic;

namespace DiadocSender.FileProccecing
{
    public class FileDictionary
    {
        public FileDictionary()
        {

        }

        public static Dictionary<string, string> SelectedFileDictionary = new Dictionary<string, string>();
    }
}
