/*
 * Turns an executable into a PNG icon cached on disk, and loads such PNGs back as square images.
 * ExtractIconFromExe first asks the shell for icon index 0. If that yields nothing or throws, it
 * falls back to TryGetDefaultIcon, which uses the file's associated icon. Both write into the same
 * Icons folder under local application data and return the PNG path, or null when nothing could be
 * produced. LoadIconImage is the separate read path that scales a stored PNG for display.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace GardaNia
{
    public static class IconHelper
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr ExtractIcon(IntPtr hInst, string lpszExeFileName, int nIconIndex);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        private static readonly string IconsDirectory = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "GardaNia", "Icons"
        );

        public static string ExtractIconFromExe(string executablePath)
        {
            if (!File.Exists(executablePath))
                return null;

            try
            {
                if (!Directory.Exists(IconsDirectory))
                    Directory.CreateDirectory(IconsDirectory);

                string iconFileName = Path.GetFileNameWithoutExtension(executablePath);
                // For example, C:\Tools\app.exe gives a name of app_, then the hash of app.exe,
                // then .png.
                string outputPath = Path.Combine(IconsDirectory, $"{iconFileName}_{Path.GetFileName(executablePath).GetHashCode()}.png");

                // Check if we already have this icon cached
                if (File.Exists(outputPath))
                    return outputPath;

                // Extract icon using Windows API
                IntPtr iconHandle = ExtractIcon(IntPtr.Zero, executablePath, 0);
                
                // Zero and 1 both mean no icon was obtained, and in those cases control falls
                // through to the fallback.
                if (iconHandle != IntPtr.Zero && iconHandle != new IntPtr(1))
                {
                    try
                    {
                        // Icon.FromHandle does not take ownership of the handle, so disposing the
                        // Icon leaves it alive. The finally block releases it with DestroyIcon
                        // even if saving throws.
                        using (System.Drawing.Icon icon = System.Drawing.Icon.FromHandle(iconHandle))
                        {
                            using (var bitmap = icon.ToBitmap())
                            {
                                bitmap.Save(outputPath, System.Drawing.Imaging.ImageFormat.Png);
                            }
                        }
                        return outputPath;
                    }
                    finally
                    {
                        DestroyIcon(iconHandle);
                    }
                }
            }
            catch
            {
            }

            // Fallback: try to get icon using System.Drawing
            return TryGetDefaultIcon(executablePath);
        }

        private static string TryGetDefaultIcon(string executablePath)
        {
            try
            {
                // Try to get associated icon as fallback
                System.Drawing.Icon fileIcon = System.Drawing.Icon.ExtractAssociatedIcon(executablePath);
                if (fileIcon != null)
                {
                    if (!Directory.Exists(IconsDirectory))
                        Directory.CreateDirectory(IconsDirectory);

                    string iconFileName = Path.GetFileNameWithoutExtension(executablePath);
                    // Unlike the primary cache name, this one hashes the full path and includes
                    // _default, so both kinds of file can sit side by side in the folder.
                    string outputPath = Path.Combine(IconsDirectory, $"{iconFileName}_default_{executablePath.GetHashCode()}.png");

                    // No cache check happens here, so the PNG is rewritten on every fallback call.
                    using (fileIcon)
                    {
                        using (var bitmap = fileIcon.ToBitmap())
                        {
                            bitmap.Save(outputPath, System.Drawing.Imaging.ImageFormat.Png);
                            return outputPath;
                        }
                    }
                }
            }
            catch
            {
                // If all else fails, return null
            }

            return null;
        }

        public static Image LoadIconImage(string iconPath, int size = 48)
        {
            try
            {
                // Null, empty or missing paths and unreadable images all yield null.
                if (!string.IsNullOrEmpty(iconPath) && File.Exists(iconPath))
                {
                    // Disposing the source releases the file that Image.FromFile keeps open. The
                    // returned bitmap is a copy drawn at size by size pixels, which stretches
                    // non-square sources, and the caller must dispose it.
                    using (var originalImage = Image.FromFile(iconPath))
                    {
                        var resized = new Bitmap(size, size);
                        using (Graphics g = Graphics.FromImage(resized))
                        {
                            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            g.DrawImage(originalImage, 0, 0, size, size);
                        }
                        return resized;
                    }
                }
            }
            catch
            {
                // Return null if loading fails
            }

            return null;
        }
    }
}
