using System;
using System.Configuration;
using Microsoft.Win32;

namespace IxvoLia.PASystem
{
    /// <summary>
    /// The shell's settings. Machine values are read from HKEY_LOCAL_MACHINE\SettingsKey (a
    /// sub key below it where one is named), or, when configfile is set, from the appSettings of
    /// the application's configuration file, keyed "key" or "subKey\key". User values are kept
    /// per user under HKEY_CURRENT_USER\SettingsKey.
    /// </summary>
    public static class ConfigReader
    {
        public const string SettingsKey = @"SOFTWARE\IxvoLia";

        // Machine value names.
        public const string TemplatesKey = "Templates";
        public const string GraphicsKey = "Graphics";
        public const string ScratchesKey = "Scratches";
        public const string LargeGraphicsKey = "LargeGraphics";
        public const string ApplicationKey = "Application";
        public const string ESDVersion = "ESDVersion";
        public const string PrimaryWebURL = "PrimaryWebURL";
        public const string SecondaryWebURL = "SecondaryWebURL";
        public const string DeveloperSubKey = "Developer";
        public const string ProductIDKey = "ProductID";
        public const string ProductLineKey = "ProductLine";

        // User value names.
        public const string thumbNumsPerDownLoad = "ThumbNumsPerDownload";
        public const string ContentTreeTemplateFileHash = "ContentTreeTemplateFileHash";
        public const string ContentTreeGraphicFileHash = "ContentTreeGraphicFileHash";

        // Files under the user's download folder.
        public const string FavoriteTemplateFileName = "FavoriteTemplates.xml";
        public const string FavoriteBlankTemplateFileName = "FavoriteBlankTemplates.xml";
        public const string FavoriteLibraryFileName = "FavoriteLibrary.xml";

        /// <summary>The user's download folder below LocalApplicationData.</summary>
        public const string downloadRoot = @"\IxvoLia\Download\";

        // How templates name their graphics, and the content file types.
        public const string PathLinkXpath = "//Object[@Name='m_strPathName']";
        public const string PhotoPathLinkXpath = "//Object[@Name='m_PhotoInfo']";
        public const string templateExtension = ".xml";
        public static readonly string[] templateType = { ".xml" };
        public static readonly string[] fileTypes = { "png", "jpg", "jpeg", "bmp", "gif", "tif", "wmf", "emf" };
        public static readonly string[] zipfileTypes = { ".zip" };

        /// <summary>Thumbnails per collection file when no setting gives it.</summary>
        private const int DefaultThumbNumPerDownload = 25;

        public static bool configfile { get; set; }

        public static object GetConfigValue(string key)
        {
            return GetMachineValue(null, key);
        }

        public static int GetConfigValueDword(string subKey, string key)
        {
            object value = GetMachineValue(subKey, key);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public static string GetConfigValueString(string subKey, string key)
        {
            object value = GetMachineValue(subKey, key);
            return value == null ? null : value.ToString();
        }

        public static byte[] GetUserConfigValueBinary(string key)
        {
            using (RegistryKey user = Registry.CurrentUser.OpenSubKey(SettingsKey))
                return user == null ? null : user.GetValue(key) as byte[];
        }

        public static void SetUserConfigValueBinary(string key, byte[] value)
        {
            using (RegistryKey user = Registry.CurrentUser.CreateSubKey(SettingsKey))
                user.SetValue(key, value, RegistryValueKind.Binary);
        }

        public static void SetUserConfigValueDword(string key, int value)
        {
            using (RegistryKey user = Registry.CurrentUser.CreateSubKey(SettingsKey))
                user.SetValue(key, value, RegistryValueKind.DWord);
        }

        /// <summary>The full path of a file in the user's download folder.</summary>
        public static string GetAppDataFileName(string name)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + downloadRoot + name;
        }

        /// <summary>The user's value (written when the server's number changed), else the machine's, else 25.</summary>
        public static int GetthumbNumPerDownload()
        {
            using (RegistryKey user = Registry.CurrentUser.OpenSubKey(SettingsKey))
            {
                object value = user == null ? null : user.GetValue(thumbNumsPerDownLoad);
                if (value != null && Convert.ToInt32(value) > 0)
                    return Convert.ToInt32(value);
            }
            int machine = GetConfigValueDword(null, thumbNumsPerDownLoad);
            return machine > 0 ? machine : DefaultThumbNumPerDownload;
        }

        private static object GetMachineValue(string subKey, string key)
        {
            if (configfile)
                return ConfigurationManager.AppSettings[subKey == null ? key : subKey + "\\" + key];
            using (RegistryKey machine = Registry.LocalMachine.OpenSubKey(subKey == null ? SettingsKey : SettingsKey + "\\" + subKey))
                return machine == null ? null : machine.GetValue(key);
        }
    }
}
