using System.Collections.Generic;

namespace ConciseSectionToDwg
{
    /// <summary>
    /// In-memory form of the text exchange file, holding the header values in file order and the
    /// polygon forms.
    /// </summary>
    public class ConciseSection
    {
        public int FormatVersion { get; set; }
        public int UnitSystem { get; set; }
        public string SectionName { get; set; }
        public int SectionType { get; set; }
        public double Area { get; set; } // A, section area
        public double Ix { get; set; } // 2nd moment horizontal
        public double Iy { get; set; } // 2nd moment vertical
        public double Yb { get; set; } // Height from bottom to center of gravity
        public double YL { get; set; } // Dist from CG to left limit (for U sections)
        public double Bw { get; set; } // Shear width
        public double Vs { get; set; } // Volume to surface
        public double HL { get; set; } // Height from bottom where loads are applied
        public double HW { get; set; } // Height from bottom to top of web
        
        /// <summary>
        /// Count as read from the file; the parser loops on it rather than on the Polygons list.
        /// </summary>
        public int PolygonCount { get; set; }
        public List<PolygonForm> Polygons { get; set; } = new List<PolygonForm>();

        /// <summary>
        /// Only 0 maps to millimetres; every other unit code is reported as inches.
        /// </summary>
        public string UnitLabel
        {
            get
            {
                return UnitSystem == 0 ? "mm" : "inches";
            }
        }
    }
}
