/*
 * Reads a section text file into a ConciseSection by walking its lines with one shared index that
 * every Read helper advances past the line it uses. Each helper first skips blank lines and lines
 * starting with "//", then strips any trailing "//" note from the value line, so values must
 * appear in the fixed order Parse asks for them. Numbers are parsed with the invariant culture, so
 * the decimal separator is '.'. Header values come first, then a polygon count, and for each
 * polygon a type, a node list and an instance list, each list preceded by its own count.
 */
using System;
using System.Globalization;
using System.IO;

namespace ConciseSectionToDwg
{
    public static class ConciseSectionParser
    {
        /// <summary>
        /// A malformed value throws from int.Parse or double.Parse, and running out of lines throws
        /// an index-out-of-range error; there is no recovery, so the file must hold at least as
        /// many value lines as its counts announce.
        /// </summary>
        public static ConciseSection Parse(string filePath)
        {
            string[] lines = File.ReadAllLines(filePath);
            ConciseSection section = new ConciseSection();

            // lineIndex goes by ref to every helper, so the order of these calls is the file's
            // field order; swapping two reads shifts every later value.
            int lineIndex = 0;
            
            section.FormatVersion = ReadInt(lines, ref lineIndex);
            section.UnitSystem = ReadInt(lines, ref lineIndex);
            
            // ReadString turns underscores back into spaces, reversing what WriteTxt does to
            // spaces in the name.
            section.SectionName = ReadString(lines, ref lineIndex);
            section.SectionType = ReadInt(lines, ref lineIndex);
            
            section.Area = ReadDouble(lines, ref lineIndex);
            section.Ix = ReadDouble(lines, ref lineIndex);
            section.Iy = ReadDouble(lines, ref lineIndex);
            section.Yb = ReadDouble(lines, ref lineIndex);
            section.YL = ReadDouble(lines, ref lineIndex);
            section.Bw = ReadDouble(lines, ref lineIndex);
            section.Vs = ReadDouble(lines, ref lineIndex);
            section.HL = ReadDouble(lines, ref lineIndex);
            section.HW = ReadDouble(lines, ref lineIndex);
            
            // PolygonCount drives the loop below; a zero or negative count leaves Polygons empty.
            section.PolygonCount = ReadInt(lines, ref lineIndex);

            for (int i = 0; i < section.PolygonCount; i++)
            {
                PolygonForm poly = new PolygonForm();
                poly.PolygonType = ReadInt(lines, ref lineIndex);
                
                SkipCommentAndBlankLines(lines, ref lineIndex);
                int nodeCount = ReadInt(lines, ref lineIndex);
                
                for (int j = 0; j < nodeCount; j++)
                {
                    var node = ReadXY(lines, ref lineIndex);
                    // PolygonForm stores System.Drawing.PointF, so each coordinate is narrowed
                    // from double to float and loses precision beyond float's range of significant
                    // digits.
                    poly.Nodes.Add(new System.Drawing.PointF((float)node.Item1, (float)node.Item2));
                }
                
                SkipCommentAndBlankLines(lines, ref lineIndex);
                int instanceCount = ReadInt(lines, ref lineIndex);
                
                for (int j = 0; j < instanceCount; j++)
                {
                    var inst = ReadXYR(lines, ref lineIndex);
                    poly.Instances.Add(new PolygonInstance
                    {
                        X = inst.Item1,
                        Y = inst.Item2,
                        Rotation = inst.Item3
                    });
                }
                
                section.Polygons.Add(poly);
                SkipCommentAndBlankLines(lines, ref lineIndex);
            }

            return section;
        }

        /// <summary>
        /// Stops on the first line that is neither blank nor starts with "//" after trimming, or at
        /// the end of the array; a value followed by a trailing "//" note is not skipped.
        /// </summary>
        private static void SkipCommentAndBlankLines(string[] lines, ref int lineIndex)
        {
            while (lineIndex < lines.Length)
            {
                string trimmed = lines[lineIndex].Trim();
                if (string.IsNullOrEmpty(trimmed) || trimmed.StartsWith("//"))
                {
                    lineIndex++;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Cuts the line at its first "//" and trims, so "12.5 // Area" gives "12.5"; a line
        /// without "//" is only trimmed.
        /// </summary>
        private static string GetValuePart(string line)
        {
            int commentIndex = line.IndexOf("//");
            string val = commentIndex >= 0 ? line.Substring(0, commentIndex).Trim() : line.Trim();
            return val;
        }

        /// <summary>
        /// Each Read helper uses exactly one value line, so a line holding two numbers fails
        /// int.Parse instead of being split.
        /// </summary>
        private static int ReadInt(string[] lines, ref int lineIndex)
        {
            SkipCommentAndBlankLines(lines, ref lineIndex);
            string val = GetValuePart(lines[lineIndex]);
            lineIndex++;
            return int.Parse(val, CultureInfo.InvariantCulture);
        }

        private static double ReadDouble(string[] lines, ref int lineIndex)
        {
            SkipCommentAndBlankLines(lines, ref lineIndex);
            string val = GetValuePart(lines[lineIndex]);
            lineIndex++;
            // NumberStyles.Float accepts a sign, a decimal point, an exponent such as "1.5E+06"
            // and surrounding whitespace, but not thousands separators.
            return double.Parse(val, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static string ReadString(string[] lines, ref int lineIndex)
        {
            SkipCommentAndBlankLines(lines, ref lineIndex);
            string val = GetValuePart(lines[lineIndex]);
            lineIndex++;
            return val.Replace('_', ' ');
        }

        /// <summary>
        /// Splitting on spaces and tabs with empty entries removed allows any run of whitespace
        /// between columns; columns past the second are ignored, and fewer than two throw.
        /// </summary>
        private static Tuple<double, double> ReadXY(string[] lines, ref int lineIndex)
        {
            SkipCommentAndBlankLines(lines, ref lineIndex);
            string val = GetValuePart(lines[lineIndex]);
            lineIndex++;
            
            string[] parts = val.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            double x = double.Parse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture);
            double y = double.Parse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture);
            return Tuple.Create(x, y);
        }

        /// <summary>
        /// Same layout as ReadXY with a third column for rotation; fewer than three columns throw.
        /// </summary>
        private static Tuple<double, double, double> ReadXYR(string[] lines, ref int lineIndex)
        {
            SkipCommentAndBlankLines(lines, ref lineIndex);
            string val = GetValuePart(lines[lineIndex]);
            lineIndex++;
            
            string[] parts = val.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            double x = double.Parse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture);
            double y = double.Parse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture);
            double r = double.Parse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture);
            return Tuple.Create(x, y, r);
        }
    }
}
