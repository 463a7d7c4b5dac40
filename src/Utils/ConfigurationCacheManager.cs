/*
 * Decides whether the cached snapshot of a directory's DLLs is out of date. MustUpdateConfig
 * builds a fresh ConfigurationData from the directory and compares it with the one deserialized
 * from the cache file. It rewrites the cache through Serialize whenever they differ or a file is
 * missing. The two path properties compute their locations under
 * IOUtils.AggiornoApplicationDataFolder on first use and keep them in static fields.
 */
using System;
using System.IO;
using System.Xml.Schema;
using Zenletia.Aggiorno.Core.Common;
using Zenletia.Aggiorno.Core.Common.Utils;

namespace Utils
{
    public static class ConfigurationCacheManager
    {
        /// <summary>
        /// An empty value means not yet computed; the getter fills it on first access and reuses it
        /// afterwards.
        /// </summary>
        private static string configurationFilePath = string.Empty;

        private static string cacheFilePath = string.Empty;

        /// <summary>
        /// Returns true and rewrites the cache when AggiornoCfg.xml or the cache file is absent, or
        /// when the cached snapshot differs in any way. Returns false only when both files exist
        /// and CompareTo reports 0.
        /// </summary>
        public static bool MustUpdateConfig(string path)
        {
            ConfigurationData config;
            ConfigurationData cachedConfig;
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            if (!Directory.Exists(path))
            {
                throw new ArgumentException(string.Format("Could not find directory {0}. Please provide a valid path.", path));
            }
            config = new ConfigurationData(path);
            // The same path that ConfigurationFilePath yields, built here directly.
            string configurationFile = Path.Combine(IOUtils.AggiornoApplicationDataFolder, @"AggiornoCfg.xml");
            if (!File.Exists(configurationFile) || !File.Exists(CacheFilePath))
            {
                config.Serialize();
                return true;
            }
            cachedConfig = new ConfigurationData();
            cachedConfig.Deserialize(CacheFilePath);
            if (config.CompareTo(cachedConfig) != 0)
            {
                config.Serialize();
                return true;
            }
            return false;
        }

        public static string ConfigurationFilePath
        {
            get 
            {
                if (string.Compare(configurationFilePath, string.Empty) == 0)
                {
                    configurationFilePath = Path.Combine(IOUtils.AggiornoApplicationDataFolder, @"AggiornoCfg.xml");
                }
                return configurationFilePath; 
            }
        }

        public static string CacheFilePath
        {
            get 
            {
                if (string.Compare(cacheFilePath, string.Empty) == 0)
                {
                    cacheFilePath = Path.Combine(IOUtils.AggiornoApplicationDataFolder, @"ConfigurationCache.xml");
                }
                return cacheFilePath; 
            }
        }
    }
}
