using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace torteZa
{
    /// <summary>
    /// Reads the update manifest named by the TORTEZA_UPDATE_MANIFEST setting (a URL or a file path;
    /// the maker's update server by default), a JSON object with LatestVersion, ReleaseNotes and
    /// DownloadUrl. A version newer than this program's is offered, unless the user skipped it: the
    /// skipped version is remembered in the per-user folder.
    /// </summary>
    public static class UpdateChecker
    {
        private const string DEFAULT_MANIFEST = "https://engineering-services.example/torteZa/update.json";

        public class UpdateInfo
        {
            public string CurrentVersion { get; set; }
            public string LatestVersion { get; set; }
            public string ReleaseNotes { get; set; }
            public string DownloadUrl { get; set; }
        }

        private static string SkipFilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "torteZa", "skipped_version.txt");

        /// <summary>
        /// Null when there is no manifest, no network, a malformed manifest, no newer version, or
        /// the newer version was skipped.
        /// </summary>
        public static UpdateInfo CheckForUpdate()
        {
            try
            {
                string location = Environment.GetEnvironmentVariable("TORTEZA_UPDATE_MANIFEST") ?? DEFAULT_MANIFEST;
                string json;
                using (var client = new WebClient())
                {
                    json = client.DownloadString(location);
                }
                var manifest = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);

                var current = typeof(UpdateChecker).Assembly.GetName().Version;
                var latest = new Version(manifest["LatestVersion"].ToString());
                if (latest <= current || latest.ToString() == ReadSkippedVersion())
                {
                    return null;
                }

                manifest.TryGetValue("ReleaseNotes", out object notes);
                manifest.TryGetValue("DownloadUrl", out object url);
                return new UpdateInfo
                {
                    CurrentVersion = current.ToString(),
                    LatestVersion = latest.ToString(),
                    ReleaseNotes = notes?.ToString(),
                    DownloadUrl = url?.ToString()
                };
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Shows UpdateNotificationForm when an update is offered. Download and Later are handled by
        /// the form; Skip (Ignore) records the version so it is not offered again.
        /// </summary>
        public static void CheckAndNotify(IWin32Window owner)
        {
            var info = CheckForUpdate();
            if (info == null) return;

            using (var form = new UpdateNotificationForm(info))
            {
                if (form.ShowDialog(owner) == DialogResult.Ignore)
                {
                    SkipVersion(info.LatestVersion);
                }
            }
        }

        private static void SkipVersion(string version)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SkipFilePath));
                File.WriteAllText(SkipFilePath, version);
            }
            catch
            {
                // Not remembering a skip only means the version is offered again
            }
        }

        private static string ReadSkippedVersion()
        {
            return File.Exists(SkipFilePath) ? File.ReadAllText(SkipFilePath).Trim() : null;
        }
    }
}
