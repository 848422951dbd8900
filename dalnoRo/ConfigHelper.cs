/*
 * Reads and writes the appSettings section of the configuration belonging to the executable whose
 * path each method takes. Every method opens that configuration afresh through
 * ConfigurationManager, so no state is kept between calls and each change is saved to disk at
 * once. After saving, the writing methods refresh the section so that later reads of appSettings
 * in this process see the new values. IsExists builds on ReadSetting, which turns any failure into
 * an empty string.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace dalnoRo
{
    public class ConfigHelper
    {
        /// <summary>
        /// Inserts the key when it is absent and otherwise overwrites its value. It returns true on
        /// success and rethrows any error, so it never returns false.
        /// </summary>
        public static Boolean AddUpdateAppSettings(String filePath, String key, String value)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(filePath);
                var settings = configFile.AppSettings.Settings;
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
                // Modified mode writes only the changed elements. RefreshSection then makes
                // ConfigurationManager.AppSettings re-read the file instead of using its cached
                // copy.
                configFile.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A missing key yields a null element, and dereferencing it throws. The catch turns that,
        /// and any failure to open the file, into "".
        /// </summary>
        public static String ReadSetting(String filePath, String key)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(filePath);
                var settings = configFile.AppSettings.Settings;
                var keyValueConfigurationElement = settings[key];
                return keyValueConfigurationElement.Value.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns null, not an empty dictionary, when the section has no entries.
        /// </summary>
        public static Dictionary<String, String> ReadAllSettings(String filePath)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(filePath);
                var settings = configFile.AppSettings.Settings;
                if (settings.Count == 0)
                {
                    return null;
                }
                var result = new Dictionary<String, String>();
                foreach (var key in settings.AllKeys)
                {
                    result.Add(key, settings[key].Value);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static int GetCount(String filePath)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(filePath);
                var settings = configFile.AppSettings.Settings;
                return settings.Count;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ReadSetting returns "" both for a missing key and for a key whose stored value is empty,
        /// so a key with an empty value is reported as absent.
        /// </summary>
        public static Boolean IsExists(String filePath, string key)
        {
            try
            {
                var answer = ReadSetting(filePath, key);
                if (answer == "")
                    return false;
                return true;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        public static Boolean RemoveKey(String filePath, string key)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(filePath);
                configFile.AppSettings.Settings.Remove(key);
                configFile.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static Boolean RemoveAll(String filePath)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(filePath);
                configFile.AppSettings.Settings.Clear();
                // Full mode writes every configuration section, not just the changed ones.
                configFile.Save(ConfigurationSaveMode.Full);
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Matching uses string.StartsWith, which is case-sensitive, and an empty prefix matches
        /// every key. With keys "db.host", "db.port" and "log" and the prefix "db.", two entries
        /// come back. No match gives an empty dictionary, unlike ReadAllSettings, which returns
        /// null.
        /// </summary>
        public static Dictionary<String, String> ReadWithStarts(String filePath, String filterStart)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(filePath);
                var settings = configFile.AppSettings.Settings;
                var result = settings.AllKeys.Where(key => key.StartsWith(filterStart));
                var returnSettings = new Dictionary<String, String>();
                foreach (var key in result)
                {
                    returnSettings.Add(key, settings[key].Value);
                }
                return returnSettings;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
