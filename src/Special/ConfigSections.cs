/*
 * Declares two custom System.Configuration sections, each exposing one child collection through a
 * read-only property, plus the element types ProfileValue and WatchManValue that hold one entry's
 * attributes. Every property reads and writes the base indexer by attribute name, so the string in
 * the ConfigurationProperty attribute and the one in the accessor must match exactly, or the
 * accessor reaches a different, undeclared entry. On both element types Key is the identifying,
 * required attribute. Other attributes fall back to their DefaultValue when omitted, except
 * GetSend, which is also required.
 */
using System.Configuration;

namespace DiadocSender.Special
{
    public class ProfileRowsSection : ConfigurationSection
    {
        /// <summary>
        /// The child element's XML name is ProfileRowsSection, the same text as the class name. The
        /// getter casts whatever the base indexer holds under that name, and there is no setter, so
        /// callers get the collection the configuration system built.
        /// </summary>
        [ConfigurationProperty("ProfileRowsSection")]
        public ProfileValueCollection ProfileValueItems
        {
            get
            {
                return ((ProfileValueCollection)(base["ProfileRowsSection"]));
            }
        }
    }

    /// <summary>
    /// One profile entry. Every value is a string except IsAutomatic. An attribute omitted from the
    /// file reads back as its DefaultValue: an empty string, or false for IsAutomatic.
    /// </summary>
    public class ProfileValue : ConfigurationElement
    {
        /// <summary>
        /// IsKey marks Key as the element's identifying attribute. IsRequired makes reading the
        /// configuration fail when the attribute is missing, so an absent Key does not quietly
        /// become the empty DefaultValue.
        /// </summary>
        [ConfigurationProperty("Key", DefaultValue = "", IsKey = true, IsRequired = true)]
        public string Key
        {
            get
            {
                return ((string)(base["Key"]));
            }
            set
            {
                base["Key"] = value;
            }
        }

        [ConfigurationProperty("SubjectName", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string SubjectName
        {
            get
            {
                return ((string)(base["SubjectName"]));
            }
            set
            {
                base["SubjectName"] = value;
            }
        }

        [ConfigurationProperty("SerialNumber", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string SerialNumber
        {
            get
            {
                return ((string)(base["SerialNumber"]));
            }
            set
            {
                base["SerialNumber"] = value;
            }
        }

        [ConfigurationProperty("CertificateInn", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string CertificateInn
        {
            get
            {
                return ((string)(base["CertificateInn"]));
            }
            set
            {
                base["CertificateInn"] = value;
            }
        }

        [ConfigurationProperty("ParentCertificateInn", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string ParentCertificateInn
        {
            get
            {
                return ((string)(base["ParentCertificateInn"]));
            }
            set
            {
                base["ParentCertificateInn"] = value;
            }
        }

        [ConfigurationProperty("ClientId", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string ClientId
        {
            get
            {
                return ((string)(base["ClientId"]));
            }
            set
            {
                base["ClientId"] = value;
            }
        }

        [ConfigurationProperty("FolderPath", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string FolderPath
        {
            get
            {
                return ((string)(base["FolderPath"]));
            }
            set
            {
                base["FolderPath"] = value;
            }
        }

        [ConfigurationProperty("LicenseKey", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string LicenseKey
        {
            get
            {
                return ((string)(base["LicenseKey"]));
            }
            set
            {
                base["LicenseKey"] = value;
            }
        }

        /// <summary>
        /// This is the only non-string setting here. The configuration system converts the
        /// attribute text using the property's bool type, which is why the getter can unbox the
        /// indexer value straight to bool.
        /// </summary>
        [ConfigurationProperty("IsAutomatic", DefaultValue = false, IsKey = false, IsRequired = false)]
        public bool IsAutomatic
        {
            get
            {
                return ((bool)(base["IsAutomatic"]));
            }
            set
            {
                base["IsAutomatic"] = value;
            }
        }
    }

    /// <summary>
    /// Follows the same pattern as ProfileRowsSection, with the child collection stored under the
    /// element name WatchManSection.
    /// </summary>
    public class WatchManSection : ConfigurationSection
    {
        [ConfigurationProperty("WatchManSection")]
        public WatchManCollection WatchManItems
        {
            get
            {
                return ((WatchManCollection)(base["WatchManSection"]));
            }
        }
    }

    /// <summary>
    /// One watch entry. All attributes are strings; Key and GetSend are required, and the rest
    /// default to empty strings.
    /// </summary>
    public class WatchManValue : ConfigurationElement
    {
        [ConfigurationProperty("Key", DefaultValue = "", IsKey = true, IsRequired = true)]
        public string Key
        {
            get
            {
                return ((string)(base["Key"]));
            }
            set
            {
                base["Key"] = value;
            }
        }

        [ConfigurationProperty("Organization", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string Organization
        {
            get
            {
                return ((string)(base["Organization"]));
            }
            set
            {
                base["Organization"] = value;
            }
        }

        [ConfigurationProperty("OrganizationName", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string OrganizationName
        {
            get
            {
                return ((string)(base["OrganizationName"]));
            }
            set
            {
                base["OrganizationName"] = value;
            }
        }

        [ConfigurationProperty("CounterAgent", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string CounterAgent
        {
            get
            {
                return ((string)(base["CounterAgent"]));
            }
            set
            {
                base["CounterAgent"] = value;
            }
        }

        [ConfigurationProperty("SourceFolder", DefaultValue = "", IsKey = false, IsRequired = false)]
        public string SourceFolder
        {
            get
            {
                return ((string)(base["SourceFolder"]));
            }
            set
            {
                base["SourceFolder"] = value;
            }
        }

        /// <summary>
        /// Kept as text here, unlike the bool GetSend on WatchManRow, and nothing in this class
        /// converts it. Because IsRequired is true, a missing attribute makes loading fail instead
        /// of yielding the "0" default.
        /// </summary>
        [ConfigurationProperty("GetSend", DefaultValue = "0", IsKey = false, IsRequired = true)]
        public string GetSend
        {
            get
            {
                return ((string)(base["GetSend"]));
            }
            set
            {
                base["GetSend"] = value;
            }
        }
    }
}
