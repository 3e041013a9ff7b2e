/*
 * Plain data record for one log entry, which LoglineFactory writes into the LogLine table and
 * reads back.
 */
using System;

namespace DiadocSender.Sqlite.Domain
{
    public class LogLine
    {
        public int Id { get; set; }

        public int PersonId { get; set; }
        
        public DateTime LineTime { get; set; }
        
        public string Happening { get; set; }
        
        public string File { get; set; }
        
        public bool IsSuccess { get; set; }
        
        public string Message { get; set; }
    }
}
