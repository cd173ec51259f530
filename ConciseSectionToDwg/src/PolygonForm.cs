/*
 * One polygon shape as a node list, repeated at each instance; PolygonType 0 is solid, others are
 * voids.
 */
using System.Collections.Generic;

namespace ConciseSectionToDwg
{
    public class PolygonForm
    {
        public int PolygonType { get; set; }
        public List<System.Drawing.PointF> Nodes { get; set; } = new List<System.Drawing.PointF>();
        public List<PolygonInstance> Instances { get; set; } = new List<PolygonInstance>();
    }
}
