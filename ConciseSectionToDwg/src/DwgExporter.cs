/*
 * Builds an AutoCAD drawing from a ConciseSection with ACadSharp and saves it as DWG. Header units
 * follow UnitSystem. Each instance of each polygon form becomes a closed lightweight polyline,
 * rotated and moved by that instance, on an outline layer for type 0 and a voids layer for any
 * other type. A second pass over the same transformed nodes finds the drawing's extent so the
 * section name can be centred below it as multi-line text before the writer saves the file.
 */
using System;
using System.Collections.Generic;
using ACadSharp;
using ACadSharp.Entities;
using ACadSharp.IO;
using ACadSharp.Tables;
using ACadSharp.Header;
using ACadSharp.Types.Units;
using ACadSharp.Tables.Collections;

namespace ConciseSectionToDwg
{
    public static class DwgExporter
    {
        public static void Export(ConciseSection section, string outputPath)
        {
            CadDocument doc = new CadDocument();
            
            // Set units in the header
            if (section.UnitSystem == 0) // Metric
            {
                doc.Header.InsUnits = UnitsType.Millimeters;
                doc.Header.MeasurementUnits = MeasurementUnits.Metric;
            }
            else // US
            {
                doc.Header.InsUnits = UnitsType.Inches;
                doc.Header.MeasurementUnits = MeasurementUnits.English;
            }

            // Create Layers
            Layer outlineLayer = new Layer("Section_Outline");
            outlineLayer.Color = new ACadSharp.Color(7); // White/Black
            doc.Layers.Add(outlineLayer);
            
            Layer fillLayer = new Layer("Section_Voids");
            fillLayer.Color = new ACadSharp.Color(3); // Green for void
            doc.Layers.Add(fillLayer);
            
            foreach (var poly in section.Polygons)
            {
                foreach (var inst in poly.Instances)
                {
                    // Any PolygonType other than 0 goes to the voids layer, and the entity gets
                    // the same colour index as that layer.
                    Layer targetLayer = poly.PolygonType == 0 ? outlineLayer : fillLayer;
                    short colorIdx = (short)(poly.PolygonType == 0 ? 7 : 3);
                    
                    LwPolyline pline = CreatePolyline(poly.Nodes, inst, targetLayer, colorIdx);
                    doc.Entities.Add(pline);
                }
            }
            
            // This pass repeats CreatePolyline's transform so the label sits under the rotated
            // shapes. With no nodes at all the sentinels survive: centerX works out to 0, textY
            // stays at double.MaxValue and textSize falls back to 8.
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double minX = double.MaxValue;
            foreach (var poly in section.Polygons)
            {
                foreach (var inst in poly.Instances)
                {
                    double cos = Math.Cos(inst.Rotation * Math.PI / 180.0);
                    double sin = Math.Sin(inst.Rotation * Math.PI / 180.0);
                    foreach (var node in poly.Nodes)
                    {
                        double rx = node.X * cos - node.Y * sin + inst.X;
                        double ry = node.X * sin + node.Y * cos + inst.Y;
                        if (ry < minY) minY = ry;
                        if (rx > maxX) maxX = rx;
                        if (rx < minX) minX = rx;
                    }
                }
            }
            double centerX = (minX + maxX) / 2.0;
            // The 20 offset is in drawing units, whichever unit system the header uses.
            double textY = minY - 20.0; // offset below
            // Example: a section 600 wide gives 600 × 0.025 = 15; one 200 wide gives 5, which is
            // raised to the minimum of 8.
            double textSize = Math.Max(8.0, (maxX - minX) * 0.025); // 2.5% of width as font height
            
            MText text = new MText();
            text.InsertPoint = new CSMath.XYZ(centerX, textY, 0);
            text.Height = textSize;
            text.Value = section.SectionName;
            // TopCenter makes the text hang down from the insert point, centred horizontally under
            // the section.
            text.AttachmentPoint = AttachmentPointType.TopCenter;
            // The label goes on layer "0", not on either section layer.
            text.Layer = doc.Layers["0"];
            doc.Entities.Add(text);

            // The using block disposes the writer once Write has finished.
            using (DwgWriter writer = new DwgWriter(outputPath, doc))
            {
                writer.Write();
            }
        }

        /// <summary>
        /// Rotates each node about the form's local origin by Rotation degrees counter-clockwise,
        /// then moves it by the instance position. For 90°, node (10, 0) at instance (100, 50)
        /// lands at (100, 60).
        /// </summary>
        private static LwPolyline CreatePolyline(List<System.Drawing.PointF> nodes, PolygonInstance instance, Layer layer, short colorIndex)
        {
            double cos = Math.Cos(instance.Rotation * Math.PI / 180.0);
            double sin = Math.Sin(instance.Rotation * Math.PI / 180.0);
            
            LwPolyline pline = new LwPolyline();
            pline.Layer = layer;
            pline.Color = new ACadSharp.Color(colorIndex);
            // Closing the polyline joins the last node back to the first, so the node list need
            // not repeat its first point.
            pline.IsClosed = true;
            
            foreach (var node in nodes)
            {
                double rx = node.X * cos - node.Y * sin + instance.X;
                double ry = node.X * sin + node.Y * cos + instance.Y;
                
                LwPolyline.Vertex vertex = new LwPolyline.Vertex(new CSMath.XY(rx, ry));
                pline.Vertices.Add(vertex);
            }
            
            return pline;
        }
    }
}
