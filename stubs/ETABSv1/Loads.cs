// Stand-in for the ETABS API (namespace ETABSv1); NOT the ETABS API. See cOAPI.cs.
// Load patterns, load cases and load combinations, kept in the order they were made.
// A static case's loads are three parallel arrays in the order the program passes them: load
// names, load types, scale factors (a pattern added with a load case gets its name, "Load", 1).
// A pattern's auto seismic / auto wind code is the <code> of the database table
// "Load Pattern Definitions - Auto Seismic - <code>" (or "- Auto Wind - <code>") that holds a
// record whose Name is the pattern, as set through cDatabaseTables; "" when there is none.

using System;
using System.Collections.Generic;

namespace ETABSv1
{
    public enum eLoadPatternType
    {
        Dead = 1,
        Quake,
        Wind
    }

    public enum eLoadCaseType
    {
        LinearStatic = 1,
        NonlinearStatic,
        Modal,
        ResponseSpectrum
    }

    public enum eCNameType
    {
        LoadCase = 0,
        LoadCombo = 1
    }

    public class cLoadPatterns
    {
        private class Pattern
        {
            public string Name;
            public eLoadPatternType Type;
            public double SelfWTMultiplier;
        }

        private readonly cSapModel model;
        private readonly List<Pattern> patterns = new List<Pattern>();

        internal cLoadPatterns(cSapModel model)
        {
            this.model = model;
        }

        /// <summary>
        /// Adds the pattern and, when asked and no case has its name yet, a linear static load case
        /// of that name applying it. Fails for a name already used.
        /// </summary>
        public int Add(string name, eLoadPatternType myType, double selfWTMultiplier, bool addLoadCase)
        {
            if (Names.Blank(name) || Names.Find(patterns, p => p.Name, name) != null)
                return 1;
            patterns.Add(new Pattern { Name = name, Type = myType, SelfWTMultiplier = selfWTMultiplier });
            if (addLoadCase && !model.LoadCases.Exists(name))
            {
                model.LoadCases.StaticLinear.SetCase(name);
                string[] loadNames = { name }, loadTypes = { "Load" };
                double[] values = { 1 };
                model.LoadCases.StaticLinear.SetLoads(name, 1, ref loadNames, ref loadTypes, ref values);
            }
            return 0;
        }

        public int Delete(string name)
        {
            return patterns.Remove(Names.Find(patterns, p => p.Name, name)) ? 0 : 1;
        }

        public int GetNameList(ref int numberNames, ref string[] names)
        {
            names = Names.List(patterns, p => p.Name, ref numberNames);
            return 0;
        }

        public int GetLoadType(string name, ref eLoadPatternType myType)
        {
            Pattern pattern = Names.Find(patterns, p => p.Name, name);
            if (pattern == null)
                return 1;
            myType = pattern.Type;
            return 0;
        }

        public int GetSelfWTMultiplier(string name, ref double selfWTMultiplier)
        {
            Pattern pattern = Names.Find(patterns, p => p.Name, name);
            if (pattern == null)
                return 1;
            selfWTMultiplier = pattern.SelfWTMultiplier;
            return 0;
        }

        public int SetSelfWTMultiplier(string name, double selfWTMultiplier)
        {
            Pattern pattern = Names.Find(patterns, p => p.Name, name);
            if (pattern == null)
                return 1;
            pattern.SelfWTMultiplier = selfWTMultiplier;
            return 0;
        }

        /// <summary>Fails unless the name is a Quake pattern.</summary>
        public int GetAutoSeismicCode(string name, ref string codeName)
        {
            return GetAutoCode(name, eLoadPatternType.Quake, "Load Pattern Definitions - Auto Seismic - ", ref codeName);
        }

        /// <summary>Fails unless the name is a Wind pattern.</summary>
        public int GetAutoWindCode(string name, ref string codeName)
        {
            return GetAutoCode(name, eLoadPatternType.Wind, "Load Pattern Definitions - Auto Wind - ", ref codeName);
        }

        private int GetAutoCode(string name, eLoadPatternType type, string tablePrefix, ref string codeName)
        {
            Pattern pattern = Names.Find(patterns, p => p.Name, name);
            if (pattern == null || pattern.Type != type)
                return 1;
            codeName = "";
            foreach (var table in model.DatabaseTables.Tables)
            {
                int nameField = Array.FindIndex(table.Fields, f => f == "Name");
                if (!table.Key.StartsWith(tablePrefix, StringComparison.OrdinalIgnoreCase) || nameField < 0)
                    continue;
                for (int r = 0; r < table.Records; r++)
                    if (Names.Same(table.Data[r * table.Fields.Length + nameField], pattern.Name))
                    {
                        codeName = table.Key.Substring(tablePrefix.Length);
                        return 0;
                    }
            }
            return 0;
        }
    }

    public class cLoadCases
    {
        internal class LoadCase
        {
            public string Name;
            public eLoadCaseType Type;
            public string InitialCase = "";
            public string[] LoadNames = new string[0];
            public string[] LoadTypes = new string[0];
            public double[] LoadValues = new double[0];
        }

        internal readonly List<LoadCase> Cases = new List<LoadCase>();

        internal cLoadCases()
        {
            StaticLinear = new cCaseStatic(this, eLoadCaseType.LinearStatic);
            StaticNonlinear = new cCaseStatic(this, eLoadCaseType.NonlinearStatic);
            ModalEigen = new cCase(this, eLoadCaseType.Modal);
            ResponseSpectrum = new cCase(this, eLoadCaseType.ResponseSpectrum);
        }

        public cCaseStatic StaticLinear { get; }
        public cCaseStatic StaticNonlinear { get; }
        public cCase ModalEigen { get; }
        public cCase ResponseSpectrum { get; }

        internal bool Exists(string name) => Names.Find(Cases, c => c.Name, name) != null;

        public int GetNameList(ref int numberNames, ref string[] names)
        {
            names = Names.List(Cases, c => c.Name, ref numberNames);
            return 0;
        }

        public int Delete(string name)
        {
            return Cases.Remove(Names.Find(Cases, c => c.Name, name)) ? 0 : 1;
        }

        /// <summary>The case's type; no sub type is held, so it comes back 0.</summary>
        public int GetTypeOAPI(string name, ref eLoadCaseType caseType, ref int subType)
        {
            LoadCase loadCase = Names.Find(Cases, c => c.Name, name);
            if (loadCase == null)
                return 1;
            caseType = loadCase.Type;
            subType = 0;
            return 0;
        }
    }

    /// <summary>The load cases of one type (modal, response spectrum): only made by name here.</summary>
    public class cCase
    {
        internal readonly cLoadCases cases;
        internal readonly eLoadCaseType type;

        internal cCase(cLoadCases cases, eLoadCaseType type)
        {
            this.cases = cases;
            this.type = type;
        }

        /// <summary>Makes the case; a case of that name already there becomes a new, empty one of this type.</summary>
        public int SetCase(string name)
        {
            if (Names.Blank(name))
                return 1;
            int at = cases.Cases.FindIndex(c => Names.Same(c.Name, name));
            var loadCase = new cLoadCases.LoadCase { Name = at < 0 ? name : cases.Cases[at].Name, Type = type };
            if (at < 0)
                cases.Cases.Add(loadCase);
            else
                cases.Cases[at] = loadCase;
            return 0;
        }

        internal cLoadCases.LoadCase Find(string name)
        {
            var loadCase = Names.Find(cases.Cases, c => c.Name, name);
            return loadCase != null && loadCase.Type == type ? loadCase : null;
        }
    }

    /// <summary>The linear or nonlinear static load cases: initial case and applied loads.</summary>
    public class cCaseStatic : cCase
    {
        internal cCaseStatic(cLoadCases cases, eLoadCaseType type) : base(cases, type)
        {
        }

        public int GetInitialCase(string name, ref string initialCase)
        {
            var loadCase = Find(name);
            if (loadCase == null)
                return 1;
            initialCase = loadCase.InitialCase;
            return 0;
        }

        /// <summary>"" starts from zero; any other name must be a load case of the model.</summary>
        public int SetInitialCase(string name, string initialCase)
        {
            var loadCase = Find(name);
            if (loadCase == null || (!string.IsNullOrEmpty(initialCase) && !cases.Exists(initialCase)))
                return 1;
            loadCase.InitialCase = initialCase ?? "";
            return 0;
        }

        public int GetLoads(string name, ref int numberLoads, ref string[] loadNames, ref string[] loadTypes, ref double[] loadValues)
        {
            var loadCase = Find(name);
            if (loadCase == null)
                return 1;
            numberLoads = loadCase.LoadNames.Length;
            loadNames = (string[])loadCase.LoadNames.Clone();
            loadTypes = (string[])loadCase.LoadTypes.Clone();
            loadValues = (double[])loadCase.LoadValues.Clone();
            return 0;
        }

        /// <summary>Replaces the case's loads with the first numberLoads entries of the arrays.</summary>
        public int SetLoads(string name, int numberLoads, ref string[] loadNames, ref string[] loadTypes, ref double[] loadValues)
        {
            var loadCase = Find(name);
            if (loadCase == null || numberLoads < 0 || loadNames == null || loadTypes == null || loadValues == null
                || loadNames.Length < numberLoads || loadTypes.Length < numberLoads || loadValues.Length < numberLoads)
                return 1;
            loadCase.LoadNames = new string[numberLoads];
            loadCase.LoadTypes = new string[numberLoads];
            loadCase.LoadValues = new double[numberLoads];
            Array.Copy(loadNames, loadCase.LoadNames, numberLoads);
            Array.Copy(loadTypes, loadCase.LoadTypes, numberLoads);
            Array.Copy(loadValues, loadCase.LoadValues, numberLoads);
            return 0;
        }
    }

    /// <summary>Load combinations: a type number (the program reads 1 as envelope) and a list of cases and combinations with scale factors.</summary>
    public class cCombo
    {
        private class Combo
        {
            public string Name;
            public int ComboType;
            public readonly List<eCNameType> ItemTypes = new List<eCNameType>();
            public readonly List<string> ItemNames = new List<string>();
            public readonly List<double> ScaleFactors = new List<double>();
        }

        private readonly cSapModel model;
        private readonly List<Combo> combos = new List<Combo>();

        internal cCombo(cSapModel model)
        {
            this.model = model;
        }

        /// <summary>Adds an empty combination; fails for a name already used.</summary>
        public int Add(string name, int comboType)
        {
            if (Names.Blank(name) || Names.Find(combos, c => c.Name, name) != null)
                return 1;
            combos.Add(new Combo { Name = name, ComboType = comboType });
            return 0;
        }

        public int Delete(string name)
        {
            return combos.Remove(Names.Find(combos, c => c.Name, name)) ? 0 : 1;
        }

        public int GetNameList(ref int numberNames, ref string[] names)
        {
            names = Names.List(combos, c => c.Name, ref numberNames);
            return 0;
        }

        public int GetTypeOAPI(string name, ref int comboType)
        {
            Combo combo = Names.Find(combos, c => c.Name, name);
            if (combo == null)
                return 1;
            comboType = combo.ComboType;
            return 0;
        }

        public int GetCaseList(string name, ref int numberItems, ref eCNameType[] cNameType, ref string[] cName, ref double[] sf)
        {
            Combo combo = Names.Find(combos, c => c.Name, name);
            if (combo == null)
                return 1;
            numberItems = combo.ItemNames.Count;
            cNameType = combo.ItemTypes.ToArray();
            cName = combo.ItemNames.ToArray();
            sf = combo.ScaleFactors.ToArray();
            return 0;
        }

        /// <summary>
        /// Adds a load case or another combination to the combination, or sets its scale factor
        /// when already listed. Fails when either name is unknown.
        /// </summary>
        public int SetCaseList(string name, ref eCNameType cNameType, string cName, double sf)
        {
            Combo combo = Names.Find(combos, c => c.Name, name);
            string item = cNameType == eCNameType.LoadCase ? Names.Find(model.LoadCases.Cases, c => c.Name, cName)?.Name
                : cNameType == eCNameType.LoadCombo && !Names.Same(cName, name) ? Names.Find(combos, c => c.Name, cName)?.Name : null;
            if (combo == null || item == null)
                return 1;
            for (int i = 0; i < combo.ItemNames.Count; i++)
                if (combo.ItemTypes[i] == cNameType && Names.Same(combo.ItemNames[i], item))
                {
                    combo.ScaleFactors[i] = sf;
                    return 0;
                }
            combo.ItemTypes.Add(cNameType);
            combo.ItemNames.Add(item);
            combo.ScaleFactors.Add(sf);
            return 0;
        }
    }
}
