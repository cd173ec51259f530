/*
 * Plain data record for one registered application, serialized to JSON by AppDataHelper.
 */
using System;

namespace GardaNia
{
    public class ApplicationInfo
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ExecutablePath { get; set; }
        public string Arguments { get; set; }
        public string IconPath { get; set; }
        public DateTime DateAdded { get; set; }

        /// <summary>
        /// Strings start empty rather than null, and DateAdded takes local time at construction.
        /// Deserialized values then overwrite these defaults.
        /// </summary>
        public ApplicationInfo()
        {
            Name = "";
            Description = "";
            ExecutablePath = "";
            Arguments = "";
            IconPath = "";
            DateAdded = DateTime.Now;
        }
    }
}
