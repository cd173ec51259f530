using System;

namespace GardaNia
{
    /// <summary>
    /// Needs the WScript.Shell COM class to be registered; without it every lookup returns null.
    /// </summary>
    public static class ShortcutHelper
    {
        /// <summary>
        /// Resolve a .lnk shortcut and return the target path (if any).
        /// Returns null if resolution fails.
        /// </summary>
        public static string Resolve(string shortcutPath)
        {
            try
            {
                // Load WScript.Shell via COM and use it through dynamic
                Type shellType = Type.GetTypeFromProgID("WScript.Shell");
                if (shellType == null)
                    return null;

                dynamic shell = Activator.CreateInstance(shellType);
                dynamic shortcut = shell.CreateShortcut(shortcutPath);

                // Read the target before releasing the COM objects, since the dynamic proxy is
                // unusable afterwards.
                string target = shortcut.TargetPath;

                // Cleanup COM object
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shortcut);
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(shell);

                // A shortcut with no file-system target, or a path that is not a shortcut, gives
                // an empty string here, reported as null.
                return string.IsNullOrEmpty(target) ? null : target;
            }
            catch
            {
                return null;
            }
        }
    }
}
