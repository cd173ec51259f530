// Stand-in for the ETABS API (namespace ETABSv1); NOT the ETABS API. See cOAPI.cs.
// Area and frame objects, the selection, and pier and spandrel labels. An area object carries at
// most one pier and one spandrel label; "None" means none (it is what an object starts with and
// what clears it). A label can only be given once it is defined in PierLabel / SpandrelLabel, and
// a definition still carried by an object can't be deleted.

using System.Collections.Generic;

namespace ETABSv1
{
    public class cAreaObj
    {
        internal class Area
        {
            public string Name;
            public string Pier = "None";
            public string Spandrel = "None";
        }

        private readonly cSapModel model;
        internal readonly List<Area> Areas = new List<Area>();

        internal cAreaObj(cSapModel model)
        {
            this.model = model;
        }

        /// <summary>Stand-in only (ETABS draws area objects): adds an unlabelled area object.</summary>
        public int Add(string name)
        {
            if (Names.Blank(name) || Names.Find(Areas, a => a.Name, name) != null)
                return 1;
            Areas.Add(new Area { Name = name });
            return 0;
        }

        /// <summary>Stand-in only (the ETABS user selects by clicking): selects or deselects it.</summary>
        public int SetSelected(string name, bool selected)
        {
            Area area = Names.Find(Areas, a => a.Name, name);
            if (area == null)
                return 1;
            model.SelectObj.Set(cSelectObj.AreaType, area.Name, selected);
            return 0;
        }

        public int GetNameList(ref int numberNames, ref string[] names)
        {
            names = Names.List(Areas, a => a.Name, ref numberNames);
            return 0;
        }

        public int GetPier(string name, ref string pierName)
        {
            Area area = Names.Find(Areas, a => a.Name, name);
            if (area == null)
                return 1;
            pierName = area.Pier;
            return 0;
        }

        public int SetPier(string name, string pierName, eItemType itemType)
        {
            Area area = Names.Find(Areas, a => a.Name, name);
            if (area == null || itemType != eItemType.Objects)
                return 1;
            string label = Names.Same(pierName, "None") ? "None" : Names.Find(model.PierLabel.Labels, p => p, pierName);
            if (label == null)
                return 1;
            area.Pier = label;
            return 0;
        }

        public int GetSpandrel(string name, ref string spandrelName)
        {
            Area area = Names.Find(Areas, a => a.Name, name);
            if (area == null)
                return 1;
            spandrelName = area.Spandrel;
            return 0;
        }

        public int SetSpandrel(string name, string spandrelName, eItemType itemType)
        {
            Area area = Names.Find(Areas, a => a.Name, name);
            if (area == null || itemType != eItemType.Objects)
                return 1;
            string label = Names.Same(spandrelName, "None") ? "None" : Names.Find(model.SpandrelLabel.Labels, s => s.Name, spandrelName)?.Name;
            if (label == null)
                return 1;
            area.Spandrel = label;
            return 0;
        }
    }

    public class cFrameObj
    {
        private class Frame
        {
            public string Name;
            public string Label;
            public string Story;
        }

        private readonly cSapModel model;
        private readonly List<Frame> frames = new List<Frame>();

        internal cFrameObj(cSapModel model)
        {
            this.model = model;
        }

        /// <summary>Stand-in only (ETABS draws frames and labels them per story): adds a frame object.</summary>
        public int Add(string name, string label, string story)
        {
            if (Names.Blank(name) || Names.Find(frames, f => f.Name, name) != null)
                return 1;
            frames.Add(new Frame { Name = name, Label = label ?? "", Story = story ?? "" });
            return 0;
        }

        /// <summary>Stand-in only (the ETABS user selects by clicking): selects or deselects it.</summary>
        public int SetSelected(string name, bool selected)
        {
            Frame frame = Names.Find(frames, f => f.Name, name);
            if (frame == null)
                return 1;
            model.SelectObj.Set(cSelectObj.FrameType, frame.Name, selected);
            return 0;
        }

        public int GetLabelFromName(string name, ref string label, ref string story)
        {
            Frame frame = Names.Find(frames, f => f.Name, name);
            if (frame == null)
                return 1;
            label = frame.Label;
            story = frame.Story;
            return 0;
        }
    }

    /// <summary>The selection, in the order objects were selected.</summary>
    public class cSelectObj
    {
        // Object type numbers GetSelected reports (the program reads 2 as frame and 5 as area).
        internal const int FrameType = 2;
        internal const int AreaType = 5;

        private readonly List<KeyValuePair<int, string>> selected = new List<KeyValuePair<int, string>>();

        internal void Set(int objectType, string name, bool select)
        {
            selected.RemoveAll(s => s.Key == objectType && s.Value == name);
            if (select)
                selected.Add(new KeyValuePair<int, string>(objectType, name));
        }

        public int GetSelected(ref int numberItems, ref int[] objectType, ref string[] objectName)
        {
            numberItems = selected.Count;
            objectType = selected.ConvertAll(s => s.Key).ToArray();
            objectName = selected.ConvertAll(s => s.Value).ToArray();
            return 0;
        }
    }

    public class cPierLabel
    {
        private readonly cSapModel model;
        internal readonly List<string> Labels = new List<string>();

        internal cPierLabel(cSapModel model)
        {
            this.model = model;
        }

        /// <summary>Defines the label; an existing one is left as it is.</summary>
        public int SetPier(string name)
        {
            if (Names.Blank(name) || Names.Same(name, "None"))
                return 1;
            if (Names.Find(Labels, p => p, name) == null)
                Labels.Add(name);
            return 0;
        }

        public int GetNameList(ref int numberNames, ref string[] names)
        {
            names = Names.List(Labels, p => p, ref numberNames);
            return 0;
        }

        public int Delete(string name)
        {
            string label = Names.Find(Labels, p => p, name);
            if (label == null || model.AreaObj.Areas.Exists(a => a.Pier == label))
                return 1;
            Labels.Remove(label);
            return 0;
        }

        /// <summary>Renames the label and the objects that carry it.</summary>
        public int ChangeName(string name, string newName)
        {
            string label = Names.Find(Labels, p => p, name);
            if (label == null || Names.Blank(newName) || Names.Same(newName, "None")
                || (!Names.Same(name, newName) && Names.Find(Labels, p => p, newName) != null))
                return 1;
            Labels[Labels.IndexOf(label)] = newName;
            foreach (var area in model.AreaObj.Areas)
                if (area.Pier == label)
                    area.Pier = newName;
            return 0;
        }
    }

    public class cSpandrelLabel
    {
        internal class Spandrel
        {
            public string Name;
            public bool IsMultiStory;
        }

        private readonly cSapModel model;
        internal readonly List<Spandrel> Labels = new List<Spandrel>();

        internal cSpandrelLabel(cSapModel model)
        {
            this.model = model;
        }

        /// <summary>Defines the label, or sets whether an existing one spans several stories.</summary>
        public int SetSpandrel(string name, bool isMultiStory)
        {
            if (Names.Blank(name) || Names.Same(name, "None"))
                return 1;
            Spandrel label = Names.Find(Labels, s => s.Name, name);
            if (label == null)
                Labels.Add(label = new Spandrel { Name = name });
            label.IsMultiStory = isMultiStory;
            return 0;
        }

        public int GetNameList(ref int numberNames, ref string[] names, ref bool[] isMultiStory)
        {
            names = Names.List(Labels, s => s.Name, ref numberNames);
            isMultiStory = Labels.ConvertAll(s => s.IsMultiStory).ToArray();
            return 0;
        }

        public int Delete(string name)
        {
            Spandrel label = Names.Find(Labels, s => s.Name, name);
            if (label == null || model.AreaObj.Areas.Exists(a => a.Spandrel == label.Name))
                return 1;
            Labels.Remove(label);
            return 0;
        }

        /// <summary>Renames the label and the objects that carry it.</summary>
        public int ChangeName(string name, string newName)
        {
            Spandrel label = Names.Find(Labels, s => s.Name, name);
            if (label == null || Names.Blank(newName) || Names.Same(newName, "None")
                || (!Names.Same(name, newName) && Names.Find(Labels, s => s.Name, newName) != null))
                return 1;
            foreach (var area in model.AreaObj.Areas)
                if (area.Spandrel == label.Name)
                    area.Spandrel = newName;
            label.Name = newName;
            return 0;
        }
    }
}
