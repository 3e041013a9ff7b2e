
// Для сохранения сведений об обрабатываемом/обработанном документе

namespace DiadocSender.Sqlite.Domain
{
    /// <summary>
    /// DocumentDate and DocumentSum are held as plain text, so this class enforces no date or
    /// number format. Whatever string is assigned is kept exactly as given.
    /// </summary>
    public class Document
    {

        public int Id { get; set; }

        public int LoglineId { get; set; }

        public string DocumentFile { get; set; }

        public string DocumentNumber { get; set; }

        public string DocumentDate { get; set; }

        public string DocumentSum { get; set; }

        public string SenderInn { get; set; }
        
        public string SenderKpp { get; set; }

        public string RecieverInn { get; set; }

        public string RecieverKpp { get; set; }

        public bool IsSuccess { get; set; }
        
        public string Message { get; set; }
    }
}
