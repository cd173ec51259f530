/*
 * Reads a DWG with ACadSharp into a ConciseSection and writes that section in the commented text
 * layout that ConciseSectionParser reads. ReadDwg takes units from the header and the name from
 * the first non-blank MText, or else from the file name. Each lightweight polyline with three or
 * more vertices becomes a polygon form with one untransformed instance, marked as a void when its
 * layer name contains "Void". ComputeSectionProperties then fills in area, heights and widths from
 * those forms, and WriteTxt emits every field in the parser's order, one value per line with a
 * trailing "//" note.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ACadSharp;
using ACadSharp.Entities;
using ACadSharp.IO;
using System.IO;
using ACadSharp.Types.Units;

namespace ConciseSectionToDwg
{
    public static class DwgToTxtConverter
    {
        public static ConciseSection ReadDwg(string dwgPath)
        {
            CadDocument doc;
            using (DwgReader reader = new DwgReader(dwgPath))
            {
                doc = reader.Read();
            }

            ConciseSection section = new ConciseSection();
            section.FormatVersion = 103;
            section.SectionType = 1;
            
            // Detect units from header
            var unit = doc.Header.InsUnits;
            // Only Inches maps to US units; every other InsUnits value is read as metric.
            if (unit == UnitsType.Inches)
                section.UnitSystem = 1; // US
            else
                section.UnitSystem = 0; // Metric

            // Default name from filename
            string sectionName = Path.GetFileNameWithoutExtension(dwgPath);
            
            // Try to find a text entity that represents the section name
            foreach (var entity in doc.Entities)
            {
                // The first MText in entity order with non-blank text wins, and plain Text
                // entities are not considered; for a file written by DwgExporter this is its
                // centred label.
                if (entity is ACadSharp.Entities.MText mtext && !string.IsNullOrWhiteSpace(mtext.Value))
                {
                    sectionName = mtext.Value.Trim();
                    break;
                }
            }
            section.SectionName = sectionName;

            var loops = new List<PolygonForm>();
            
            foreach (var entity in doc.Entities)
            {
                // Only LwPolyline entities become polygons; all other entity types are ignored.
                if (!(entity is LwPolyline lwp)) continue;

                // Classification: Check the layer name! 
                // Layers named "Void" or "Voids" will be imported as void polygons (type 1)
                // Everything else is solid (type 0).
                PolygonForm poly = new PolygonForm();
                string layerName = lwp.Layer?.Name ?? "";
                // The match is a case-insensitive substring test, so "Section_Voids" from
                // DwgExporter and a name such as "void_holes" both give type 1.
                if (layerName.IndexOf("Void", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    poly.PolygonType = 1;
                }
                else
                {
                    poly.PolygonType = 0;
                }

                foreach (var vertex in lwp.Vertices)
                {
                    // Only vertex locations are read and bulges are ignored, so arc segments come
                    // back as straight chords between vertices.
                    float x = (float)vertex.Location.X;
                    float y = (float)vertex.Location.Y;
                    
                    poly.Nodes.Add(new System.Drawing.PointF(x, y));
                }

                poly.Instances.Add(new PolygonInstance 
                { 
                    X = 0, Y = 0, Rotation = 0 // Preserve exact DWG vertex coordinates with no transformation
                });

                // Polylines with fewer than three vertices enclose no area and are dropped.
                // Whether the DWG polyline is closed is not checked, because the area and centroid
                // loops wrap the last node back to the first anyway.
                if (poly.Nodes.Count >= 3)
                {
                    loops.Add(poly);
                }
            }

            section.Polygons = loops;
            // WriteTxt writes PolygonCount as the count header but loops over Polygons.Count, so
            // the two must match for the file to read back.
            section.PolygonCount = loops.Count;

            ComputeSectionProperties(section);
            return section;
        }

        /// <summary>
        /// Section breaks are blank or comment-only lines, which the parser skips, and each value
        /// line's trailing note is stripped by the parser, so the output reads back through
        /// ConciseSectionParser.Parse field for field.
        /// </summary>
        public static void WriteTxt(ConciseSection section, string outputPath)
        {
            StringBuilder sb = new StringBuilder();
            var culture = System.Globalization.CultureInfo.InvariantCulture;

            sb.AppendLine($"{section.FormatVersion} // Exported File Format Version");
            sb.AppendLine($"{section.UnitSystem} // Unit System (0 = Metric, 1 = US Units)");
            sb.AppendLine();
            // Spaces become underscores here and ReadString turns them back, so any underscore
            // already in the name comes back as a space.
            sb.AppendLine($"{section.SectionName.Replace(' ', '_')} // Section Name (underscores will become spaces on import)");
            sb.AppendLine($"{section.SectionType} // Type of section");
            sb.AppendLine();
            
            // Section properties
            sb.AppendLine($"{FormatDouble(section.Area)} // A, cross-sectional area ({section.UnitLabel}2 or inches2)");
            sb.AppendLine($"{FormatDouble(section.Ix)} // Ix, 2nd moment of inertia about the horizontal axis ({section.UnitLabel}4 or inches4)");
            sb.AppendLine($"{FormatDouble(section.Iy)} // Iy, 2nd moment of inertia about the vertical axis ({section.UnitLabel}4 or inches4)");
            sb.AppendLine($"{FormatDouble(section.Yb)} // yb, height of center of gravity from bottom of section ({section.UnitLabel} or inches)");
            sb.AppendLine($"{FormatDouble(section.YL)} // yL, distance from the centre of gravity to the left limit ({section.UnitLabel} or inches)");
            sb.AppendLine($"{FormatDouble(section.Bw)} // bw, shear width ({section.UnitLabel} or inches)");
            sb.AppendLine($"{FormatDouble(section.Vs)} // vs, section volume to exposed surface ratio ({section.UnitLabel} or inches)");
            sb.AppendLine($"{FormatDouble(section.HL)} // hL, height from bottom where superimposed loads are applied ({section.UnitLabel} or inches)");
            sb.AppendLine($"{FormatDouble(section.HW)} // hW, height of the top of the web ({section.UnitLabel} or inches)");
            sb.AppendLine();

            sb.AppendLine($"{section.PolygonCount} // Number of polygon forms in this section (polygons of the same shape)");
            
            for (int i = 0; i < section.Polygons.Count; i++)
            {
                var poly = section.Polygons[i];
                sb.AppendLine();
                sb.AppendLine($"// Polygon #{i + 1} ***********");
                sb.AppendLine();
                sb.AppendLine($"{poly.PolygonType} // Type of polygon");
                sb.AppendLine(" // In exported text files each polygon instance is detailed with straight lines (no circles or arcs)");
                sb.AppendLine();
                
                sb.AppendLine($"{poly.Nodes.Count} // Number of nodes in this polygon form");
                foreach (var node in poly.Nodes)
                {
                    // Nodes are float, and widening to double can show float rounding: 0.1f is not
                    // exactly 0.1, so it may print with extra digits.
                    sb.AppendLine($"{FormatDouble(node.X)}  {FormatDouble(node.Y)} // x and y");
                }
                sb.AppendLine();
                
                sb.AppendLine(" // In exported text files each polygon instance is detailed individually");
                sb.AppendLine($"{poly.Instances.Count} // Number of instances of this polygon form in the section");
                foreach (var inst in poly.Instances)
                {
                    sb.AppendLine($"{FormatDouble(inst.X)}  {FormatDouble(inst.Y)}  {FormatDouble(inst.Rotation)} // x, y, and rotation");
                }
            }
            
            File.WriteAllText(outputPath, sb.ToString());
        }
        
        /// <summary>
        /// Values within 1e-10 of zero print as "0", so tiny noise and negative zero never show.
        /// Values within 1e-10 of a whole number print as that integer, so 250.00000000001 prints
        /// "250". Anything else uses the general "G" format in the invariant culture.
        /// </summary>
        private static string FormatDouble(double value)
        {
            if (Math.Abs(value) < 1e-10)
                return "0";
            if (Math.Abs(value - Math.Round(value)) < 1e-10)
                return ((long)Math.Round(value)).ToString(System.Globalization.CultureInfo.InvariantCulture);
            return value.ToString("G", System.Globalization.CultureInfo.InvariantCulture);
        }
        
        /// <summary>
        /// Sums each instance's area and its first moment about the x axis, using the centroid
        /// height, positive for type 0 and negative for voids, so voids subtract from both. The
        /// bounding box uses each node plus the instance offset without rotation, which fits the
        /// zero-rotation instances ReadDwg creates.
        /// </summary>
        private static void ComputeSectionProperties(ConciseSection section)
        {
            double totalArea = 0;
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double momentYTotal = 0;
            
            foreach (var poly in section.Polygons)
            {
                foreach (var inst in poly.Instances)
                {
                    double area = ComputePolygonArea(poly.Nodes, inst);
                    double sign = poly.PolygonType == 0 ? 1.0 : -1.0;
                    // Math.Abs makes the result independent of vertex winding, so the sign comes
                    // only from PolygonType. Example: a 100×200 solid rectangle with a 20×40 void
                    // gives 20000 − 800 = 19200.
                    totalArea += sign * Math.Abs(area);
                    
                    double cy = ComputePolygonCentroidY(poly.Nodes, inst);
                    momentYTotal += sign * Math.Abs(area) * cy;
                    
                    foreach (var node in poly.Nodes)
                    {
                        double absY = node.Y + inst.Y;
                        double absX = node.X + inst.X;
                        if (absY < minY) minY = absY;
                        if (absY > maxY) maxY = absY;
                        if (absX < minX) minX = absX;
                        if (absX > maxX) maxX = absX;
                    }
                }
            }
            
            section.Area = Math.Max(0, totalArea);
            // Yb is the centroid height measured from the lowest node: a 100×200 rectangle
            // spanning y = 50 to 250 has its centroid at 150, so Yb = 100. With zero or negative
            // net area, Yb and YL become 0 and Area is clamped to 0.
            double cgY = totalArea > 0 ? (momentYTotal / totalArea) - minY : 0;
            section.Yb = cgY;
            section.YL = totalArea > 0 ? (maxX - minX) / 2.0 : 0;
            // HW is the full height of the bounding box, HL is set to the same value, and Bw is
            // the full width.
            section.HW = maxY - minY;
            section.HL = section.HW;
            section.Bw = maxX - minX;
        }
        
        /// <summary>
        /// Shoelace formula, with the modulo wrapping the last node to the first; only the instance
        /// offset is applied, not Rotation. The result is positive for counter-clockwise order and
        /// negative for clockwise. Example: (0,0), (10,0), (10,5), (0,5) gives (0 + 50 + 50 + 0) /
        /// 2 = 50.
        /// </summary>
        private static double ComputePolygonArea(List<System.Drawing.PointF> nodes, PolygonInstance inst)
        {
            double area = 0;
            int n = nodes.Count;
            for (int i = 0; i < n; i++)
            {
                int j = (i + 1) % n;
                double xi = nodes[i].X + inst.X;
                double yi = nodes[i].Y + inst.Y;
                double xj = nodes[j].X + inst.X;
                double yj = nodes[j].Y + inst.Y;
                area += (xi * yj - xj * yi);
            }
            return area / 2.0;
        }

        /// <summary>
        /// Centroid height is Σ(yi + yj)(xi·yj − xj·yi) / (6A) with the signed area, so winding
        /// cancels out; the rectangle (0,0), (10,0), (10,5), (0,5) gives 750 / 300 = 2.5. When the
        /// area is near zero it falls back to the mean node height, or 0 when there are no nodes.
        /// </summary>
        private static double ComputePolygonCentroidY(List<System.Drawing.PointF> nodes, PolygonInstance inst)
        {
            double signedArea = ComputePolygonArea(nodes, inst);
            if (Math.Abs(signedArea) > 1e-12)
            {
                double sumCy = 0;
                int n = nodes.Count;
                for (int i = 0; i < n; i++)
                {
                    int j = (i + 1) % n;
                    double xi = nodes[i].X + inst.X;
                    double yi = nodes[i].Y + inst.Y;
                    double xj = nodes[j].X + inst.X;
                    double yj = nodes[j].Y + inst.Y;
                    sumCy += (yi + yj) * (xi * yj - xj * yi);
                }
                return sumCy / (6.0 * signedArea);
            }
            double sumY = 0;
            foreach (var p in nodes) sumY += (p.Y + inst.Y);
            return nodes.Count > 0 ? sumY / nodes.Count : 0;
        }
    }
}
