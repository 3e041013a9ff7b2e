/*
 * Holds fixed application values: folders under the user's Documents and roaming application-data
 * folders, the default API address and client id, the program title, relative paths for settings,
 * log and flow-base files, an XSD folder, and lists of identifiers and image file extensions.
 */
using System.IO;

namespace DiadocSender
{
    public static class Constants
    {
        private static string defaultFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
                                                           @"DiadocSender");
        /// <summary>
        /// Each read checks the folder and creates it when missing, so the returned path can be
        /// written to at once; the path itself is computed once, when the type is first used.
        /// </summary>
        public static string DefaultFolderPath
        {
            get
            {
                if (!Directory.Exists(defaultFolder))
                {
                    Directory.CreateDirectory(defaultFolder);
                }
                return defaultFolder;
            }
        }

        private static string licenseFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                                                           @"WELLAREN INFORM\Lic");

        public static string LicenseFolder
        {
            get
            {
                if (!Directory.Exists(licenseFolder))
                {
                    Directory.CreateDirectory(licenseFolder);
                }
                return licenseFolder;
            }
        }

        public const string DefaultApiUrl = "https://diadoc-api.kontur.ru";
        public const string DefaultClientId = "<diadoc-client-id>";
        public const string ProgramName = "Баланс-2: Отправка через Диадок";
        /// <summary>
        /// These three paths carry no drive or root, so they name a location only once combined
        /// with a base folder.
        /// </summary>
        public const string LocalSettingsFilePath = @"WELLAREN INFORM\DiadocSender\UserSettings.config";
        public const string AutomaticSendFilePath = @"WELLAREN INFORM\DiadocSender\logs\AutomaticSend.log";
        public const string DocumentFlowBasePath = @"WELLAREN INFORM\DiadocSender\FlowBase\";
        public const string PathToXsd = @"Xml\Xsd\";
        public const string WellarenInn = "7725088527";
        public const string IxsabexInn = "7709354370";

        public static string[] NativeInn = new string[] { "7713015637", "7725088527", "774306439565", "235600981172", "772605548262" };
        public static string[] BitmapExtention = new string[] { "bmp", "png", "tif", "tiff", "jpg", "jpeg" };
    }
}
