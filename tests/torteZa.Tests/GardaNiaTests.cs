/*
 * Exercises GardaNia's helpers: AppDataHelper saves and loads the application list as
 * applications.json under the per-user data folder, and IconHelper extracts an executable's icon
 * to a PNG and loads it at a given size. The constructor redirects XDG_DATA_HOME to a unique
 * temporary folder, and Dispose restores the previous value and removes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GardaNia;
using Xunit;

namespace torteZa.Tests
{
    /// <summary>
    /// The per-user folder is pointed at a temporary one, so the tests never touch a real list.
    /// </summary>
    public class GardaNiaTests : IDisposable
    {
        private readonly string home = Path.Combine(Path.GetTempPath(), "gardania-" + Guid.NewGuid().ToString("N"));
        private readonly string oldHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public GardaNiaTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldHome);
            if (Directory.Exists(home)) Directory.Delete(home, true);
        }

        /// <summary>
        /// On Unix, .NET resolves LocalApplicationData from XDG_DATA_HOME, so this path lands under
        /// home, as the first test asserts.
        /// </summary>
        private string ListFile => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GardaNia", "applications.json");

        [Fact]
        public void Saved_applications_load_back()
        {
            AppDataHelper.Save(new List<ApplicationInfo>
            {
                new ApplicationInfo { Name = "Calc", ExecutablePath = "/opt/calc.exe", Arguments = "-x" },
                new ApplicationInfo { Name = "Notes", ExecutablePath = "/opt/notes.exe" }
            });

            Assert.StartsWith(home, ListFile);
            var apps = AppDataHelper.Load();
            Assert.Equal(new[] { "Calc", "Notes" }, apps.ConvertAll(a => a.Name));
            Assert.Equal("-x", apps[0].Arguments);
        }

        [Fact]
        public void Missing_or_malformed_list_loads_empty()
        {
            // This load runs before anything has been saved, so the list file does not exist yet.
            Assert.Empty(AppDataHelper.Load());

            File.WriteAllText(ListFile, "{ not json");
            Assert.Empty(AppDataHelper.Load());
        }

        [Fact]
        public void Icon_is_extracted_to_a_png_for_an_existing_file_only()
        {
            // The test assembly's own file serves as an existing executable to read an icon from.
            string exe = typeof(AppDataHelper).Assembly.Location;

            string png = IconHelper.ExtractIconFromExe(exe);

            Assert.True(File.Exists(png));
            using (var image = IconHelper.LoadIconImage(png, 32))
            {
                Assert.Equal(32, image.Width);
            }
            Assert.Null(IconHelper.ExtractIconFromExe(Path.Combine(home, "missing.exe")));
        }
    }
}
