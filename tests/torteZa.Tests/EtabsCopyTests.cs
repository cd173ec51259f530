/*
 * Exercises the ETABS copy forms and the combination-envelope form against in-memory cOAPI models
 * built through the same ETABSv1 members the program calls. Most tests fill a source and a
 * destination, then call Copy: it shows the form, lists each model in its combo box through Offer,
 * clicks both connect buttons and Copy, and waits for a closing caption. The destination is then
 * read back through the Describe helpers. They flatten a case, a combination or a material into
 * one string, so source and destination can be compared whole. Names wraps any GetNameList-shaped
 * method and returns just the names.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ETABSv1;
using Xunit;

namespace torteZa.Tests
{
    /// <summary>
    /// The ETABS copy tools run on stand-in models (stubs/ETABSv1): each model is put into the
    /// form's combo box where the running-object table would have listed it, and the form's own
    /// Connect and Copy buttons are clicked. Message boxes are answered from a timer.
    /// </summary>
    public class EtabsCopyTests
    {
        [Fact]
        public void Patterns_are_copied_with_type_self_weight_and_auto_lateral_tables()
        {
            var source = new cOAPI(@"C:\models\Source.EDB");
            var p = source.SapModel.LoadPatterns;
            p.Add("DEAD", eLoadPatternType.Dead, 1, true);
            p.Add("EQX", eLoadPatternType.Quake, 0, true);
            p.Add("WX", eLoadPatternType.Wind, 0, false);
            PutTable(source, "Load Pattern Definitions - Auto Seismic - ASCE 7-16", "Name", "R", "EQX", "8");
            PutTable(source, "Load Pattern Definitions - Auto Wind - ASCE 7-16", "Name", "Speed", "WX", "45");
            var dest = new cOAPI(@"C:\models\Dest.EDB");
            // OLD exists only in the destination. The name list below expects it gone, so the copy
            // replaces the destination's patterns rather than adding to them.
            dest.SapModel.LoadPatterns.Add("OLD", eLoadPatternType.Dead, 0, false);

            using var form = new LoadPatternsForm();
            Copy(form, source, dest);

            var d = dest.SapModel.LoadPatterns;
            Assert.Equal(new[] { "DEAD", "EQX", "WX" }, Names(d.GetNameList));
            eLoadPatternType type = 0;
            double selfWeight = 0;
            string code = "";
            d.GetLoadType("WX", ref type);
            d.GetSelfWTMultiplier("DEAD", ref selfWeight);
            d.GetAutoSeismicCode("EQX", ref code);
            // DEAD's self-weight multiplier of 1 comes through, and so does WX's wind type.
            Assert.Equal((eLoadPatternType.Wind, 1.0, "ASCE 7-16"), (type, selfWeight, code));
            // DEAD and EQX were added with true as the last argument and WX with false. Only the
            // first two have load cases in the destination.
            Assert.Equal(new[] { "DEAD", "EQX" }, Names(dest.SapModel.LoadCases.GetNameList));
            Assert.Equal(new[] { "WX", "45" }, TableData(dest, "Load Pattern Definitions - Auto Wind - ASCE 7-16"));
        }

        [Fact]
        public void Load_cases_are_copied_with_initial_case_and_loads()
        {
            var source = new cOAPI(@"C:\models\Source.EDB");
            var c = source.SapModel.LoadCases;
            c.StaticLinear.SetCase("DEAD");
            string[] names = { "DEAD", "LIVE" }, types = { "Load", "Load" };
            double[] factors = { 1.2, 1.6 };
            // The same arrays serve both cases; the count is 1 here and 2 for NLGRAV.
            c.StaticLinear.SetLoads("DEAD", 1, ref names, ref types, ref factors);
            c.StaticNonlinear.SetCase("NLGRAV");
            c.StaticNonlinear.SetInitialCase("NLGRAV", "DEAD");
            c.StaticNonlinear.SetLoads("NLGRAV", 2, ref names, ref types, ref factors);
            c.ModalEigen.SetCase("MODAL");
            c.ResponseSpectrum.SetCase("SPECX");
            var dest = new cOAPI(@"C:\models\Dest.EDB");

            using var form = new LoadCasesForm();
            Copy(form, source, dest);

            // Cases of all four kinds arrive, in the source's order.
            Assert.Equal(new[] { "DEAD", "NLGRAV", "MODAL", "SPECX" }, Names(dest.SapModel.LoadCases.GetNameList));
            Assert.Equal("NonlinearStatic from DEAD: DEAD Load 1.2, LIVE Load 1.6", DescribeCase(dest, "NLGRAV"));
            // For MODAL and SPECX, DescribeCase gives only the type name, so for those two only
            // the type is compared.
            foreach (string name in Names(c.GetNameList))
                Assert.Equal(DescribeCase(source, name), DescribeCase(dest, name));
        }

        [Fact]
        public void Source_with_only_sub_cases_system_cases_or_no_patterns_leaves_the_destination_as_it_is()
        {
            var source = new cOAPI(@"C:\models\Source.EDB");
            // "~LLRF" and "EQX (1/8)" are the only cases in this source, and it has no load
            // patterns, so the copy forms have nothing to copy.
            source.SapModel.LoadCases.StaticLinear.SetCase("~LLRF");
            source.SapModel.LoadCases.StaticLinear.SetCase("EQX (1/8)");
            var dest = new cOAPI(@"C:\models\Dest.EDB");
            dest.SapModel.LoadCases.StaticLinear.SetCase("DEAD");
            dest.SapModel.LoadPatterns.Add("DEAD", eLoadPatternType.Dead, 1, false);

            using (var form = new LoadCasesForm())
                Assert.Contains("Nothing to Copy", Copy(form, source, dest).Captions);
            using (var form = new LoadPatternsForm())
                Assert.Contains("Nothing to Copy", Copy(form, source, dest).Captions);

            // The destination's own case and pattern are untouched.
            Assert.Equal(new[] { "DEAD" }, Names(dest.SapModel.LoadCases.GetNameList));
            Assert.Equal(new[] { "DEAD" }, Names(dest.SapModel.LoadPatterns.GetNameList));
        }

        [Fact]
        public void Combinations_are_copied_with_their_case_lists()
        {
            var source = ModelWithCombos(@"C:\models\Source.EDB");
            var dest = new cOAPI(@"C:\models\Dest.EDB");
            // The destination has both cases the combinations use, so nothing is dropped.
            dest.SapModel.LoadCases.StaticLinear.SetCase("DEAD");
            dest.SapModel.LoadCases.StaticLinear.SetCase("LIVE");

            using var form = new LoadCombinationsForm();
            Copy(form, source, dest);

            Assert.Equal(new[] { "ULS1", "ULS2", "ENV" }, Names(dest.SapModel.RespCombo.GetNameList));
            // ENV is type 1 and lists ULS1 and ULS2, which are copied ahead of it.
            Assert.Equal("1: LoadCombo ULS1 1, LoadCombo ULS2 1", DescribeCombo(dest, "ENV"));
            foreach (string name in new[] { "ULS1", "ULS2" })
                Assert.Equal(DescribeCombo(source, name), DescribeCombo(dest, name));
        }

        [Fact]
        public void Case_the_destination_lacks_is_dropped_from_a_combination()
        {
            var source = ModelWithCombos(@"C:\models\Source.EDB");
            var dest = new cOAPI(@"C:\models\Dest.EDB");
            // The destination has DEAD only, so ULS2 loses its LIVE entry.
            dest.SapModel.LoadCases.StaticLinear.SetCase("DEAD");

            using var form = new LoadCombinationsForm();
            Copy(form, source, dest);

            // ULS2 keeps DEAD and drops LIVE; ENV still finds both of its combinations.
            Assert.Equal(new[] { "ULS1", "ULS2", "ENV" }, Names(dest.SapModel.RespCombo.GetNameList));
            Assert.Equal("0: LoadCase DEAD 1.2", DescribeCombo(dest, "ULS2"));
            // The dropped item is listed in the results box.
            Assert.Contains("Missing: Case:LIVE", Get<TextBox>(form, "txtResults").Text);
        }

        [Fact]
        public void Materials_are_added_or_updated_with_their_properties()
        {
            var source = new cOAPI(@"C:\models\Source.EDB");
            var m = source.SapModel.PropMaterial;
            AddMaterial(source, "C30", eMatType.Concrete);
            m.SetMPIsotropic("C30", 24855578, 0.2, 9.9e-6, 0);
            m.SetOConcrete_1("C30", 30000, false, 1, 2, 4, 0.002, 0.005, -0.1, 0, 0, 0);
            m.SetMaterial("C30", eMatType.Concrete, 255, "c30-guid", "");
            AddMaterial(source, "A992", eMatType.Steel);
            m.SetMPIsotropic("A992", 199947979, 0.3, 1.17e-5, 0);
            m.SetOSteel_1("A992", 345000, 448000, 379000, 493000, 1, 1, 0.015, 0.11, 0.17, -0.1, 0);
            var dest = new cOAPI(@"C:\models\Dest.EDB");
            AddMaterial(dest, "C30", eMatType.Concrete);
            // The destination's C30 starts with other concrete values (fc 25000, lightweight), so
            // the comparison below proves they were overwritten.
            dest.SapModel.PropMaterial.SetOConcrete_1("C30", 25000, true, 1, 1, 1, 0.001, 0.003, 0, 0, 0, 0);

            using var form = new MaterialPropertiesForm();
            Copy(form, source, dest);

            // The type's zero value lists materials of every type.
            Assert.Equal(new[] { "C30", "A992" }, Names((ref int n, ref string[] a) => dest.SapModel.PropMaterial.GetNameList(ref n, ref a, 0)));
            // SetMaterial gave the source's C30 color 255 and its GUID; both reach the
            // destination.
            Assert.StartsWith("Concrete 255 c30-guid E=24855578 fc=30000", DescribeMaterial(dest, "C30"));
            Assert.Equal(DescribeMaterial(source, "C30"), DescribeMaterial(dest, "C30"));
            Assert.Equal(DescribeMaterial(source, "A992"), DescribeMaterial(dest, "A992"));
        }

        [Fact]
        public void Envelope_of_the_picked_combinations_replaces_one_of_the_same_name()
        {
            var model = ModelWithCombos(@"C:\models\Tower.EDB");
            model.SapModel.RespCombo.Add("SLS", 0);
            var sls = eCNameType.LoadCase;
            model.SapModel.RespCombo.SetCaseList("SLS", ref sls, "LIVE", 1);
            var combo = eCNameType.LoadCombo;
            model.SapModel.RespCombo.SetCaseList("ENV", ref combo, "SLS", 1);

            using var form = new LoadCombinationsEnvelopeForm();
            form.Show();
            // Every box is answered Yes, including the one asking whether to replace ENV.
            using var boxes = new Ui.DialogAnswerer("Yes");
            Offer(form, "cmbEtabsModel", model);
            Click(form, "btnConnect");
            Click(form, "btnImport");
            var available = Get<ListBox>(form, "listAvailableCombinations");
            // The combinations are listed in the order they were defined.
            Assert.Equal(new[] { "ULS1", "ULS2", "ENV", "SLS" }, available.Items.Cast<string>());
            // ULS1 and ULS2 are picked, ENV and SLS are not.
            available.SetSelected(0, true);
            available.SetSelected(1, true);
            Click(form, "btnAdd");
            Get<TextBox>(form, "txtEnvelopeName").Text = "ENV";
            Click(form, "btnCreateEnvelope");

            Assert.Equal(new[] { "Connected", "Import Complete", "Combination Already Exists", "Success" }, boxes.Captions);
            // The new ENV has only the two picked combinations; SLS is gone from it.
            Assert.Equal("1: LoadCombo ULS1 1, LoadCombo ULS2 1", DescribeCombo(model, "ENV"));
        }

        [Fact]
        public void Same_model_as_source_and_destination_is_only_warned_about()
        {
            // The same object is passed as source and as destination.
            var model = new cOAPI(@"C:\models\Tower.EDB");
            AddMaterial(model, "A992", eMatType.Steel);
            model.SapModel.PropMaterial.SetOSteel_1("A992", 345000, 448000, 379000, 493000, 1, 1, 0.015, 0.11, 0.17, -0.1, 0);
            string before = DescribeMaterial(model, "A992");

            using var form = new MaterialPropertiesForm();
            var boxes = Copy(form, model, model);

            // The warning appears between the confirmation and Success.
            Assert.Equal(new[] { "Confirm Material Update/Add Operation", "Model Verification Warning", "Success" }, boxes.Captions);
            // The steel values after the run equal those read before it.
            Assert.Equal(before, DescribeMaterial(model, "A992"));
        }

        [Fact]
        public void With_no_ETABS_running_the_form_lists_none_and_will_not_connect()
        {
            using var form = new LoadCasesForm();
            form.Show();
            var combo = Get<ComboBox>(form, "cmbSourceModel");
            // Nothing is offered through Offer here, so the combo keeps what the form itself
            // found.
            Assert.Equal("No ETABS instances found", combo.Text);
            Assert.False(combo.Enabled);

            using var boxes = new Ui.DialogAnswerer("Yes");
            Click(form, "btnConnectSource");

            Assert.Equal(new[] { "Connection Error" }, boxes.Captions);
            // After the failed connect, Copy stays disabled.
            Assert.False(Get<Button>(form, "btnCopy").Enabled);
        }

        // ---- models ----

        /// <summary>Cases DEAD and LIVE; ULS1 = 1.4 DEAD, ULS2 = 1.2 DEAD + 1.6 LIVE, ENV = envelope of ULS1.</summary>
        private static cOAPI ModelWithCombos(string file)
        {
            var etabs = new cOAPI(file);
            var m = etabs.SapModel;
            m.LoadCases.StaticLinear.SetCase("DEAD");
            m.LoadCases.StaticLinear.SetCase("LIVE");
            // SetCaseList takes the item type by ref, so it has to be passed through variables.
            var caseType = eCNameType.LoadCase;
            var comboType = eCNameType.LoadCombo;
            m.RespCombo.Add("ULS1", 0);
            m.RespCombo.SetCaseList("ULS1", ref caseType, "DEAD", 1.4);
            m.RespCombo.Add("ULS2", 0);
            m.RespCombo.SetCaseList("ULS2", ref caseType, "DEAD", 1.2);
            m.RespCombo.SetCaseList("ULS2", ref caseType, "LIVE", 1.6);
            // The second argument 1 makes ENV the type DescribeCombo prints as "1:"; ULS1 and ULS2
            // show "0:".
            m.RespCombo.Add("ENV", 1);
            m.RespCombo.SetCaseList("ENV", ref comboType, "ULS1", 1);
            m.RespCombo.SetCaseList("ENV", ref comboType, "ULS2", 1);
            return etabs;
        }

        private static void AddMaterial(cOAPI etabs, string name, eMatType type)
        {
            string added = "";
            // AddMaterial needs userName: a blank name or one already used returns 1 and adds
            // nothing, and the helper does not look at the result.
            etabs.SapModel.PropMaterial.AddMaterial(ref added, type, "", "", "", name);
        }

        private static void PutTable(cOAPI etabs, string key, params string[] fieldsThenRow)
        {
            // The first two strings are the field names and the rest is one record. For example,
            // "Name", "R", "EQX", "8" gives fields Name and R, and data EQX and 8.
            string[] fields = fieldsThenRow.Take(2).ToArray(), data = fieldsThenRow.Skip(2).ToArray();
            int version = 1, a = 0, b = 0, c = 0, d = 0;
            string log = "";
            etabs.SapModel.DatabaseTables.SetTableForEditingArray(key, ref version, ref fields, 1, ref data);
            // The edited table goes into the model only when ApplyEditedTables is called.
            etabs.SapModel.DatabaseTables.ApplyEditedTables(false, ref a, ref b, ref c, ref d, ref log);
        }

        private static string[] TableData(cOAPI etabs, string key)
        {
            // Returns the table's flat data array, for example WX and 45 for the wind table.
            string[] asked = null, fields = null, data = null;
            int version = 0, records = 0;
            etabs.SapModel.DatabaseTables.GetTableForDisplayArray(key, ref asked, "", ref version, ref fields, ref records, ref data);
            return data;
        }

        private delegate int NameList(ref int count, ref string[] names);

        private static string[] Names(NameList list)
        {
            int count = 0;
            string[] names = null;
            list(ref count, ref names);
            return names;
        }

        private static string DescribeCase(cOAPI etabs, string name)
        {
            var cases = etabs.SapModel.LoadCases;
            eLoadCaseType type = 0;
            int subType = 0, count = 0;
            cases.GetTypeOAPI(name, ref type, ref subType);
            // Only linear and nonlinear static cases are described in full; any other type is
            // given by its name alone.
            var stat = type == eLoadCaseType.LinearStatic ? cases.StaticLinear : type == eLoadCaseType.NonlinearStatic ? cases.StaticNonlinear : null;
            if (stat == null)
                return type.ToString();
            string initial = "";
            string[] loads = null, loadTypes = null;
            double[] factors = null;
            stat.GetInitialCase(name, ref initial);
            stat.GetLoads(name, ref count, ref loads, ref loadTypes, ref factors);
            // For example: "NonlinearStatic from DEAD: DEAD Load 1.2, LIVE Load 1.6".
            return $"{type} from {initial}: " + string.Join(", ", loads.Select((l, i) => $"{l} {loadTypes[i]} {factors[i]}"));
        }

        private static string DescribeCombo(cOAPI etabs, string name)
        {
            int type = 0, count = 0;
            eCNameType[] itemTypes = null;
            string[] items = null;
            double[] factors = null;
            etabs.SapModel.RespCombo.GetTypeOAPI(name, ref type);
            etabs.SapModel.RespCombo.GetCaseList(name, ref count, ref itemTypes, ref items, ref factors);
            // For example: "0: LoadCase DEAD 1.2".
            return $"{type}: " + string.Join(", ", items.Select((item, i) => $"{itemTypes[i]} {item} {factors[i]}"));
        }

        private static string DescribeMaterial(cOAPI etabs, string name)
        {
            var pm = etabs.SapModel.PropMaterial;
            eMatType type = 0;
            int color = 0, i1 = 0, i2 = 0;
            string guid = "", notes = "";
            double e = 0, u = 0, a = 0, g = 0, d1 = 0, d2 = 0, d3 = 0, d4 = 0, d5 = 0, d6 = 0, d7 = 0, d8 = 0;
            bool light = false;
            pm.GetMaterial(name, ref type, ref color, ref guid, ref notes);
            // G is read but left out of the text, since it follows from E and U.
            pm.GetMPIsotropic(name, ref e, ref u, ref a, ref g, 0);
            string text = $"{type} {color} {guid} E={e} U={u} A={a}";
            // fc is inserted after E by replacing " U=". If the concrete read fails, the code
            // falls through to the steel read, which also fails for a concrete material and leaves
            // zeros.
            if (type == eMatType.Concrete && pm.GetOConcrete_1(name, ref d1, ref light, ref d2, ref i1, ref i2, ref d3, ref d4, ref d5, ref d6, ref d7, 0) == 0)
                return text.Replace(" U=", $" fc={d1} U=") + $" {light} {d2} {i1} {i2} {d3} {d4} {d5} {d6} {d7}";
            // This branch runs for every material that is not concrete.
            pm.GetOSteel_1(name, ref d1, ref d2, ref d3, ref d4, ref i1, ref i2, ref d5, ref d6, ref d7, ref d8, 0);
            return text + $" fy={d1} {d2} {d3} {d4} {i1} {i2} {d5} {d6} {d7} {d8}";
        }

        // ---- driving the forms ----

        /// <summary>
        /// Shows the form, offers the two models, connects both sides and clicks Copy, answering
        /// Yes to the confirmation; returns once the copy's closing message has been shown.
        /// </summary>
        private static Ui.DialogAnswerer Copy(Form form, cOAPI source, cOAPI dest)
        {
            form.Show();
            Offer(form, "cmbSourceModel", source);
            Offer(form, "cmbDestinationModel", dest);
            Click(form, "btnConnectSource");
            Click(form, "btnConnectDestination");
            // The answerer is created after connecting, so its captions begin with the copy's
            // confirmation.
            var boxes = new Ui.DialogAnswerer("Yes");
            using (Ui.UseFormsContext())
            {
                Click(form, "btnCopy");
                // The wait ends only on Success, Error or Nothing to Copy.
                Ui.PumpUntil(() => boxes.Captions.Intersect(new[] { "Success", "Error", "Nothing to Copy" }).Any());
            }
            boxes.Dispose();
            // The captions are checked after disposal, once the answerer has stopped.
            Assert.DoesNotContain("Error", boxes.Captions);
            return boxes;
        }

        /// <summary>Lists the model in the combo box as the running-object table would have, and selects it.</summary>
        private static void Offer(Form form, string comboName, cOAPI etabs)
        {
            // ETABSInstanceInfo is nested in each form's own class, so it is made by reflection,
            // and dynamic sets its members by name.
            dynamic info = Activator.CreateInstance(form.GetType().GetNestedType("ETABSInstanceInfo"));
            info.Instance = etabs;
            info.ModelPath = etabs.SapModel.GetModelFilename(true);
            // For example: "C:\models\Source.EDB" for the path and "Source.EDB" for the name.
            info.ModelName = etabs.SapModel.GetModelFilename(false);
            var combo = Get<ComboBox>(form, comboName);
            // Whatever the form listed at startup is replaced, for example "No ETABS instances
            // found".
            combo.Items.Clear();
            combo.Items.Add(info);
            combo.SelectedIndex = 0;
            combo.Enabled = true;
        }

        private static void Click(Form form, string button) => Get<Button>(form, button).PerformClick();

        private static T Get<T>(Form form, string field) => Ui.Field<T>(form, field);
    }
}
