using System;
using System.Xml;

namespace SALibrary
{
    /// <summary>
    /// The program's settings, kept in the appSettings of the exe's config file. The file is read and
    /// written as XML, so that every other part of it (Mono's dllmap among them) stays as it is and a
    /// value saved is read back at once.
    /// </summary>
    public class AppConfiguration
    {
        private static readonly object fileLock = new object();

        private static string ConfigFile
        {
            get { return AppDomain.CurrentDomain.SetupInformation.ConfigurationFile; }
        }

        private static XmlElement FindSetting(XmlDocument doc, string key)
        {
            foreach (XmlElement add in doc.SelectNodes("/configuration/appSettings/add"))
            {
                if (add.GetAttribute("key") == key)
                    return add;
            }
            return null;
        }

        /// <summary>
        /// The value saved under key, or "" when there is none.
        /// </summary>
        public static string GetAppConfig(string key)
        {
            lock (fileLock)
            {
                var doc = new XmlDocument();
                doc.Load(ConfigFile);
                var setting = FindSetting(doc, key);
                if (setting == null)
                {
                    return "";
                }
                return setting.GetAttribute("value");
            }
        }

        /// <summary>
        /// Saves the value under key at once, adding the key when it is new.
        /// </summary>
        public static void SetAppConfig(string key, string value)
        {
            lock (fileLock)
            {
                var doc = new XmlDocument();
                doc.Load(ConfigFile);
                var setting = FindSetting(doc, key);
                if (setting == null)
                {
                    var appSettings = doc.SelectSingleNode("/configuration/appSettings")
                        ?? doc.DocumentElement.AppendChild(doc.CreateElement("appSettings"));
                    setting = (XmlElement)appSettings.AppendChild(doc.CreateElement("add"));
                    setting.SetAttribute("key", key);
                }
                setting.SetAttribute("value", value);
                doc.Save(ConfigFile);
            }
        }
    }
}
