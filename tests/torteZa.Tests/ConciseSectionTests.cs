using System.IO;
using ConciseSectionToDwg;
using Xunit;

namespace torteZa.Tests
{
    public class ConciseSectionTests
    {
        [Fact]
        public void Parse_reads_header_polygons_and_instances()
        {
            var s = ConciseSectionParser.Parse(Path.Combine("data", "beam.txt"));

            Assert.Equal("T Beam", s.SectionName);
            Assert.Equal("mm", s.UnitLabel);
            Assert.Equal(180000, s.Area);
            Assert.Equal(2, s.Polygons.Count);
            Assert.Equal(4, s.Polygons[0].Nodes.Count);
            Assert.Equal(1, s.Polygons[1].PolygonType);
            Assert.Equal(45, s.Polygons[1].Instances[1].Rotation);
        }
    }
}
