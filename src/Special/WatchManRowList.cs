/*
 * Defines an in-memory watch row with typed fields (int Key, bool GetSend) and a list type for
 * such rows. The constructor presets Organization and CounterAgent to empty and GetSend to true,
 * leaving OrganizationName and SourceFolder null.
 */
using System.Collections.Generic;

namespace DiadocSender.Special
{
    public class WatchManRow
    {
        public int Key { get; set; }
        public string Organization { get; set; }
        public string OrganizationName { get; set; }
        public string CounterAgent { get; set; }
        public string SourceFolder { get; set; }
        public bool GetSend { get; set; }

        public WatchManRow()
        {
            Organization = string.Empty;
            CounterAgent = string.Empty;
            GetSend = true;
        }
    }

    public class WatchManRowList : List<WatchManRow>
    {

    }
}
