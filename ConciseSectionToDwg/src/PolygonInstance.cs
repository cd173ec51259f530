/*
 * Placement of one polygon copy: offset X, Y and rotation in degrees.
 */
namespace ConciseSectionToDwg
{
    public class PolygonInstance
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Rotation { get; set; }
    }
}
