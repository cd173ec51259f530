using System;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace torteZa.Services
{
    /// <summary>
    /// The PC ID is a hash of values that stay the same from run to run on one machine: the processor
    /// and board serials where WMI gives them, and the machine name.
    /// It reads as five groups of four hex digits, e.g. "1A2B-3C4D-5E6F-7A8B-9C0D".
    /// </summary>
    public static class PCIdGenerator
    {
        public static string GeneratePCId()
        {
            var source = new StringBuilder();
            source.Append(ReadWmi("Win32_Processor", "ProcessorId"));
            source.Append(ReadWmi("Win32_BaseBoard", "SerialNumber"));
            source.Append(Environment.MachineName);

            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(source.ToString()));
                string hex = BitConverter.ToString(hash, 0, 10).Replace("-", "");
                return string.Join("-", Enumerable.Range(0, 5).Select(i => hex.Substring(i * 4, 4)));
            }
        }

        /// <summary>
        /// Empty when WMI is missing or gives nothing, so the ID then rests on the other values.
        /// </summary>
        private static string ReadWmi(string wmiClass, string property)
        {
            try
            {
                using (var searcher = new ManagementObjectSearcher($"SELECT {property} FROM {wmiClass}"))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        return mo[property]?.ToString()?.Trim() ?? string.Empty;
                    }
                }
            }
            catch { }
            return string.Empty;
        }
    }
}
