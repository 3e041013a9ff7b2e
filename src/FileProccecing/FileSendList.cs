using System.ComponentModel;

namespace DiadocSender.FileProccecing
{
    /// <summary>
    /// Список файлов к отправке: его заполняет FilePrepare, обходит FileTakeOff, а экран ручной
    /// отправки показывает в таблице.
    /// </summary>
    public class FileSendList : BindingList<FileToSend>
    {
    }
}
