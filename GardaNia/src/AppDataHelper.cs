/*
 * Persists the list of ApplicationInfo records as one JSON file under the user's local application
 * data folder. Load and Save both resolve the path through GetFilePath, which creates the folder
 * when it is missing. Both methods swallow every exception, so callers get an empty list or a
 * silent no-op instead of an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;

namespace GardaNia
{
    public static class AppDataHelper
    {
        private static readonly JavaScriptSerializer _serializer = new JavaScriptSerializer();

        private static string GetFilePath()
        {
            string appData = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "GardaNia"
            );
            
            if (!Directory.Exists(appData))
                Directory.CreateDirectory(appData);

            return Path.Combine(appData, "applications.json");
        }

        public static List<ApplicationInfo> Load()
        {
            try
            {
                string filePath = GetFilePath();
                if (File.Exists(filePath))
                {
                    string json = File.ReadAllText(filePath);
                    var apps = _serializer.Deserialize<List<ApplicationInfo>>(json);
                    // A file holding the JSON literal null deserializes to null, which is replaced
                    // here by an empty list.
                    return apps ?? new List<ApplicationInfo>();
                }
            }
            catch
            {
                // If loading fails, return empty list
            }
            return new List<ApplicationInfo>();
        }

        public static void Save(List<ApplicationInfo> apps)
        {
            try
            {
                string json = _serializer.Serialize(apps);
                File.WriteAllText(GetFilePath(), json);
            }
            catch
            {
                // Save errors are ignored
            }
        }
    }
}
