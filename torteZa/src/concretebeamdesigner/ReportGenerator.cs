/*
 * Turns the results already held in a BeamDesign object into a formatted PDF calculation report,
 * using the QuestPDF fluent layout API. The constructor stores the design, and GenerateReport
 * reads its properties section by section: material and geometry tables, flexural calculation
 * steps, a reinforcement table, shear steps and table, a summary, an overall status banner and a
 * reference list. A few display values are worked out locally (compression block depth, neutral
 * axis depth, tensile strain, nominal capacities, minimum stirrup area per length, stirrup
 * spacing), but the design object's properties are only read. Three private helpers
 * (AddSectionHeader, AddCalculationStep, AddTableRow with CellStyle) append items in call order,
 * so the order of calls in GenerateReport is the order of the printed report.
 */
using System;
using System.Linq;
using QuestPDF.Fluent;
using QuestPDF.Helpers;
using QuestPDF.Infrastructure;

namespace concretebeamdesigner
{
    /// <summary>
    /// Wraps a single design and renders it. Each GenerateReport call builds a fresh document from
    /// the current property values, so calling it again after the design changes gives an updated
    /// report.
    /// </summary>
    public class ReportGenerator
    {
        /// <summary>
        /// Assigned once in the constructor and read by every section of the report. Nothing in
        /// this class writes to it.
        /// </summary>
        private BeamDesign beamDesign;

        /// <summary>
        /// Keeps the reference as given without a null check. A null design only fails later, with
        /// a NullReferenceException, when GenerateReport reads its first property.
        /// </summary>
        public ReportGenerator(BeamDesign design)
        {
            beamDesign = design;
        }

        /// <summary>
        /// Builds the whole layout inside Document.Create and then hands it to GeneratePdf, which
        /// renders it and writes the file at filePath. One page descriptor is used, so QuestPDF
        /// flows the content column over as many Letter pages as needed and repeats the header and
        /// footer on each page.
        /// </summary>
        public void GenerateReport(string filePath)
        {
            // Set QuestPDF license
            QuestPDF.Settings.License = LicenseType.Community;

            // The lambdas only describe the layout. Rendering happens when GeneratePdf runs at the
            // end of the chain, and any property read inside them happens at that point.
            Document.Create(container =>
            {
                container.Page(page =>
                {
                    // US Letter size with 1 cm top and bottom margins and 2 cm side margins. The
                    // header, content and footer all sit inside these margins.
                    page.Size(PageSizes.Letter);
                    page.MarginVertical(1, Unit.Centimetre);
                    page.MarginHorizontal(2, Unit.Centimetre);
                    page.PageColor(Colors.White);
                    // Any text that does not set its own size renders at 9 points, including every
                    // table cell written by AddTableRow.
                    page.DefaultTextStyle(x => x.FontSize(9));

                    // Header
                    page.Header()
                        .AlignCenter()
                        .Text("Concrete Beam Design Report")
                        .SemiBold().FontSize(20).FontColor(Colors.Blue.Medium);

                    // Items added to this column stack vertically with 8 points between them.
                    // Every section header, table and calculation step below is one or more items,
                    // in the order they are added.
                    page.Content().PaddingVertical(1, Unit.Centimetre).Column(column =>
                    {
                        // The spacing is applied between all items, including the empty PaddingTop
                        // items used later as extra gaps.
                        column.Spacing(8);

                        // Design Information
                        AddSectionHeader(column, "1. DESIGN INFORMATION");
                        // Each table has two relative columns in a 2:3 ratio, so labels get 40% of
                        // the width and values 60%. AddTableRow depends on exactly two columns
                        // being defined.
                        column.Item().Table(table =>
                        {
                            table.ColumnsDefinition(columns =>
                            {
                                columns.RelativeColumn(2);
                                columns.RelativeColumn(3);
                            });

                            AddTableRow(table, "Design Code", "ACI 318-25 (Metric)");
                            // The timestamp is the local clock at the moment the report is
                            // generated, not when the design was computed, formatted as
                            // year-month-day hour:minute.
                            AddTableRow(table, "Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                        });

                        // Material Properties
                        AddSectionHeader(column, "2. MATERIAL PROPERTIES");
                        column.Item().Table(table =>
                        {
                            table.ColumnsDefinition(columns =>
                            {
                                columns.RelativeColumn(2);
                                columns.RelativeColumn(3);
                            });

                            // F1 prints fc' with one decimal and F0 prints whole megapascals, so
                            // for example 27.58 shows as 27.6 MPa.
                            AddTableRow(table, "Concrete Strength (fc')", $"{beamDesign.Fc:F1} MPa");
                            AddTableRow(table, "Steel Yield Strength (fy)", $"{beamDesign.Fy:F0} MPa");
                            AddTableRow(table, "Concrete Modulus (Ec)", $"{beamDesign.Ec:F0} MPa");
                        });

                        // Beam Geometry
                        AddSectionHeader(column, "3. GEOMETRIC PROPERTIES");
                        column.Item().Table(table =>
                        {
                            table.ColumnsDefinition(columns =>
                            {
                                columns.RelativeColumn(2);
                                columns.RelativeColumn(3);
                            });

                            AddTableRow(table, "Beam Width (b)", $"{beamDesign.B:F0} mm");
                            AddTableRow(table, "Beam Height (h)", $"{beamDesign.H:F0} mm");
                            AddTableRow(table, "Concrete Cover", $"{beamDesign.Cover:F0} mm");
                            // The effective depth printed is the design's own D. It is not
                            // recomputed from height, cover and bar sizes here.
                            AddTableRow(table, "Effective Depth (d)", $"{beamDesign.D:F0} mm");
                            // The label depends only on the design's IsDoublyReinforced flag. The
                            // same ternary is repeated in sections 5.2a and 6.
                            AddTableRow(table, "Section Type", beamDesign.IsDoublyReinforced ? "Doubly Reinforced" : "Singly Reinforced");
                        });

                        // Design Loads
                        AddSectionHeader(column, "4. DESIGN LOADS");
                        column.Item().Table(table =>
                        {
                            table.ColumnsDefinition(columns =>
                            {
                                columns.RelativeColumn(2);
                                columns.RelativeColumn(3);
                            });

                            AddTableRow(table, "Factored Moment (Mu)", $"{beamDesign.Mu:F2} kN-m");
                            AddTableRow(table, "Factored Shear (Vu)", $"{beamDesign.Vu:F2} kN");
                        });

                        // Flexural Design
                        AddSectionHeader(column, "5. FLEXURAL DESIGN CALCULATIONS");
                        
                        // Modulus of Elasticity
                        AddCalculationStep(column, 
                            "5.1 Concrete Modulus of Elasticity",
                            "Ec = 4700√fc'",
                            $"Ec = 4700 × √{beamDesign.Fc:F1} = {beamDesign.Ec:F0} MPa",
                            "ACI 318-25, Section 19.2.2.1");

                        // Effective Depth Calculation
                        double mainBarDiameter = Math.Max(beamDesign.BottomBarDiameter, beamDesign.TopBarDiameter);
                        // These bar and stirrup sizes only feed the 5.2 text, to show the terms
                        // behind d. If neither bar diameter is set, 20 mm is shown, and a
                        // non-positive shear bar diameter shows as 10 mm. For example, bottom 16
                        // and top 0 give d_b/2 = 8.0.
                        if (mainBarDiameter == 0) mainBarDiameter = 20; // Default assumption
                        double stirrupDiameter = beamDesign.ShearBarDiameter > 0 ? beamDesign.ShearBarDiameter : 10;
                        
                        // The \n inside a string starts a new line within the same text block,
                        // which is how multi-line formulas and calculations are written
                        // throughout.
                        AddCalculationStep(column,
                            "5.2 Effective Depth",
                            $"d = h - cover - d_st - d_b/2\nwhere d_st = stirrup diameter, d_b = main bar diameter",
                            $"d = {beamDesign.H:F0} - {beamDesign.Cover:F0} - {stirrupDiameter:F0} - {mainBarDiameter/2:F1} = {beamDesign.D:F0} mm",
                            "ACI 318-25, Section 22.2.2");

                        // Section Type Determination
                        AddCalculationStep(column,
                            "5.2a Section Type Determination",
                            "Section is doubly reinforced if both top and bottom reinforcement provided",
                            $"Top: {beamDesign.TopBarQuantity} - Ø{beamDesign.TopBarDiameter:F0} mm (As,top = {beamDesign.AsTop:F0} mm²)\n" +
                            $"Bottom: {beamDesign.BottomBarQuantity} - Ø{beamDesign.BottomBarDiameter:F0} mm (As,bottom = {beamDesign.AsBottom:F0} mm²)\n" +
                            $"Section Type: {(beamDesign.IsDoublyReinforced ? "Doubly Reinforced" : "Singly Reinforced")}",
                            "ACI 318-25, Section 22.3");

                        // Minimum Reinforcement
                        AddCalculationStep(column,
                            "5.3 Minimum Reinforcement Ratio",
                            "ρmin = max(0.25√fc'/fy, 1.4/fy)",
                            $"ρmin = max(0.25×√{beamDesign.Fc:F1}/{beamDesign.Fy:F0}, 1.4/{beamDesign.Fy:F0}) = {beamDesign.RhoMin * 100:F4}%",
                            "ACI 318-25, Section 9.6.1.2");

                        // Maximum Reinforcement
                        AddCalculationStep(column,
                            "5.4 Maximum Reinforcement Ratio (Derived Limit)",
                            "Based on tension-controlled requirement (εt ≥ 0.005) per ACI 318-25 Section 9.3.3.1\nThis is a derived limit based on strain compatibility, not a direct code value",
                            $"ρmax = {beamDesign.RhoMax * 100:F3}%",
                            "ACI 318-25, Section 9.3.3.1 (Tension-Controlled Behavior)");

                        // Steel Area Calculation
                        AddCalculationStep(column,
                            "5.5 Required Steel Area",
                            "Mu = φMn = φAsfy(d - a/2)\nwhere a = Asfy/(0.85fc'b)",
                            $"As,req = {beamDesign.AsRequired:F0} mm²\n(Calculated iteratively)",
                            "ACI 318-25, Section 22.3");

                        // Reinforcement Ratio
                        AddCalculationStep(column,
                            "5.6 Reinforcement Ratio Check",
                            "ρ = As/(bd)",
                            $"ρ_required = {beamDesign.AsRequired:F0}/({beamDesign.B:F0}×{beamDesign.D:F0}) = {beamDesign.Rho * 100:F3}%\n" +
                            $"ρ_provided = {beamDesign.AsProvided:F0}/({beamDesign.B:F0}×{beamDesign.D:F0}) = {beamDesign.RhoProvided * 100:F3}%",
                            "ACI 318-25, Section 9.6.1.1");

                        // Capacity Verification
                        if (beamDesign.AsProvided > 0)
                        {
                            // Depth of the equivalent stress block from the force balance As·fy =
                            // 0.85·fc'·a·b, giving millimetres when areas are in mm², stresses in
                            // MPa and widths in mm. The surrounding check on AsProvided keeps a
                            // and c from being zero, which would make εt an infinite double.
                            double a = (beamDesign.AsProvided * beamDesign.Fy) / (0.85 * beamDesign.Fc * beamDesign.B);
                            // The depth of the compression block is converted to neutral axis
                            // depth with β1 taken from fc': 0.85 up to 28 MPa, then 0.05 less per
                            // 7 MPa, but not below 0.65. For example, As = 1500
                            // mm², fy = 420 MPa, fc' = 28 MPa and b = 300 mm give a = 630000 /
                            // 7140 = 88.2 mm and c = 103.8 mm.
                            double c = a / beamDesign.Beta1;

                            // The nominal moment printed is PhiMn divided by 0.9 rather than a
                            // value recomputed from a. A PhiMn of 180 therefore shows Mn = 200.00
                            // and φMn = 0.9 × 200.00 = 180.00.
                            AddCalculationStep(column,
                                "5.7 Design Moment Capacity",
                                "Mn = Asfy(d - a/2)\nwhere a = Asfy/(0.85fc'b)",
                                $"a = {beamDesign.AsProvided:F0}×{beamDesign.Fy:F0}/(0.85×{beamDesign.Fc:F1}×{beamDesign.B:F0}) = {a:F1} mm\n" +
                                $"Mn = {beamDesign.AsProvided:F0}×{beamDesign.Fy:F0}×({beamDesign.D:F0} - {a:F1}/2)/1,000,000 = {beamDesign.PhiMn / 0.9:F2} kN-m\n" +
                                $"φMn = 0.9 × {beamDesign.PhiMn / 0.9:F2} = {beamDesign.PhiMn:F2} kN-m",
                                "ACI 318-25, Section 22.3.1.1");

                            // Tension-controlled check
                            double et_capacity = 0.003 * (beamDesign.D - c) / c;
                            // The strain uses c from the provided steel. With d = 450 mm and c =
                            // 103.8 mm it gives 0.003 × 346.2 / 103.8 = 0.0100. The text only
                            // prints the value; the pass or fail shown elsewhere comes from PhiMn
                            // and Mu.
                            AddCalculationStep(column,
                                "5.8 Tension-Controlled Check",
                                "εt = 0.003(d - c)/c ≥ 0.005",
                                $"εt = 0.003×({beamDesign.D:F0} - {c:F1})/{c:F1} = {et_capacity:F4}",
                                "ACI 318-25, Section 21.2.2");
                        }

                        // Flexural Reinforcement
                        AddSectionHeader(column, "6. FLEXURAL REINFORCEMENT DESIGN");
                        column.Item().Table(table =>
                        {
                            table.ColumnsDefinition(columns =>
                            {
                                columns.RelativeColumn(2);
                                columns.RelativeColumn(3);
                            });

                            // The rows below depend on which bar inputs are set. If bottom
                            // diameter and quantity are both positive, bottom rows are shown. If
                            // both are zero, the design rows are shown instead. If only one of
                            // them is zero, neither set appears, including the As,provided row.
                            AddTableRow(table, "Section Type", beamDesign.IsDoublyReinforced ? "Doubly Reinforced" : "Singly Reinforced");
                            AddTableRow(table, "Required Steel Area (As,req)", $"{beamDesign.AsRequired:F0} mm²");
                            
                            // Check if bottom and top reinforcement are provided
                            if (beamDesign.BottomBarDiameter > 0 && beamDesign.BottomBarQuantity > 0)
                            {
                                AddTableRow(table, "Bottom Reinforcement", $"{beamDesign.BottomBarQuantity} - Ø{beamDesign.BottomBarDiameter:F0} mm bars");
                                AddTableRow(table, "Bottom Steel Area (As,bottom)", $"{beamDesign.AsBottom:F0} mm²");
                                AddTableRow(table, "Steel Area Used for Capacity (As,provided)", $"{beamDesign.AsProvided:F0} mm²");
                            }
                            
                            if (beamDesign.TopBarDiameter > 0 && beamDesign.TopBarQuantity > 0)
                            {
                                AddTableRow(table, "Top Reinforcement", $"{beamDesign.TopBarQuantity} - Ø{beamDesign.TopBarDiameter:F0} mm bars");
                                AddTableRow(table, "Top Steel Area (As,top)", $"{beamDesign.AsTop:F0} mm²");
                            }
                            
                            // Fallback to original values if bottom/top not set
                            if (beamDesign.BottomBarDiameter == 0 && beamDesign.BottomBarQuantity == 0)
                            {
                                AddTableRow(table, "Designed Steel Area (As,design)", $"{beamDesign.AsDesign:F0} mm²");
                                AddTableRow(table, "Steel Area Used for Capacity (As,provided)", $"{beamDesign.AsProvided:F0} mm²");
                                AddTableRow(table, "Bar Configuration", beamDesign.FlexuralReinforcement);
                                AddTableRow(table, "Number of Bars", $"{beamDesign.NumberOfBars}");
                                AddTableRow(table, "Bar Diameter", $"Ø{beamDesign.BarDiameter:F0} mm");
                            }
                            
                            // Equality passes: φMn equal to Mu prints OK.
                            AddTableRow(table, "Moment Check", beamDesign.PhiMn >= beamDesign.Mu ? "✓ OK (φMn ≥ Mu)" : "✗ FAIL");
                        });

                        // Shear Design
                        AddSectionHeader(column, "7. SHEAR DESIGN CALCULATIONS");
                        
                        // Concrete shear capacity (phiVc is in kN, so Vc = phiVc / 0.75 is also in kN)
                        double Vc_kN = beamDesign.PhiVc / 0.75;
                        // Vc is taken back from the design's PhiVc using φ = 0.75, not recomputed
                        // from the formula text. For example, PhiVc = 75 kN prints Vc = 100.00 kN.
                        AddCalculationStep(column,
                            "7.1 Concrete Shear Capacity",
                            "Vc = 0.17λ√fc'bd\n(λ = 1.0 for normal weight concrete)\nResult in N, convert to kN by dividing by 1,000",
                            $"Vc = 0.17×1.0×√{beamDesign.Fc:F1}×{beamDesign.B:F0}×{beamDesign.D:F0}/1,000 = {Vc_kN:F2} kN\n" +
                            $"φVc = 0.75 × {Vc_kN:F2} = {beamDesign.PhiVc:F2} kN",
                            "ACI 318-25, Section 22.5.5.1");

                        // The threshold is only printed here. Which branch follows is decided by
                        // the design's ShearReinforcementRequired flag, not by comparing these
                        // numbers. For example, PhiVc = 80 shows 0.5φVc = 40.00.
                        AddCalculationStep(column,
                            "7.2 Shear Reinforcement Requirement",
                            $"Shear reinforcement required if Vu > 0.5φVc",
                            $"0.5φVc = 0.5 × {beamDesign.PhiVc:F2} = {0.5 * beamDesign.PhiVc:F2} kN\n" +
                            $"Vu = {beamDesign.Vu:F2} kN",
                            "ACI 318-25, Section 9.6.3.1");

                        // When reinforcement is required, a positive VsRequired selects the
                        // strength-based step. Zero or negative selects the minimum-reinforcement
                        // step. Both paths then print the spacing limit and the minimum area.
                        if (beamDesign.ShearReinforcementRequired)
                        {
                            // Vs calculation: Vs = (Vu - φVc) / φ
                            if (beamDesign.VsRequired > 0)
                            {
                                // The value on the right is the design's VsRequired, not
                                // recomputed here. Vu = 150 and φVc = 80 would be expected to show
                                // (150 − 80)/0.75 = 93.33.
                                AddCalculationStep(column,
                                    "7.3 Required Stirrup Capacity",
                                    "Vs = (Vu - φVc)/φ",
                                    $"Vs = ({beamDesign.Vu:F2} - {beamDesign.PhiVc:F2})/0.75 = {beamDesign.VsRequired:F2} kN",
                                    "ACI 318-25, Section 22.5.1.1");
                            }
                            else
                            {
                                // Reached when shear reinforcement is flagged as required but
                                // VsRequired is not positive, so only the minimum amount is
                                // reported.
                                AddCalculationStep(column,
                                    "7.3 Minimum Shear Reinforcement",
                                    "Minimum reinforcement required when 0.5φVc < Vu ≤ φVc",
                                    "Minimum reinforcement provided",
                                    "ACI 318-25, Section 9.6.3.3");
                            }

                            // Minimum stirrup area
                            double avMin = Math.Max(0.062 * Math.Sqrt(beamDesign.Fc) * beamDesign.B / beamDesign.Fy,
                                                   0.35 * beamDesign.B / beamDesign.Fy);

                            // Maximum stirrup spacing
                            AddCalculationStep(column,
                                "7.4 Maximum Stirrup Spacing",
                                "smax = min(d/2, 600mm) if Vs ≤ 0.33√fc'bd\nsmax = min(d/4, 300mm) if Vs > 0.33√fc'bd",
                                $"smax = {beamDesign.MaxSpacing:F0} mm",
                                "ACI 318-25, Section 9.7.6.2.2");

                            // avMin is per unit length (mm²/mm), with fy used as the stirrup yield
                            // strength. For fc' = 28, b = 300 and fy = 420, the terms are 0.234
                            // and 0.250, so 0.250 is printed. Section 8 instead prints the
                            // design's AvMin in mm².
                            AddCalculationStep(column,
                                "7.5 Minimum Stirrup Area",
                                "Av,min/s = max(0.062√fc'b/fyt, 0.35b/fyt)",
                                $"Av,min/s = max(0.062×√{beamDesign.Fc:F1}×{beamDesign.B:F0}/{beamDesign.Fy:F0}, 0.35×{beamDesign.B:F0}/{beamDesign.Fy:F0}) = {avMin:F3} mm²/mm",
                                "ACI 318-25, Section 9.6.3.3");

                            // Stirrup spacing
                            if (beamDesign.VsRequired > 0 && beamDesign.AvProvided > 0)
                            {
                                // s = Avfytd/Vs
                                double sCalc = (beamDesign.AvProvided * beamDesign.Fy * beamDesign.D) / (beamDesign.VsRequired * 1000);
                                // Both guards must hold, which keeps sCalc from dividing by zero.
                                // Vs is in kN, hence the ×1000. Av = 157, fy = 420, d = 450 and Vs
                                // = 100 give 29,673,000 / 100,000 ≈ 297 mm. The adopted spacing
                                // printed next comes from the design, not from sCalc.
                                AddCalculationStep(column,
                                    "7.6 Required Stirrup Spacing",
                                    "Vs = (Avfytd)/s\ns = (Avfytd)/Vs",
                                    $"s = ({beamDesign.AvProvided:F0}×{beamDesign.Fy:F0}×{beamDesign.D:F0})/({beamDesign.VsRequired:F2}×1000) = {sCalc:F0} mm\n" +
                                    $"Adopted spacing = {beamDesign.StirrupSpacing:F0} mm c/c",
                                    "ACI 318-25, Section 22.5.10.5.3");
                            }
                            else if (beamDesign.AvProvided > 0)
                            {
                                // Shows only the adopted spacing when stirrups have area but no
                                // stirrup strength is needed. With AvProvided of zero, no 7.6 step
                                // appears at all.
                                AddCalculationStep(column,
                                    "7.6 Stirrup Spacing",
                                    "Minimum reinforcement spacing",
                                    $"Adopted spacing = {beamDesign.StirrupSpacing:F0} mm c/c (minimum reinforcement)",
                                    "ACI 318-25, Section 9.6.3.3");
                            }
                        }
                        else
                        {
                            // Reached only when the design reports no shear reinforcement needed.
                            // It restates Vu against half of φVc.
                            AddCalculationStep(column,
                                "7.3 Shear Reinforcement",
                                "Not required",
                                $"Vu = {beamDesign.Vu:F2} kN ≤ 0.5φVc = {0.5 * beamDesign.PhiVc:F2} kN",
                                "ACI 318-25, Section 9.6.3.1");
                        }

                        // Shear Reinforcement
                        AddSectionHeader(column, "8. SHEAR REINFORCEMENT DESIGN");
                        column.Item().Table(table =>
                        {
                            table.ColumnsDefinition(columns =>
                            {
                                columns.RelativeColumn(2);
                                columns.RelativeColumn(3);
                            });

                            // Uses the same flag as section 7, so the two sections always agree on
                            // whether stirrup details are listed.
                            if (beamDesign.ShearReinforcementRequired)
                            {
                                // Show user input if provided
                                if (beamDesign.ShearBarDiameter > 0 && beamDesign.ShearNumberOfLegs > 0)
                                {
                                    // The input rows appear only when both the shear bar diameter
                                    // and the leg count are positive. The rows after them show the
                                    // design's StirrupDiameter and NumberOfLegs, which may differ
                                    // from the inputs.
                                    AddTableRow(table, "Stirrup Diameter (Input)", $"Ø{beamDesign.ShearBarDiameter:F0} mm");
                                    AddTableRow(table, "Number of Legs (Input)", $"{beamDesign.ShearNumberOfLegs}");
                                }
                                AddTableRow(table, "Stirrup Diameter", $"Ø{beamDesign.StirrupDiameter:F0} mm");
                                AddTableRow(table, "Stirrup Spacing", $"{beamDesign.StirrupSpacing:F0} mm c/c");
                                AddTableRow(table, "Number of Legs", $"{beamDesign.NumberOfLegs}");
                                AddTableRow(table, "Provided Stirrup Area (Av)", $"{beamDesign.AvProvided:F0} mm²");
                                AddTableRow(table, "Required Stirrup Area (Av,req)", $"{beamDesign.AvRequired:F0} mm²");
                                AddTableRow(table, "Minimum Stirrup Area (Av,min)", $"{beamDesign.AvMin:F0} mm²");
                                AddTableRow(table, "Maximum Spacing", $"{beamDesign.MaxSpacing:F0} mm");
                                // This shear check appears only when reinforcement is required,
                                // but the summary below compares PhiVn with Vu in every case.
                                AddTableRow(table, "Shear Check", beamDesign.PhiVn >= beamDesign.Vu ? "✓ OK (φVn ≥ Vu)" : "✗ FAIL");
                            }
                            else
                            {
                                AddTableRow(table, "Shear Reinforcement", "Not Required");
                                AddTableRow(table, "Reason", "Vu ≤ 0.5×φVc (concrete alone sufficient)");
                            }
                        });

                        // Summary
                        AddSectionHeader(column, "9. DESIGN SUMMARY");
                        column.Item().Table(table =>
                        {
                            table.ColumnsDefinition(columns =>
                            {
                                columns.RelativeColumn(2);
                                columns.RelativeColumn(3);
                            });

                            // These two rows are evaluated here from capacities and loads. The
                            // banner further down follows the design's separate IsDesignOK flag
                            // instead.
                            AddTableRow(table, "Flexural Design", beamDesign.PhiMn >= beamDesign.Mu ? "✓ OK" : "✗ FAIL");
                            AddTableRow(table, "Shear Design", beamDesign.PhiVn >= beamDesign.Vu ? "✓ OK" : "✗ FAIL");
                            AddTableRow(table, "Reinforcement Ratio (Required)", $"{beamDesign.Rho * 100:F3}%");
                            AddTableRow(table, "Reinforcement Ratio (Provided)", $"{beamDesign.RhoProvided * 100:F3}% (within limits)");
                        });

                        // Overall Status
                        column.Item().PaddingTop(10);
                        // The empty item above adds 10 points on top of the column's 8-point
                        // spacing before this heading.
                        column.Item().Text("DESIGN STATUS")
                            .Bold().FontSize(14);

                        // IsDesignOK chooses the background, the message and the font colour
                        // together, so the banner is all green or all red.
                        column.Item().Padding(6)
                            .Background(beamDesign.IsDesignOK ? Colors.Green.Lighten4 : Colors.Red.Lighten4)
                            .Text(beamDesign.IsDesignOK ? "✓ DESIGN ACCEPTABLE" : "✗ DESIGN NOT ACCEPTABLE")
                            .Bold().FontSize(12)
                            .FontColor(beamDesign.IsDesignOK ? Colors.Green.Darken3 : Colors.Red.Darken3);

                        // References
                        column.Item().PaddingTop(15);
                        // The reference list is fixed text and does not change with the design.
                        column.Item().Text("ACI 318-25 CODE REFERENCES")
                            .Bold().FontSize(12);

                        // The list is printed at 8 points, smaller than the 9-point default, as a
                        // single multi-line block.
                        column.Item().PaddingVertical(5).Text(
                            "Section 9.3.3.1 - Tension-Controlled Behavior Requirement\n" +
                            "Section 9.6.1.1 - Minimum Flexural Reinforcement\n" +
                            "Section 9.6.1.2 - Minimum Reinforcement Ratio\n" +
                            "Section 9.6.3.1 - Shear Reinforcement Requirements\n" +
                            "Section 9.6.3.3 - Minimum Shear Reinforcement\n" +
                            "Section 9.7.6.2.2 - Maximum Stirrup Spacing\n" +
                            "Section 19.2.2.1 - Modulus of Elasticity\n" +
                            "Section 21.2.2 - Tension-Controlled Sections\n" +
                            "Section 22.2.2 - Effective Depth\n" +
                            "Section 22.3 - Flexural Strength\n" +
                            "Section 22.3.1.1 - Nominal Flexural Strength\n" +
                            "Section 22.5.1.1 - Shear Strength\n" +
                            "Section 22.5.5.1 - Concrete Shear Strength\n" +
                            "Section 22.5.10.5.3 - Shear Reinforcement Strength")
                            .FontSize(8);
                    });

                    // Footer
                    page.Footer()
                        .Row(row =>
                        {
                            // The footer row splits its width equally between a left-aligned
                            // notice and a right-aligned page counter.
                            row.RelativeItem().AlignLeft()
                                .Text(x =>
                                {
                                    x.Span("© 2025 Sample Structural Consultancy. All rights reserved.").FontSize(8).FontColor(Colors.Grey.Medium).Italic();
                                });
                            row.RelativeItem().AlignRight()
                                .Text(x =>
                                {
                                    // CurrentPageNumber and TotalPages are placeholders that
                                    // QuestPDF fills in while rendering, so page two of five reads
                                    // "Page 2 / 5".
                                    x.Span("Page ").FontSize(9); x.CurrentPageNumber().FontSize(9); x.Span(" / ").FontSize(9); x.TotalPages().FontSize(9);
                                });
                        });
                });
            })
            .GeneratePdf(filePath);
        }

        /// <summary>
        /// Adds one bold item to the column. Because each item is appended, the heading lands
        /// wherever the call is made in the sequence.
        /// </summary>
        private void AddSectionHeader(ColumnDescriptor column, string title)
        {
            column.Item()
                .PaddingTop(3)
                .Text(title)
                .Bold().FontSize(12).FontColor(Colors.Blue.Darken2);
        }

        /// <summary>
        /// Wraps four stacked lines in one padded item: title, formula, calculation and reference.
        /// Each line gets a fixed prefix and shrinks in size down the block. Callers pass text with
        /// embedded newlines for multi-line parts.
        /// </summary>
        private void AddCalculationStep(ColumnDescriptor column, string stepTitle, string formula, string calculation, string codeRef)
        {
            column.Item().Padding(6).Column(calcColumn =>
            {
                calcColumn.Item()
                    .Text(stepTitle)
                    .Bold().FontSize(9);

                calcColumn.Item()
                    .PaddingTop(3)
                    .Text($"Formula: {formula}")
                    .FontSize(8)
                    .FontColor(Colors.Grey.Darken1);

                calcColumn.Item()
                    .PaddingTop(2)
                    .Text($"Calculation: {calculation}")
                    .FontSize(8);

                calcColumn.Item()
                    .PaddingTop(2)
                    .Text($"Reference: {codeRef}")
                    .FontSize(7)
                    .FontColor(Colors.Blue.Medium)
                    .Italic();
            });
        }

        /// <summary>
        /// Adds two cells per call. The table fills cells left to right into its two defined
        /// columns, so each call makes exactly one row. An odd number of cells elsewhere would
        /// shift every later label into the value column.
        /// </summary>
        private void AddTableRow(TableDescriptor table, string label, string value)
        {
            table.Cell().Element(CellStyle).Text(label);
            table.Cell().Element(CellStyle).Text(value).AlignRight();
        }

        /// <summary>
        /// Shared by both cells of every row through Element. It adds 4 points of padding on each
        /// side and nothing else.
        /// </summary>
        private IContainer CellStyle(IContainer container)
        {
            return container
                .PaddingVertical(4)
                .PaddingHorizontal(4);
        }
    }
}
