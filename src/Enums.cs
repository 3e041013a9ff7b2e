using DiadocSender.FileProccecing;
using DiadocSender.Special;
using System.IO;

namespace DiadocSender
{
    /// <summary>
    /// Values follow declaration order (0, 1, ...), so reordering or inserting members changes
    /// their numbers.
    /// </summary>
    public enum Situation
    {
        FolderSelect,
        FileSelect
    }

    public enum Origin
    {
        Folder,
        File,
        Text
    }

    /// <summary>
    /// FromFolderMode is 0 and so is the default for an unset field.
    /// </summary>
    public enum ModeTransfer
    {
        /// <summary>
        /// FTO от поставщика - передаются файлы из папки по приложению, без предварительного выбора файла и торг-12 и ттн
        /// </summary>
        FromFolderMode,
        /// <summary>
        /// Режим выбора конкретного документа пользователем
        /// </summary>
        ChoiceMode,
    }
    /// <summary>
    /// NonXml has no summary; it is the only member outside the three XML kinds.
    /// </summary>
    public enum KindXmlDoc
    {
        /// <summary>
        /// УПД Формализованный, Счёт Формализованный
        /// </summary>
        Formalize,
        /// <summary>
        /// УПД Нестандартный вид(ручной ввод), ТОРГ-12 Нестандартный вид(ручной ввод), УКД Нестандартный вид(ручной ввод)
        /// </summary>
        Custom,
        /// <summary>
        /// УПД Неформализованный, Счёт Неформализованный
        /// </summary>
        NonFormilize,
        NonXml
    }
}
