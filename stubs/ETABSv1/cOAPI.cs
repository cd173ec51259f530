// Stand-in for the ETABS API (namespace ETABSv1), which comes with the ETABS host program and
// can't be had here. This is NOT the ETABS API and computes nothing: it holds an in-memory model
// so that what one call puts in, another call reads back. Only the members torteZa calls are here.
// Methods return 0 for success and non-zero for failure (e.g. an unknown name), as the API does.
// Names are matched without regard to case.
//
// How a test gets a model: create an instance with its model file name, fill it through the same
// members the program calls, and put it where the running-object table would have (an
// ETABSInstanceInfo in a form's combo box, or ConnectToETABS(info)):
//
//     var etabs = new cOAPI(@"C:\models\Tower.EDB");      // "" for an unsaved model
//     cSapModel model = etabs.SapModel;
//     model.LoadPatterns.Add("DEAD", eLoadPatternType.Dead, 1, true);
//
// What ETABS makes by drawing and clicking has no API call in the program; a test puts it in with
// the few stand-in-only members marked so: cAreaObj.Add, cFrameObj.Add and their SetSelected.

using System;
using System.Collections.Generic;

namespace ETABSv1
{
    public enum eItemType
    {
        Objects = 0
    }

    /// <summary>The ETABS application object; here it holds one model.</summary>
    public class cOAPI
    {
        public cOAPI(string modelFileName)
        {
            SapModel = new cSapModel(modelFileName);
        }

        public cSapModel SapModel { get; }
    }

    public class cSapModel
    {
        private readonly string modelFileName;

        internal cSapModel(string modelFileName)
        {
            this.modelFileName = modelFileName ?? "";
            AreaObj = new cAreaObj(this);
            FrameObj = new cFrameObj(this);
            PierLabel = new cPierLabel(this);
            SpandrelLabel = new cSpandrelLabel(this);
            SelectObj = new cSelectObj();
            View = new cView();
            LoadCases = new cLoadCases();
            LoadPatterns = new cLoadPatterns(this);
            RespCombo = new cCombo(this);
            PropMaterial = new cPropMaterial();
            DatabaseTables = new cDatabaseTables();
            Analyze = new cAnalyze();
            DesignConcrete = new cDesignConcrete();
            Results = new cAnalysisResults(this);
        }

        public cAreaObj AreaObj { get; }
        public cFrameObj FrameObj { get; }
        public cPierLabel PierLabel { get; }
        public cSpandrelLabel SpandrelLabel { get; }
        public cSelectObj SelectObj { get; }
        public cView View { get; }
        public cLoadCases LoadCases { get; }
        public cLoadPatterns LoadPatterns { get; }
        public cCombo RespCombo { get; }
        public cPropMaterial PropMaterial { get; }
        public cDatabaseTables DatabaseTables { get; }
        public cAnalyze Analyze { get; }
        public cDesignConcrete DesignConcrete { get; }
        public cAnalysisResults Results { get; }

        /// <summary>The file name given at creation: with its folder, or the file name alone.</summary>
        public string GetModelFilename(bool includePath)
        {
            if (includePath || modelFileName.Length == 0)
                return modelFileName;
            return System.IO.Path.GetFileName(modelFileName);
        }
    }

    /// <summary>Name lookups shared by the model's lists.</summary>
    internal static class Names
    {
        public static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public static bool Blank(string name) => string.IsNullOrWhiteSpace(name);

        public static T Find<T>(List<T> items, Func<T, string> nameOf, string name) where T : class
            => name == null ? null : items.Find(x => Same(nameOf(x), name));

        public static string[] List<T>(List<T> items, Func<T, string> nameOf, ref int count)
        {
            count = items.Count;
            return items.ConvertAll(x => nameOf(x)).ToArray();
        }
    }

    public class cView
    {
        /// <summary>There is no view to redraw.</summary>
        public int RefreshView()
        {
            return 0;
        }
    }

    public class cAnalyze
    {
        /// <summary>Succeeds and computes nothing.</summary>
        public int RunAnalysis()
        {
            return 0;
        }
    }

    public class cDesignConcrete
    {
        /// <summary>Succeeds and computes nothing: no design table appears.</summary>
        public int StartDesign()
        {
            return 0;
        }
    }

    public class cAnalysisResults
    {
        internal cAnalysisResults(cSapModel model)
        {
            Setup = new cAnalysisResultsSetup(model);
        }

        public cAnalysisResultsSetup Setup { get; }

        /// <summary>
        /// Nothing is ever analysed here, so the model holds no base reactions: the call succeeds
        /// with no rows.
        /// </summary>
        public int BaseReact(ref int numberResults, ref string[] loadCase, ref string[] stepType, ref double[] stepNum,
            ref double[] fx, ref double[] fy, ref double[] fz, ref double[] mx, ref double[] my, ref double[] mz,
            ref double gx, ref double gy, ref double gz)
        {
            numberResults = 0;
            loadCase = new string[0];
            stepType = new string[0];
            stepNum = new double[0];
            fx = new double[0]; fy = new double[0]; fz = new double[0];
            mx = new double[0]; my = new double[0]; mz = new double[0];
            gx = 0; gy = 0; gz = 0;
            return 0;
        }
    }

    public class cAnalysisResultsSetup
    {
        private readonly cSapModel model;

        internal cAnalysisResultsSetup(cSapModel model)
        {
            this.model = model;
        }

        // No results are held (see BaseReact), so the output selection is checked but not kept.
        public int DeselectAllCasesAndCombosForOutput()
        {
            return 0;
        }

        /// <summary>Fails for a name that is not a load case of the model.</summary>
        public int SetCaseSelectedForOutput(string name)
        {
            return model.LoadCases.Exists(name) ? 0 : 1;
        }
    }
}
