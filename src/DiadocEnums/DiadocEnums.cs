namespace DiadocSender.DiadocEnums
{
    /// <summary>
    /// The numbers are set explicitly, so reordering the members keeps their values.
    /// </summary>
    internal enum EntityType
    {
        /// <summary>
        /// Неопределенный тип
        /// </summary>
        UnknownEntityType = 0,

        /// <summary>
        /// Файл вложения
        /// </summary>
        Attachment = 1,

        /// <summary>
        /// Файл подписи
        /// </summary>
        Signature = 2
    }

    /// <summary>
    /// 0 searches the whole box; 1 to 4 narrow the search to one direction or state.
    /// </summary>
    internal enum SearchScope
    {
        /// <summary>
        /// Поиск по всему ящику абонента
        /// </summary>
        SearchScopeAny = 0,

        /// <summary>
        /// Поиск по входящим документам абонента
        /// </summary>
        SearchScopeIncoming = 1,

        /// <summary>
        /// Поиск по исходящим документам абонента
        /// </summary>
        SearchScopeOutgoing = 2,

        /// <summary>
        /// Поиск по удаленным документам абонента
        /// </summary>
        SearchScopeDeleted = 3,

        /// <summary>
        /// Поиск по внутренним документам абонента
        /// </summary>
        SearchScopeInternal = 4
    }
}
