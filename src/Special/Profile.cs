/*
 * Defines the names of profile settings, the per-certificate Profile record and ProfileList.
 * Profiles matches these records by CertificateInn and uses FolderPath as the working folder.
 */
using DiadocSender.Special;

namespace DiadocSender.Special
{
    public enum ProfileValueEnum//Названия сущностей нашего профиля, т.е. атрибутов
    {
        FolderPath,
        LicenseKey
    }
}

namespace DiadocSender.Classes
{
    /// <summary>
    /// Класс, представляющий профиль пользователя
    /// </summary>
    public class Profile
    {
        public string Key { get; set; }

        public string SerialNumber { get; set; }
        public string SubjectName { get; set; }
        public string CertificateInn { get; set; }
        public string FolderPath { get; set; }
        public string ClientId { get; set; }
        public string ApiKey { get; set; }
        public bool IsCertificate { get; set; }
        public string ParentCertificateInn { get; set; }
        public bool AutomaticSend { get; set; }
    }

    /// <summary>
    /// Adds no members; it is a named List of Profile that LocalSettings reads and writes.
    /// </summary>
    public class ProfileList : System.Collections.Generic.List<Profile>
    {
    }
}
