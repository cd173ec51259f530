// Stand-in for an AutoCAD drawing as torteZa reaches it: through COM late binding (`dynamic`), which
// Mono lacks. This is NOT AutoCAD and draws nothing. It records what the drawing code adds to a
// document's layers and model space, with the properties the code then sets, so a test can hand a
// document or its model space to the drawing code and read back what was drawn. Only the members
// the drawing code calls are here. Points are x, y, z arrays as the code passes them.

using System.Collections.Generic;

namespace AutoCAD
{
    public class AcadDocument
    {
        public AcadLayers Layers { get; } = new AcadLayers();
        public AcadModelSpace ModelSpace { get; } = new AcadModelSpace();
    }

    public class AcadLayers
    {
        public List<AcadLayer> Items { get; } = new List<AcadLayer>();

        /// <summary>Adds a layer of that name, or gives the one already there.</summary>
        public AcadLayer Add(string name)
        {
            AcadLayer layer = Items.Find(l => l.Name == name);
            if (layer == null)
                Items.Add(layer = new AcadLayer { Name = name });
            return layer;
        }
    }

    public class AcadLayer
    {
        public string Name { get; set; }
        public int Color { get; set; }
        public string Description { get; set; }
    }

    /// <summary>The entities added, in the order they were added.</summary>
    public class AcadModelSpace
    {
        public List<AcadEntity> Entities { get; } = new List<AcadEntity>();

        public AcadText AddText(string textString, double[] insertionPoint, double height) =>
            Added(new AcadText { TextString = textString, InsertionPoint = insertionPoint, Height = height });

        public AcadLine AddLine(double[] startPoint, double[] endPoint) =>
            Added(new AcadLine { StartPoint = startPoint, EndPoint = endPoint });

        /// <summary>vertices: x, y, z of each vertex in turn.</summary>
        public AcadPolyline AddPolyline(double[] vertices) =>
            Added(new AcadPolyline { Coordinates = vertices });

        private T Added<T>(T entity) where T : AcadEntity
        {
            Entities.Add(entity);
            return entity;
        }
    }

    public abstract class AcadEntity
    {
        public string Layer { get; set; } = "0";
        public int Color { get; set; }
    }

    public class AcadText : AcadEntity
    {
        public string TextString { get; set; }
        public double[] InsertionPoint { get; set; }
        public double Height { get; set; }
        public string StyleName { get; set; }
    }

    public class AcadLine : AcadEntity
    {
        public double[] StartPoint { get; set; }
        public double[] EndPoint { get; set; }
        public int LineWeight { get; set; }
    }

    public class AcadPolyline : AcadEntity
    {
        public double[] Coordinates { get; set; }
        public int LineWeight { get; set; }
    }
}
