/*
 * Stores per-user settings in one XML configuration file under the roaming application-data
 * folder. The file is opened once into a static Configuration that every member shares. Flat
 * key/value settings live in appSettings and are reached through GetValue/SetValue. The
 * singleton's typed properties wrap these calls, turning the stored strings into bool, int or
 * string values with fixed defaults. Two custom sections hold folder-watch rows and signing
 * profiles, and each has single-entry and whole-list readers and writers. Each write saves the
 * whole file at once, and most failures are swallowed rather than thrown.
 */
using System;
using System.Configuration;
using System.IO;
using NLog;
using ProfileList = DiadocSender.Classes.ProfileList;

namespace DiadocSender.Special
{
    /// <summary>
    /// Класс для сохранения локальных настроек.
    /// </summary>
    public class LocalSettings
    {
        /// <summary>
        /// Private, so instances come only from Instance.
        /// </summary>
        private LocalSettings() { }
        /// <summary>
        /// Shared by every static and instance member. It is assigned only in the static
        /// constructor, which runs before any member is first used.
        /// </summary>
        private static readonly System.Configuration.Configuration Configuration;
        private static LocalSettings _instance;
        /// <summary>
        /// Created lazily on first access. The instance holds only the logger, and all data lives
        /// in the static Configuration.
        /// </summary>
        public static LocalSettings Instance => _instance ?? (_instance = new LocalSettings());
        /// <summary>
        /// Used by only some of the getters to record conversion failures. The other getters
        /// swallow them silently.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        static LocalSettings()
        {
            // ApplicationData is the user's roaming profile folder, so each Windows user gets a
            // separate settings file.
            var settingsFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.LocalSettingsFilePath);
            // ConfigurationUserLevel.None treats the mapped file as the exe configuration itself,
            // with no per-user layering. If this call throws, the static constructor fails and
            // every later use of the class throws TypeInitializationException.
            Configuration = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = settingsFilePath }, ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Получить значение настройки пользователя из хранилища
        /// </summary>
        /// <param name="key">Ключ пользовательской настройки</param>
        /// <returns>Значение пользовательской настройки по переданному ключу,
        /// если настройка с таким ключом отсутствует в хранилище, значение будет ПУСТОЙ СТРОКОЙ!
        /// </returns>
        public static string GetValue(string key)
        {
            var result = string.Empty;
            if (Configuration == null) return result;
            try
            {
                // The indexer yields null for an absent key, and the ?. and ?? operators turn
                // that, or a null Value, into an empty string. As a result, callers cannot tell a
                // missing key from a stored empty value.
                result = Configuration.AppSettings.Settings[key]?.Value ?? string.Empty;
            }
            catch (Exception)
            {
                // A failed read gives the same empty string as a missing key.
                return string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Установить значение настройки пользователя в хранилище
        /// </summary>
        /// <param name="key">Ключ пользовательской настройки</param>
        /// <param name="value">Значение пользовательской настройки</param>
        public static void SetValue(string key, string value)
        {
            try
            {
                if (Configuration == null) return;
                // This picks between creating the entry and overwriting the value of an existing
                // one. The collection therefore holds one entry per key.
                if (Configuration.AppSettings.Settings[key] == null)
                {
                    Configuration.AppSettings.Settings.Add(key, value);
                }
                else
                {
                    Configuration.AppSettings.Settings[key].Value = value;
                }

                // ConfigurationSaveMode.Full writes every property of the file, so every setter
                // call costs a full disk write. If the save fails, the exception is ignored, but
                // the in-memory change made above stays in Configuration.
                Configuration.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// The setter writes bool.ToString(), which is "True" or "False", and Convert.ToBoolean
        /// reads these back case-insensitively. Blank or missing text returns false. Any other text
        /// raises FormatException, which is swallowed without logging, and the getter also returns
        /// false.
        /// </summary>
        public bool NeedRecipientSignature
        {
            get
            {
                try
                {
                    var param = GetValue("NeedRecipientSignature");
                    if (!string.IsNullOrWhiteSpace(param))
                        return Convert.ToBoolean(param);
                }
                catch (Exception)
                {
                    // ignored
                }
                return false;
            }
            set => SetValue("NeedRecipientSignature", value.ToString());
        }

        /// <summary>
        /// Parsing works the same way as NeedRecipientSignature. The difference is that unparsable
        /// text is logged before the getter returns false.
        /// </summary>
        public bool MeasurePack
        {
            get
            {
                try
                {
                    var param = GetValue("MeasurePack");
                    if (!string.IsNullOrWhiteSpace(param))
                        return Convert.ToBoolean(param);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Ошибка при попытке применить настройку пользователя MeasurePack");
                }
                return false;
            }
            set => SetValue("MeasurePack", value.ToString());
        }

        /// <summary>
        /// A missing or unparsable value gives false, and a parse error is logged.
        /// </summary>
        public bool AddInvoice
        {
            get
            {
                try
                {
                    var param = GetValue("AddInvoice");
                    if (!string.IsNullOrWhiteSpace(param))
                        return Convert.ToBoolean(param);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Ошибка при попытке применить настройку пользователя AddInvoice");
                }
                return false;
            }
            set => SetValue("AddInvoice", value.ToString());
        }

        /// <summary>
        /// Unlike the other boolean settings, this one defaults to true when the value is missing
        /// or unparsable. So the message stays enabled until "False" is stored.
        /// </summary>
        public bool ViewInfoMessage
        {
            get
            {
                try
                {
                    var param = GetValue("ViewInfoMessage");
                    if (!string.IsNullOrWhiteSpace(param))
                        return Convert.ToBoolean(param);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Ошибка при попытке применить настройку пользователя ViewInfoMessage");
                }
                return true;
            }
            set => SetValue("ViewInfoMessage", value.ToString());
        }

        /// <summary>
        /// Convert.ToInt32 parses with the current culture. For example, "12" gives 12. Text such
        /// as "abc", or a number beyond the Int32 range, throws and falls back to 0, which is also
        /// the result for a missing key.
        /// </summary>
        public int DefaultSignerKey
        {
            get
            {
                try
                {
                    var param = GetValue("DefaultSignerKey");
                    if (!string.IsNullOrWhiteSpace(param))
                        return Convert.ToInt32(param);
                }
                catch (Exception)
                {
                    // ignored
                }
                return 0;
            }
            set => SetValue("DefaultSignerKey", value.ToString());
        }

        /// <summary>
        /// Stored and parsed the same way as DefaultSignerKey: a missing or unparsable value gives
        /// 0.
        /// </summary>
        public int TabcThingIndex
        {
            get
            {
                try
                {
                    var param = GetValue("TabcThingIndex");
                    if (!string.IsNullOrWhiteSpace(param))
                        return Convert.ToInt32(param);
                }
                catch (Exception)
                {
                    // ignored
                }
                return 0;
            }
            set => SetValue("TabcThingIndex", value.ToString());
        }

        /// <summary>
        /// Returns the stored text as is. A missing key gives an empty string, because GetValue
        /// already returns an empty string for missing keys and for failed reads.
        /// </summary>
        public string PathReconciliationAct
        {
            get
            {
                try
                {
                    return GetValue("PathReconciliationAct");
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Ошибка при чтении настройку пользователя PathReconciliationAct.");
                }
                return string.Empty;
            }
            set => SetValue("PathReconciliationAct", value.ToString());
        }

        /// <summary>
        /// A missing or unparsable value gives true, and only a parse error is logged.
        /// </summary>
        public bool UsePowerOfAttorney
        {
            get
            {
                try
                {
                    var param = GetValue("UsePowerOfAttorney");
                    if (!string.IsNullOrWhiteSpace(param))
                        return Convert.ToBoolean(param);
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Ошибка при попытке применить настройку пользователя UsePowerOfAttorney");
                }
                return true;
            }
            set => SetValue("UsePowerOfAttorney", value.ToString());
        }

        /// <summary>
        /// Both the getter and the setter use the key "ShippinDocName", so renaming that string
        /// would orphan values already saved. An empty or missing value gives "УПД". A
        /// whitespace-only value is returned unchanged, because the check is IsNullOrEmpty.
        /// </summary>
        public string ShippingDocName
        {
            get
            {
                try
                {
                    var param = GetValue("ShippinDocName");
                    return string.IsNullOrEmpty(param) ? "УПД" : param;
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, "Ошибка при чтении настройку пользователя ShippinDocName.");
                }
                return "УПД";
            }
            set => SetValue("ShippinDocName", value.ToString());
        }

        #region Слежение за папкой

        /// <summary>
        /// Updates GetSend for the watch entry whose Key matches, or appends a new entry that
        /// carries only Key and GetSend. Searching first keeps at most one entry per key. Any
        /// failure, including during Save, is swallowed.
        /// </summary>
        public static void SetWatchManValue(string key, string value)
        {
            try
            {
                WatchManSection section = (WatchManSection)Configuration.Sections["WatchManSection"];
                if (section == null)
                {
                    // The section is read back through the indexer after Add, so the code works on
                    // the section instance now registered in Configuration.
                    Configuration.Sections.Add("WatchManSection", new WatchManSection());
                    section = (WatchManSection)Configuration.Sections["WatchManSection"];
                }

                bool found = false;
                for (int i = 0; i < section.WatchManItems.Count; i++)
                {
                    if (section.WatchManItems[i].Key == key)
                    {
                        section.WatchManItems[i].GetSend = value;
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    WatchManValue newItem = new WatchManValue();
                    newItem.Key = key;
                    newItem.GetSend = value;
                    section.WatchManItems.Add(newItem);
                }

                Configuration.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Returns GetSend of the first entry whose Key matches. It returns an empty string when
        /// the section or the key is missing, or when the read throws.
        /// </summary>
        public static string GetWatchManValue(string key)
        {
            string result = string.Empty;
            try
            {
                WatchManSection section = (WatchManSection)Configuration.Sections["WatchManSection"];
                if (section == null) return result;
                for (int i = 0; i < section.WatchManItems.Count; i++)
                {
                    if (section.WatchManItems[i].Key != key) continue;
                    result = section.WatchManItems[i].GetSend;
                    break;
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return result;
        }

        /// <summary>
        /// Builds one row per stored entry. Key is parsed with Convert.ToInt32 and GetSend with
        /// Convert.ToBoolean. A missing section gives an empty list. If any entry fails to convert,
        /// the method returns null instead of a partial list, so callers must handle both empty and
        /// null.
        /// </summary>
        public static WatchManRowList GetWatchManList()
        {
            var list = new WatchManRowList();
            try
            {
                WatchManSection section = (WatchManSection)Configuration.Sections["WatchManSection"];
                if (section == null)
                {
                    return list;
                }

                foreach (WatchManValue configItem in section.WatchManItems)
                {
                    WatchManRow row = new WatchManRow();
                    row.Key = Convert.ToInt32(configItem.Key);
                    row.Organization = configItem.Organization;
                    row.CounterAgent = configItem.CounterAgent;
                    row.SourceFolder = configItem.SourceFolder;
                    row.GetSend = Convert.ToBoolean(configItem.GetSend);
                    row.OrganizationName = configItem.OrganizationName;
                    list.Add(row);
                }
            }
            catch (Exception)
            {
                list = null;
            }

            return list;
        }

        /// <summary>
        /// Replaces the whole section with the given rows in their list order. Row Key values are
        /// ignored: keys are renumbered by position, so three rows are saved as "0", "1" and "2".
        /// GetWatchManList later parses those keys back to 0, 1 and 2.
        /// </summary>
        public static void SetWatchManList(WatchManRowList list)
        {
            try
            {
                WatchManSection section = (WatchManSection)Configuration.Sections["WatchManSection"];
                if (section == null)
                {
                    // The first use creates an empty section. On later calls, the existing items
                    // are cleared before the list is written.
                    Configuration.Sections.Add("WatchManSection", new WatchManSection());
                    section = (WatchManSection)Configuration.Sections["WatchManSection"];
                }
                else { section.WatchManItems.Clear(); }

                for (int i = 0; i < list.Count; i++)
                {
                    WatchManValue configItem = new WatchManValue();
                    configItem.Key = i.ToString();
                    configItem.GetSend = list[i].GetSend.ToString();
                    configItem.Organization = list[i].Organization;
                    configItem.OrganizationName = list[i].OrganizationName;
                    configItem.CounterAgent = list[i].CounterAgent;
                    configItem.SourceFolder = list[i].SourceFolder;
                    section.WatchManItems.Add(configItem);
                }

                Configuration.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>Проверка наличия указанного файла конфигурации на вхождение в него настроек профиля организации
        /// </summary>
        /// <returns> Наличие вхождения настроек </returns>
        public static bool IsAppSetting()
        {
            // Returns true as soon as appSettings holds any entry at all, whatever its key. It
            // reads the appSettings count only and does not look at the profile section.
            return Configuration.AppSettings.Settings.Count != 0;
        }

        #endregion

        #region Профиль подписи и папка выгрузки

        /// <summary>
        /// Sets one field of the profile entry whose Key matches: FolderPath or LicenseKey, chosen
        /// by profileValue. An enum value matching neither case changes no field but still counts
        /// as found, so no entry is added and the file is still saved.
        /// </summary>
        public static void SetProfileValue(string key, ProfileValueEnum profileValue, string value)
        {
            try
            {
                ProfileRowsSection section = (ProfileRowsSection)Configuration.Sections["ProfileRowsSection"];
                if (section == null)
                {
                    Configuration.Sections.Add("ProfileRowsSection", new ProfileRowsSection());
                    section = (ProfileRowsSection)Configuration.Sections["ProfileRowsSection"];
                }

                bool found = false;
                for (int i = 0; i < section.ProfileValueItems.Count; i++)
                {
                    if (section.ProfileValueItems[i].Key == key)
                    {
                        switch (profileValue)
                        {
                            case ProfileValueEnum.FolderPath:
                                section.ProfileValueItems[i].FolderPath = value;
                                break;
                            case ProfileValueEnum.LicenseKey:
                                section.ProfileValueItems[i].LicenseKey = value;
                                break;
                        }
                        found = true;
                        break;
                    }
                }

                // A new entry gets its Key plus only the one requested field.
                if (!found)
                {
                    ProfileValue newItem = new ProfileValue { Key = key };
                    switch (profileValue)
                    {
                        case ProfileValueEnum.FolderPath:
                            newItem.FolderPath = value;
                            break;
                        case ProfileValueEnum.LicenseKey:
                            newItem.LicenseKey = value;
                            break;
                    }

                    section.ProfileValueItems.Add(newItem);
                }

                Configuration.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Returns only FolderPath for the matching key, never LicenseKey. It returns an empty
        /// string when the section or the key is missing, or on an exception.
        /// </summary>
        public static string GetProfileValue(string key)
        {
            string result = string.Empty;
            try
            {
                ProfileRowsSection section = (ProfileRowsSection)Configuration.Sections["ProfileRowsSection"];
                if (section == null) return result;
                for (int i = 0; i < section.ProfileValueItems.Count; i++)
                {
                    if (section.ProfileValueItems[i].Key != key) continue;
                    result = section.ProfileValueItems[i].FolderPath;
                    break;
                }
            }
            catch (Exception)
            {
                // ignored
            }
            return result;
        }

        /// <summary>
        /// Maps stored fields onto Profile: LicenseKey becomes ApiKey and IsAutomatic becomes
        /// AutomaticSend, while Key is copied as a string. A missing section gives an empty list,
        /// and any exception gives null.
        /// </summary>
        public static ProfileList GetProfileList()
        {
            var list = new ProfileList();
            try
            {
                var section = (ProfileRowsSection)Configuration.Sections["ProfileRowsSection"];
                if (section == null)
                {
                    return list;
                }

                foreach (ProfileValue configItem in section.ProfileValueItems)
                {
                    var profile = new Classes.Profile
                    {
                        Key = configItem.Key,
                        SerialNumber = configItem.SerialNumber,
                        SubjectName = configItem.SubjectName,
                        CertificateInn = configItem.CertificateInn,
                        ClientId = configItem.ClientId,
                        FolderPath = configItem.FolderPath,
                        ApiKey = configItem.LicenseKey,
                        ParentCertificateInn = configItem.ParentCertificateInn,
                        AutomaticSend = configItem.IsAutomatic
                    };
                    list.Add(profile);
                }
            }
            catch (Exception)
            {
                list = null;
            }

            return list;
        }

        /// <summary>
        /// Rewrites every profile from the list, renumbering keys by position from "0". Any key set
        /// earlier by SetProfileValue is therefore replaced. ApiKey is stored back as LicenseKey,
        /// which mirrors GetProfileList.
        /// </summary>
        public static void SetProfileList(ProfileList list)
        {
            try
            {
                ProfileRowsSection section = (ProfileRowsSection)Configuration.Sections["ProfileRowsSection"];
                if (section == null)
                {
                    // The section is created on first use and read back from Configuration. An
                    // existing section is emptied first so that no stale profiles remain.
                    Configuration.Sections.Add("ProfileRowsSection", new ProfileRowsSection());
                    section = (ProfileRowsSection)Configuration.Sections["ProfileRowsSection"];
                }
                else { section.ProfileValueItems.Clear(); }

                for (int i = 0; i < list.Count; i++)
                {
                    ProfileValue configItem = new ProfileValue();
                    configItem.Key = i.ToString();
                    configItem.SerialNumber = list[i].SerialNumber;
                    configItem.SubjectName = list[i].SubjectName;
                    configItem.CertificateInn = list[i].CertificateInn;
                    configItem.ClientId = list[i].ClientId;
                    configItem.FolderPath = list[i].FolderPath;
                    configItem.LicenseKey = list[i].ApiKey;
                    configItem.ParentCertificateInn = list[i].ParentCertificateInn;
                    configItem.IsAutomatic = list[i].AutomaticSend;
                    section.ProfileValueItems.Add(configItem);
                }

                Configuration.Save(ConfigurationSaveMode.Full);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        #endregion
    }

    /// <summary>Класс хранилища Профиля подписи и папки выгрузки в файле конфигурации
    /// </summary>
    [ConfigurationCollection(typeof(ProfileValue))]
    public class ProfileValueCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The configuration system calls this for each profile element it reads from the file.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new ProfileValue();
        }

        /// <summary>
        /// Key is the element's identity inside the collection, and lookups through the string
        /// indexer use it.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ProfileValue)element).Key;
        }

        /// <summary>
        /// Positional access, used by the search loops and the list readers.
        /// </summary>
        public ProfileValue this[int idx] => (ProfileValue)BaseGet(idx);

        public void Add(ProfileValue value)
        {
            BaseAdd(value);
        }

        /// <summary>
        /// Used by SetProfileList to empty the section before refilling it.
        /// </summary>
        public void Clear()
        {
            BaseClear();
        }

        /// <summary>
        /// Looks an entry up by its Key. The new modifier hides the string indexer inherited from
        /// ConfigurationElement.
        /// </summary>
        public new ProfileValue this[string name] => (ProfileValue)BaseGet(name);
    }

    /// <summary>Класс хранилища настроек слежения за папкой в файле конфигурации
    /// </summary>
    [ConfigurationCollection(typeof(WatchManValue))]
    public class WatchManCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// The configuration system calls this for each watch element it reads from the file.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new WatchManValue();
        }

        /// <summary>
        /// Key identifies each watch entry in the collection. Because SetWatchManList renumbers
        /// entries, it is usually the row's position as text.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((WatchManValue)element).Key;
        }

        /// <summary>
        /// Positional access, used by the watch search loops and by GetWatchManList.
        /// </summary>
        public WatchManValue this[int idx] => (WatchManValue)BaseGet(idx);

        public void Add(WatchManValue value)
        {
            BaseAdd(value);
        }

        /// <summary>
        /// Used by SetWatchManList to remove all entries before writing the new rows.
        /// </summary>
        public void Clear()
        {
            BaseClear();
        }

        /// <summary>
        /// Looks a watch entry up by its Key and, like the profile collection, hides the inherited
        /// string indexer.
        /// </summary>
        public new WatchManValue this[string name] => (WatchManValue)BaseGet(name);
    }
}
