// Stand-in for ACadSharp (a DWG/DXF library that can't be had here). It is NOT ACadSharp, and the files
// it writes are NOT AutoCAD DWG files: DwgWriter and DwgReader keep the document model below in a plain
// text form of their own. Only the members torteZa's section converter calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using ACadSharp.Entities;
using ACadSharp.Header;
using ACadSharp.Tables;
using ACadSharp.Tables.Collections;
using ACadSharp.Types.Units;
using CSMath;

namespace CSMath
{
    public struct XY
    {
        public XY(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct XYZ
    {
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}

namespace ACadSharp.Types.Units
{
    /// <summary>Drawing units (values as in the INSUNITS header variable).</summary>
    public enum UnitsType { Inches = 1, Millimeters = 4 }

    public enum MeasurementUnits { English = 0, Metric = 1 }
}

namespace ACadSharp
{
    /// <summary>An AutoCAD colour index (1 red ... 7 white/black, 256 by layer).</summary>
    public struct Color
    {
        public Color(short index) { Index = index; }
        public short Index { get; }
    }

    public class CadDocument
    {
        /// <summary>A new drawing holds layer "0", as every drawing does.</summary>
        public CadDocument()
        {
            Layers.Add(new Layer("0"));
        }

        public CadHeader Header { get; } = new CadHeader();
        public LayersTable Layers { get; } = new LayersTable();
        public List<Entity> Entities { get; } = new List<Entity>();
    }
}

namespace ACadSharp.Header
{
    public class CadHeader
    {
        public UnitsType InsUnits { get; set; }
        public MeasurementUnits MeasurementUnits { get; set; }
    }
}

namespace ACadSharp.Tables
{
    public class Layer
    {
        public Layer(string name) { Name = name; }
        public string Name { get; }
        /// <summary>New layers are white (7), as in a CAD program.</summary>
        public Color Color { get; set; } = new Color(7);
    }
}

namespace ACadSharp.Tables.Collections
{
    /// <summary>The drawing's layers by name (names compare without case, as in CAD).</summary>
    public class LayersTable : IEnumerable<Layer>
    {
        private readonly List<Layer> layers = new List<Layer>();

        public void Add(Layer layer)
        {
            if (this[layer.Name] != null) throw new ArgumentException("Layer already exists: " + layer.Name);
            layers.Add(layer);
        }

        public Layer this[string name] => layers.Find(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<Layer> GetEnumerator() => layers.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace ACadSharp.Entities
{
    /// <summary>
    /// This enum holds only TopCenter (2), unlike ACadSharp, whose AttachmentPointType has all nine
    /// MText attachment points, from TopLeft (1) to BottomRight (9).
    /// </summary>
    public enum AttachmentPointType { TopCenter = 2 }

    public abstract class Entity
    {
        /// <summary>
        /// An entity starts with no layer (null) in this stub, whereas an ACadSharp entity starts
        /// on the default layer "0". Write then stores that null as the \0 escape, and Read gives
        /// it back as null.
        /// </summary>
        public Layer Layer { get; set; }
        /// <summary>By layer (256) unless set.</summary>
        public Color Color { get; set; } = new Color(256);
    }

    public class LwPolyline : Entity
    {
        public bool IsClosed { get; set; }
        public List<Vertex> Vertices { get; } = new List<Vertex>();

        public class Vertex
        {
            public Vertex(XY location) { Location = location; }
            public XY Location { get; set; }
        }
    }

    public class MText : Entity
    {
        public XYZ InsertPoint { get; set; }
        public double Height { get; set; }
        public string Value { get; set; }
        public AttachmentPointType AttachmentPoint { get; set; }
    }
}

namespace ACadSharp.IO
{
    /// <summary>
    /// The stand-in's own drawing file: a first line saying what it is, then one record per line with
    /// tab-separated fields (text fields escaped), in this order:
    /// HEADER insunits measurement / LAYER name color / LWPOLYLINE layer color closed count + count VERTEX x y /
    /// MTEXT layer color x y z height attachment value.
    /// </summary>
    internal static class StandInDrawingFormat
    {
        public const string FirstLine = "ACadSharp stand-in drawing, plain text -- NOT an AutoCAD DWG file";

        public static string Number(double value) => value.ToString("R", CultureInfo.InvariantCulture);

        public static double Number(string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

        public static string Escape(string text) =>
            text == null ? "\\0" : text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");

        public static string Unescape(string text)
        {
            if (text == "\\0") return null;
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] != '\\' || i + 1 == text.Length) { sb.Append(text[i]); continue; }
                char c = text[++i];
                sb.Append(c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c);
            }
            return sb.ToString();
        }
    }

    public class DwgWriter : IDisposable
    {
        private readonly string path;
        private readonly CadDocument document;

        public DwgWriter(string path, CadDocument document)
        {
            this.path = path;
            this.document = document;
        }

        public void Write()
        {
            var lines = new List<string> { StandInDrawingFormat.FirstLine };
            lines.Add(Record("HEADER", document.Header.InsUnits.ToString(), document.Header.MeasurementUnits.ToString()));
            foreach (Layer layer in document.Layers)
                lines.Add(Record("LAYER", StandInDrawingFormat.Escape(layer.Name), layer.Color.Index.ToString(CultureInfo.InvariantCulture)));
            foreach (Entity entity in document.Entities)
            {
                string layer = StandInDrawingFormat.Escape(entity.Layer?.Name);
                string color = entity.Color.Index.ToString(CultureInfo.InvariantCulture);
                if (entity is LwPolyline pline)
                {
                    lines.Add(Record("LWPOLYLINE", layer, color, pline.IsClosed ? "1" : "0",
                        pline.Vertices.Count.ToString(CultureInfo.InvariantCulture)));
                    foreach (LwPolyline.Vertex v in pline.Vertices)
                        lines.Add(Record("VERTEX", StandInDrawingFormat.Number(v.Location.X), StandInDrawingFormat.Number(v.Location.Y)));
                }
                else if (entity is MText text)
                {
                    lines.Add(Record("MTEXT", layer, color, StandInDrawingFormat.Number(text.InsertPoint.X),
                        StandInDrawingFormat.Number(text.InsertPoint.Y), StandInDrawingFormat.Number(text.InsertPoint.Z),
                        StandInDrawingFormat.Number(text.Height), text.AttachmentPoint.ToString(), StandInDrawingFormat.Escape(text.Value)));
                }
            }
            File.WriteAllLines(path, lines, new UTF8Encoding(false));
        }

        private static string Record(params string[] fields) => string.Join("\t", fields);

        /// <summary>
        /// Write opens, fills and closes the file in a single call, so this stub holds no stream
        /// and Dispose does nothing. ACadSharp's writer instead keeps a file stream and releases it
        /// here.
        /// </summary>
        public void Dispose() { }
    }

    public class DwgReader : IDisposable
    {
        private readonly string path;

        public DwgReader(string path) { this.path = path; }

        /// <summary>Reads a file written by DwgWriter; anything else throws InvalidDataException.</summary>
        public CadDocument Read()
        {
            string[] lines = File.ReadAllLines(path);
            if (lines.Length == 0 || lines[0] != StandInDrawingFormat.FirstLine)
                throw new InvalidDataException("Not a drawing written by the ACadSharp stand-in: " + path);

            var doc = new CadDocument();
            for (int i = 1; i < lines.Length; i++)
            {
                string[] f = lines[i].Split('\t');
                try
                {
                    switch (f[0])
                    {
                        case "HEADER":
                            doc.Header.InsUnits = (UnitsType)Enum.Parse(typeof(UnitsType), f[1]);
                            doc.Header.MeasurementUnits = (MeasurementUnits)Enum.Parse(typeof(MeasurementUnits), f[2]);
                            break;
                        case "LAYER":
                            Layer layer = LayerNamed(doc, StandInDrawingFormat.Unescape(f[1]));
                            layer.Color = new Color(short.Parse(f[2], CultureInfo.InvariantCulture));
                            break;
                        case "LWPOLYLINE":
                            var pline = new LwPolyline { IsClosed = f[3] == "1" };
                            ReadEntity(doc, pline, f);
                            int count = int.Parse(f[4], CultureInfo.InvariantCulture);
                            for (int k = 0; k < count; k++)
                            {
                                string[] v = lines[++i].Split('\t');
                                if (v[0] != "VERTEX") throw new FormatException("VERTEX expected");
                                pline.Vertices.Add(new LwPolyline.Vertex(new XY(StandInDrawingFormat.Number(v[1]), StandInDrawingFormat.Number(v[2]))));
                            }
                            break;
                        case "MTEXT":
                            var text = new MText
                            {
                                InsertPoint = new XYZ(StandInDrawingFormat.Number(f[3]), StandInDrawingFormat.Number(f[4]), StandInDrawingFormat.Number(f[5])),
                                Height = StandInDrawingFormat.Number(f[6]),
                                AttachmentPoint = (AttachmentPointType)Enum.Parse(typeof(AttachmentPointType), f[7]),
                                Value = StandInDrawingFormat.Unescape(f[8])
                            };
                            ReadEntity(doc, text, f);
                            break;
                        default:
                            throw new FormatException("unknown record '" + f[0] + "'");
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is ArgumentException || ex is OverflowException)
                {
                    throw new InvalidDataException(string.Format("{0}, line {1}: {2}", path, i + 1, ex.Message), ex);
                }
            }
            return doc;
        }

        private static void ReadEntity(CadDocument doc, Entity entity, string[] f)
        {
            string layerName = StandInDrawingFormat.Unescape(f[1]);
            entity.Layer = layerName == null ? null : LayerNamed(doc, layerName);
            entity.Color = new Color(short.Parse(f[2], CultureInfo.InvariantCulture));
            doc.Entities.Add(entity);
        }

        /// <summary>The document's layer of that name, added if the file names it first.</summary>
        private static Layer LayerNamed(CadDocument doc, string name)
        {
            Layer layer = doc.Layers[name];
            if (layer == null) doc.Layers.Add(layer = new Layer(name));
            return layer;
        }

        /// <summary>
        /// Read takes all lines in a single call, so no stream stays open and this Dispose does
        /// nothing, unlike ACadSharp's reader, which releases its stream here.
        /// </summary>
        public void Dispose() { }
    }
}
