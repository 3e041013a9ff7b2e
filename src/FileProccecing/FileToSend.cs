/*
 * Both types only carry settable properties with no behaviour of their own, so they set no
 * defaults, do no checks and keep no link between values; whatever fills or reads them gives the
 * values their meaning.
 */
using DiadocSender.Special;

namespace DiadocSender.FileProccecing
{
    /// <summary>
    /// Один файл списка отправки: документ, найденный получатель и состояние отправки.
    /// </summary>
    public class FileToSend
    {
        public bool IsChecked { get; set; }
        /// <summary>
        /// Status and StatusName are set separately, and nothing here keeps the name in step with
        /// the status.
        /// </summary>
        public SendStatus Status { get; set; }
        public string StatusName { get; set; }
        public int Packet { get; set; }
        public string Directory { get; set; }
        public string FileName { get; set; }
        public string FileFullName { get; set; }
        public bool NeedRecipientSignature { get; set; }
        public UpdSendMode UpdSendMode { get; set; }
        public string DocumentTitle { get; set; }
        public string Knd { get; set; }
        public string FormatVersion { get; set; }
        public string Warnings { get; set; }
        public string AgentId { get; set; }
        public string AgentShortName { get; set; }
        public string AgentBoxId { get; set; }
        public string AgentInn { get; set; }
        public string ParentZip { get; set; }
        public string TypeNamedId { get; set; }
    }

    /// <summary>
    /// Реквизиты специального (неформализованного) документа, передаваемые в метаданных.
    /// </summary>
    public class FileToSendAttribute
    {
        /// <summary>
        /// The date, number and sum are plain strings, so no format or parsing is enforced at this
        /// level.
        /// </summary>
        public string DocDate { get; set; }
        public string DocNo { get; set; }
        public string Sum { get; set; }
    }
}
