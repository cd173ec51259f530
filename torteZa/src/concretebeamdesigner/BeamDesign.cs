using System;
using System.Drawing.Text;
using System.Windows.Forms;

namespace concretebeamdesigner
{
    /// <summary>
    /// Holds inputs in MPa, mm, kN and kN·m, and the results. Each method writes its results into
    /// properties that later methods read, so the call order matters; PerformDesign runs them in a
    /// working order.
    /// </summary>
    public class BeamDesign
    {
        // Strength reduction factors and stress block factor
        private const double PHI_FLEXURE = 0.9;
        private const double PHI_SHEAR = 0.75;
        /// <summary>
        /// β1 from fc': 0.85 up to 28 MPa, then 0.05 less per 7 MPa, but not below 0.65.
        /// </summary>
        public double Beta1 => Math.Min(0.85, Math.Max(0.65, 0.85 - 0.05 * (Fc - 28) / 7));

        // Beam properties

        // Material properties
        public double Fc { get; set; }        // Concrete compressive strength (MPa)
        public double Fy { get; set; }        // Steel yield strength (MPa)
        public double Ec { get; set; }        // Concrete elastic modulus (MPa)

        // Geometry properties
        public double B { get; set; }         // Width of rectangular beam (mm)
        public double H { get; set; }         // Total height of rectangular beam (mm)
        public double D { get; set; }         // Effective depth (mm)
        public double Cover { get; set; }     // Concrete cover (mm)

        // Factored forces
        public double Mu { get; set; }        // Factored moment (kN.m)
        public double Vu { get; set; }        // Factored shear force (kN)

        // Flexural design results
        public double AsRequired { get; set; }    // Required tensile steel area (mm²)
        public double AsProvided { get; set; }    // Provided tensile steel area (mm²)
        public double AsTop { get; set; }         // Provided compression steel area (mm²)
        public double AsBottom { get; set; }      // Provided tensile steel area (mm²)
        public double Rho { get; set; }           // Steel ratio
        public double RhoProvided { get; set; }   // Provided steel ratio
        public double RhoMin { get; set; }        // Minimum steel ratio
        public double RhoMax { get; set; }        // Maximum steel ratio
        public double PhiMn { get; set; }         // Design flexural capacity (kN.m)

        // Shear design results
        public double PhiVn { get; set; }         // Design shear capacity (kN)
        public double PhiVc { get; set; }         // Concrete shear capacity (kN)
        public double VsRequired { get; set; }    // Required shear capacity from steel (kN)

        // Design status
        public bool IsDesignOK { get; set; }      // Overall design check
        public bool IsDoublyReinforced { get; set; } // Indicates if beam is doubly reinforced

        // Detailed reinforcement properties

        public double TopBarDiameter { get; set; }  // Diameter of top steel bars (mm)
        public int TopBarQuantity { get; set; }     // Number of top steel bars
        public double BottomBarDiameter { get; set; } // Diameter of bottom steel bars (mm)
        public int BottomBarQuantity { get; set; }  // Number of bottom steel bars

        // SECOND LAYER PROPERTIES
        public double TopBarDiameter2 { get; set; }
        public int TopBarQuantity2 { get; set; }
        public double BottomBarDiameter2 { get; set; }
        public int BottomBarQuantity2 { get; set; }

        // THIRD LAYER PROPERTIES
        public double TopBarDiameter3 { get; set; }
        public int TopBarQuantity3 { get; set; }
        public double BottomBarDiameter3 { get; set; }
        public int BottomBarQuantity3 { get; set; }

        // Flexural design output
        public string FlexuralReinforcement { get; set; }
        public int NumberOfBars { get; set; }
        public double BarDiameter { get; set; }
        public double AsDesign { get; set; }        // Designed reinforcement area

        // Shear reinforcement properties
        // User-selected shear reinforcement
        public double ShearBarDiameter { get; set; }
        public int ShearNumberOfLegs { get; set; }

        // Shear design outputs
        public double StirrupDiameter { get; set; }
        public double StirrupSpacing { get; set; }
        public int NumberOfLegs { get; set; }       // Number of stirrup legs (typically 2)
        public double AvProvided { get; set; }      // Provided shear reinforcement area
        public double AvRequired { get; set; }      // Required shear reinforcement area
        public double AvMin { get; set; }           // Minimum shear reinforcement area
        public double MaxSpacing { get; set; }      // Maximum allowed spacing
        public bool ShearReinforcementRequired { get; set; } // Flag if shear reinforcement needed at all


        // Constructor with default values
        public BeamDesign()
        {
            // Default material properties
            Fc = 25;                // 25 MPa concrete
            Fy = 420;               // 420 MPa steel

            // Default cover
            Cover = 40;             // 40 mm concrete cover

            // Default reinforcement status
            FlexuralReinforcement = "--";

            // Typically use 2 legs for shear reinforcement
            NumberOfLegs = 2;
            ShearNumberOfLegs = 2;
        }


        // Calculate provided reinforcement (all layers)
        public void CalculateProvidedReinforcement()
        {
            // Top reinforcement
            AsTop = 0;

            // A layer counts only when both its diameter and its quantity are positive. Example:
            // 3Ø20 gives 3·π·100 = 942.5 mm².
            if (TopBarDiameter > 0 && TopBarQuantity > 0)
            {
                AsTop += Math.PI * Math.Pow(TopBarDiameter / 2, 2) * TopBarQuantity;
            }

            if (TopBarDiameter2 > 0 && TopBarQuantity2 > 0)
            {
                AsTop += Math.PI * Math.Pow(TopBarDiameter2 / 2, 2) * TopBarQuantity2;
            }

            if (TopBarDiameter3 > 0 && TopBarQuantity3 > 0)
            {
                AsTop += Math.PI * Math.Pow(TopBarDiameter3 / 2, 2) * TopBarQuantity3;
            }

            // Bottom reinforcement
            AsBottom = 0;

            if (BottomBarDiameter > 0 && BottomBarQuantity > 0)
            {
                AsBottom += Math.PI * Math.Pow(BottomBarDiameter / 2, 2) * BottomBarQuantity;
            }

            if (BottomBarDiameter2 > 0 && BottomBarQuantity2 > 0)
            {
                AsBottom += Math.PI * Math.Pow(BottomBarDiameter2 / 2, 2) * BottomBarQuantity2;
            }

            if (BottomBarDiameter3 > 0 && BottomBarQuantity3 > 0)
            {
                AsBottom += Math.PI * Math.Pow(BottomBarDiameter3 / 2, 2) * BottomBarQuantity3;
            }

            // For flexural design, typically only the bottom reinforcement is considered as tensile
            AsProvided = AsBottom;

            // Check if the beam is doubly reinforced (has both top and bottom reinforcement)
            IsDoublyReinforced = (AsTop > 0 && AsBottom > 0);
        }
        public void CalculateEc()
        {
            // Formula: E = 4700*sqrt(f'c) (MPa, per ACI 318)
            Ec = 4700 * Math.Sqrt(Fc);
        }

        /// <summary>
        /// D is always recomputed from H, Cover and the bottom bars. Every design method calls
        /// this, so a D assigned from outside is overwritten. Example: H=500, Cover=40, 10 mm
        /// stirrup, one layer of Ø20 gives y1=60 and D=440.
        /// </summary>
        public void CalculateEffectiveDepth()
        {
            // Estimate shear bar diameter (default to 10mm if not set)
            double shearBarDiameter = (ShearBarDiameter > 0) ? ShearBarDiameter : 10;

            // Calculate area-weighted centroid of the tension reinforcement
            double bottomBarDiameter = BottomBarDiameter;
            int bottomBarQuantity = BottomBarQuantity;
            double bottomBarDiameter2 = BottomBarDiameter2;
            int bottomBarQuantity2 = BottomBarQuantity2;
            double bottomBarDiameter3 = BottomBarDiameter3;
            int bottomBarQuantity3 = BottomBarQuantity3;

            // Calculate areas of each layer
            double area1 = (bottomBarDiameter > 0 && bottomBarQuantity > 0) ?
                Math.PI * Math.Pow(bottomBarDiameter / 2, 2) * bottomBarQuantity : 0;
            double area2 = (bottomBarDiameter2 > 0 && bottomBarQuantity2 > 0) ?
                Math.PI * Math.Pow(bottomBarDiameter2 / 2, 2) * bottomBarQuantity2 : 0;
            double area3 = (bottomBarDiameter3 > 0 && bottomBarQuantity3 > 0) ?
                Math.PI * Math.Pow(bottomBarDiameter3 / 2, 2) * bottomBarQuantity3 : 0;

            // Total area
            double totalArea = area1 + area2 + area3;

            // With no bottom bars, the bar is assumed to be 10 mm. With the defaults this gives
            // 500-40-10-10 = 440 mm.
            if (totalArea <= 0)
            {
                // If no reinforcement is specified, use a conservative estimate
                D = H - Cover - shearBarDiameter - 10; // 10mm allowance for longitudinal bar
                return;
            }

            // Calculate distance to each layer's centroid (from bottom of beam)
            double y1 = Cover + shearBarDiameter + (bottomBarDiameter > 0 ? bottomBarDiameter / 2 : 0);
            // Layers are stacked upward from layer 1 with a 25 mm clear gap. Example: two layers
            // of Ø20 give y2 = 60+10+25+10 = 105 mm.
            double y2 = y1 + (bottomBarDiameter > 0 ? bottomBarDiameter / 2 : 0) + 25 + (bottomBarDiameter2 > 0 ? bottomBarDiameter2 / 2 : 0);
            double y3 = y2 + (bottomBarDiameter2 > 0 ? bottomBarDiameter2 / 2 : 0) + 25 + (bottomBarDiameter3 > 0 ? bottomBarDiameter3 / 2 : 0);

            // Calculate weighted centroid
            double weightedCentroid = (area1 * y1 + area2 * y2 + area3 * y3) / totalArea;

            // Effective depth is H minus the distance to the centroid
            D = H - weightedCentroid;
        }
        // Calculate minimum steel ratio according to ACI 318
        public void CalculateRhoMin()
        {
            // ACI 318 minimum reinforcement

            // Formula 1: 0.25*sqrt(f'c)/fy

            // Formula 2: 1.4/fy

            // Take maximum of formulas
            RhoMin = Math.Max(0.25 * Math.Sqrt(Fc) / Fy, 1.4 / Fy);
        }

        public void CalculateRhoMax()
        {
            // Calculate maximum steel ratio according to ACI 318 for tension-controlled sections

            // Assuming tension-controlled section with minimum tensile strain of 0.005
            double epsilonTMin = 0.005;

            // For tension-controlled sections
            double c = D * 0.003 / (0.003 + epsilonTMin);

            // Calculate maximum steel ratio for tension-controlled section
            // This formula assumes a rectangular stress block
            double Cu = 0.85 * Fc * B * Beta1 * c / Fy;
            RhoMax = Cu / (B * D);
        }

        public void CalculateRequiredSteel()
        {
            // Calculate effective depth if not already set
            CalculateEffectiveDepth();

            // Calculate minimum and maximum steel ratios
            CalculateRhoMin();
            CalculateRhoMax();

            // Acceptable difference for convergence (mm²)
            double epsilon = 0.1;

            // Initial guess for AsReq
            double AsNew = Mu * 1e6 / (PHI_FLEXURE * Fy * D * PHI_FLEXURE);
            double AsReq = AsNew;

            // Iterative process to find required steel area
            int iteration = 0;
            // The loop stops when the capacity is within 0.01 kN·m of Mu, when As changes by less
            // than 0.1 mm², or after 100 passes. Each pass scales As by Mu/phiMn. Mu=0 gives As=0
            // at once, and the RhoMin floor then applies.
            do
            {
                AsReq = AsNew;

                // Calculate stress block depth
                double a = AsReq * Fy / (0.85 * Fc * B);

                // Calculate moment capacity
                double phiMn = 0.9 * AsReq * Fy * (D - a / 2) / 1e6;

                // Check if moment capacity is close to required moment
                if (Math.Abs(phiMn - Mu) < 0.01)
                    break;

                // Update AsNew
                AsNew = AsReq * (Mu / phiMn);

                // Safeguard against infinite loops
                iteration++;
                if (iteration >= 100)
                    break;

            } while (Math.Abs(AsNew - AsReq) > epsilon);

            // Set required tensile steel area
            AsRequired = AsNew;

            // Calculate steel ratio
            Rho = AsRequired / (B * D);

            // Check against minimum and maximum steel requirements
            if (Rho < RhoMin)
                AsRequired = RhoMin * B * D;

            if (Rho > RhoMax)
                AsRequired = RhoMax * B * D;
        }

        public void CalculateDesignCapacity()
        {
            // Check if we have valid inputs
            if (AsProvided <= 0)
            {
                PhiMn = 0;
                RhoProvided = 0;
                IsDesignOK = false;
                return;
            }

            // Calculate provided steel ratio
            RhoProvided = AsProvided / (B * D);

            // Depth of stress block
            double a = (AsProvided * Fy) / (0.85 * Fc * B);

            // Depth to neutral axis (using simplified rectangular stress block)
            double c = a / Beta1;

            // Strain in the steel
            double epsilonT = 0.003 * (D - c) / c;

            // Calculate phi factor based on tension strain
            double phi;
            // Example: 3Ø20, B=300, D=440, Fc=25 gives a=62.1, c=73.1 and εt≈0.0151, so phi=0.9,
            // Mn=161.9 and PhiMn=145.7 kN·m. At εt=0.0045, phi = 0.775.
            if (epsilonT >= 0.005)
                phi = PHI_FLEXURE; // 0.9 for tension-controlled section
            else if (epsilonT >= 0.004)
                phi = 0.65 + 0.25 * (epsilonT - 0.004) / 0.001; // Transition between compression and tension control
            else
                phi = 0.65; // Compression-controlled section

            // Calculate moment capacity
            double Mn = (AsProvided * Fy * (D - a / 2)) / 1e6; // Nominal moment capacity (kN.m)
            PhiMn = phi * Mn; // Design moment capacity

            // Check if design is OK (capacity >= demand)
            IsDesignOK = (PhiMn >= Mu) && (AsProvided >= RhoMin * B * D);
        }

        public void CalculateShearCapacity()
        {
            // Calculate effective depth if not already set
            CalculateEffectiveDepth();

            // Calculate concrete contribution to shear capacity

            // Concrete shear capacity (simplified value)
            double Vc = 0.17 * Math.Sqrt(Fc) * (B / 1000) * (D / 1000) * 1000; // kN
            PhiVc = PHI_SHEAR * Vc;

            // Calculate required steel contribution if needed
            if (Vu > PhiVc)
            {
                VsRequired = (Vu - PhiVc) / PHI_SHEAR;
            }
            else
            {
                VsRequired = 0;
            }

            // Calculate design shear capacity
            PhiVn = PhiVc + (PHI_SHEAR * VsRequired);
        }

        public void DesignFlexuralReinforcement()
        {
            if (AsRequired <= 0)
            {
                FlexuralReinforcement = "No reinforcement required";
                NumberOfBars = 0;
                BarDiameter = 0;
                AsDesign = 0;
                return;
            }

            // Standard rebar diameters and their areas
            double[] diameters = { 10, 12, 16, 20, 25, 32 }; // mm
            double[] areas = { 78.5, 113.1, 201.1, 314.2, 490.9, 804.2 }; // mm²

            double bestArea = 0;
            int bestNumber = 0;
            double bestDiameter = 0;

            // Try to find optimal combination (at most 8 bars to avoid congestion)
            for (int i = 0; i < diameters.Length; i++)
            {
                double area = areas[i];
                // Example: AsRequired=1000. Ø16 needs 5 bars (1005.5 mm², under +5%, rejected).
                // Ø20 needs 4 bars (1256.8 mm², accepted). Ø25 gives 1472.7 (larger). Ø32 is over
                // +50%.
                int count = (int)Math.Ceiling(AsRequired / area);

                // Skip if too many bars would be required
                if (count > 8)
                    continue;

                double totalArea = count * area;

                // Select the combination that provides just enough steel (within 5-50% excess)
                if (totalArea >= AsRequired * 1.05 && totalArea <= AsRequired * 1.5)
                {
                    // The strict < keeps the smaller diameter on a tie.
                    if (bestArea == 0 || totalArea < bestArea)
                    {
                        bestArea = totalArea;
                        bestNumber = count;
                        bestDiameter = diameters[i];
                    }
                }
            }

            // If no optimal solution found, provide the smallest area that exceeds required
            if (bestArea == 0)
            {
                for (int i = 0; i < diameters.Length; i++)
                {
                    double area = areas[i];
                    int count = (int)Math.Ceiling(AsRequired / area);

                    if (count > 8)
                        continue;

                    double totalArea = count * area;

                    if (bestArea == 0 || totalArea < bestArea)
                    {
                        bestArea = totalArea;
                        bestNumber = count;
                        bestDiameter = diameters[i];
                    }
                }
            }

            // If even the largest bar needs more than 8, use the largest bar in the count required
            if (bestArea == 0)
            {
                int last = diameters.Length - 1;
                bestNumber = (int)Math.Ceiling(AsRequired / areas[last]);
                bestDiameter = diameters[last];
                bestArea = bestNumber * areas[last];
            }

            // Store results
            NumberOfBars = bestNumber;
            BarDiameter = bestDiameter;
            AsDesign = bestArea;

            // Create human-readable description
            FlexuralReinforcement = $"{NumberOfBars} - Ø{BarDiameter} mm bars (As = {AsDesign:F0} mm²)";
        }

        /// <summary>
        /// PhiVc and VsRequired are read here but set only by CalculateShearCapacity, so that
        /// method must run first, as it does in PerformDesign.
        /// </summary>
        public void DesignShearReinforcement()
        {
            // Calculate effective depth if not already set
            CalculateEffectiveDepth();

            // Handle user-provided shear reinforcement
            if (ShearBarDiameter > 0 && ShearNumberOfLegs > 0)
            {
                NumberOfLegs = ShearNumberOfLegs;
                // Calculate provided shear reinforcement area
                double barAreaProvided = Math.PI * Math.Pow(ShearBarDiameter / 2, 2);
                AvProvided = barAreaProvided * NumberOfLegs;

                // IMPORTANT: Set StirrupDiameter to the provided diameter to avoid recalculation
                // This ensures that the provided diameter and legs are preserved
                StirrupDiameter = ShearBarDiameter;
            }

            // Determine if shear reinforcement is required
            if (Vu <= 0.5 * PhiVc)
            {
                // No shear reinforcement required
                ShearReinforcementRequired = false;
                StirrupSpacing = 0;
                AvRequired = 0;
                AvMin = 0;
                MaxSpacing = 0;

                // FORCE no shear reinforcement when Vu ≤ 0.5φVc if no provided reinforcement
                if (ShearBarDiameter == 0)
                {
                    StirrupDiameter = 0;
                    AvProvided = 0;
                }
                return; // Exit early
            }

            // Shear reinforcement required
            ShearReinforcementRequired = true;

            // Calculate minimum shear reinforcement ratio
            double MinAvS = Math.Max(
                0.062 * Math.Sqrt(Fc) * B / Fy,  // Formula for f'c, b, s, and fy in MPa
                0.35 * B / Fy                    // Formula for b, s, and fy in MPa
            );

            // Calculate maximum allowed spacing
            double MaxAllowedSpacing;

            // Convert Vs shear contribution from concrete to check
            double Vs = 0.33 * Math.Sqrt(Fc) * (B / 1000) * (D / 1000) * 1000; // kN


            if (VsRequired <= Vs)
            {
                // Standard maximum spacing rule
                MaxAllowedSpacing = Math.Min(D / 2, 600);
            }
            else
            {
                // Stricter maximum spacing rule when shear demand is high
                MaxAllowedSpacing = Math.Min(D / 4, 300);
            }
            MaxSpacing = MaxAllowedSpacing;

            // Standard stirrup diameters and their single-bar areas
            double[] diameters = { 8, 10, 12 };
            double[] areas = { 50.3, 78.5, 113.1 };

            // Set defaults if not already set
            if (ShearBarDiameter == 0 || ShearNumberOfLegs == 0)
            {
                NumberOfLegs = 2; // Default to 2 legs
            }

            // Initialize variables outside the loop
            double bestSpacing = 0;
            double bestAvProvided = 0;
            double bestBarDiameter = 0;

            // If provided shear reinforcement is set, skip the optimization loop
            if (ShearBarDiameter > 0 && ShearNumberOfLegs > 0 && AvProvided > 0)
            {
                // Calculate spacing based on strength requirement for provided reinforcement
                double SpacingFromStrength;
                if (VsRequired > 0)
                {
                    SpacingFromStrength = (AvProvided * Fy * D) / (VsRequired * 1000);
                }
                else
                {
                    // If no shear required, use maximum spacing
                    SpacingFromStrength = MaxAllowedSpacing;
                }

                // Calculate spacing based on minimum reinforcement
                double SpacingFromMinReq = AvProvided / MinAvS;

                // Take the smaller of the two spacings
                double calculatedSpacing = Math.Min(SpacingFromStrength, SpacingFromMinReq);

                // Round down to nearest 25mm
                calculatedSpacing = Math.Floor(calculatedSpacing / 25) * 25;

                // Check if the calculated spacing meets requirements
                if (calculatedSpacing <= MaxAllowedSpacing && calculatedSpacing >= 50) // Min 50mm
                {
                    // In this branch an entered bar is clamped into the range 50 to
                    // MaxAllowedSpacing instead of being rejected.
                    bestSpacing = calculatedSpacing;
                }
                else if (calculatedSpacing > MaxAllowedSpacing)
                {
                    bestSpacing = MaxAllowedSpacing;
                }
                else
                {
                    bestSpacing = 50; // Minimum allowed spacing
                }

                bestAvProvided = AvProvided;
                bestBarDiameter = ShearBarDiameter;
            }
            else
            {
                // Try each standard diameter to find the most efficient option
                for (int i = 0; i < diameters.Length; i++)
                {
                    // Calculate provided area with standard bars
                    double barArea = areas[i];
                    double Ave = barArea * NumberOfLegs;

                    // Calculate the required spacing based on strength requirement
                    double SpacingFromStrength;
                    if (VsRequired > 0)
                    {
                        SpacingFromStrength = (Ave * Fy * D) / (VsRequired * 1000); // Convert kN to N
                    }
                    else
                    {
                        // If no shear required, use maximum spacing
                        SpacingFromStrength = MaxAllowedSpacing;
                    }

                    // Calculate the required spacing based on minimum reinforcement
                    double SpacingFromMinReq = Ave / MinAvS;

                    // Take the smaller of the two spacings
                    double calculatedSpacing = Math.Min(SpacingFromStrength, SpacingFromMinReq);

                    // Round down to nearest 25mm
                    calculatedSpacing = Math.Floor(calculatedSpacing / 25) * 25;

                    // Check if the calculated spacing meets requirements
                    if (calculatedSpacing <= MaxAllowedSpacing && calculatedSpacing >= 50) // Min 50mm
                    {
                        if (bestSpacing == 0 || calculatedSpacing < bestSpacing)
                        {
                            bestSpacing = calculatedSpacing;
                            bestAvProvided = Ave;
                            bestBarDiameter = diameters[i];
                        }
                    }
                }
            }

            // Store results (if no viable option found, use defaults)
            if (bestSpacing > 0 || (ShearBarDiameter > 0 && ShearNumberOfLegs > 0))
            {
                // Safe spacing found or provided reinforcement exists
                StirrupDiameter = bestBarDiameter;
                StirrupSpacing = bestSpacing;
                AvProvided = bestAvProvided;

                // Calculate required Av based on the shear demand
                if (VsRequired > 0)
                {
                    // Example: Vs=87.8 kN, s=200, Fy=420, D=440 gives about 95 mm², against AvMin
                    // = 0.25·200 = 50 mm².
                    AvRequired = (VsRequired * 1000 * bestSpacing) / (Fy * D);
                }
                else
                {
                    AvRequired = MinAvS * bestSpacing;
                }

                // Minimum Av for the provided spacing
                AvMin = MinAvS * bestSpacing;
            }
            else
            {
                // Default to 10mm bar at the smaller of maximum allowed and required spacing
                StirrupDiameter = 10; // Default to 10mm
                AvProvided = areas[1] * NumberOfLegs; // 10mm area * number of legs
                double spacing10 = AvProvided / MinAvS;
                if (VsRequired > 0)
                {
                    spacing10 = Math.Min(spacing10, (AvProvided * Fy * D) / (VsRequired * 1000));
                }
                StirrupSpacing = Math.Min(MaxAllowedSpacing, spacing10);
                AvRequired = Math.Max(MinAvS * StirrupSpacing, (VsRequired * 1000 * StirrupSpacing) / (Fy * D));
                AvMin = MinAvS * StirrupSpacing;
            }
        }

        // Perform complete design
        // Orchestrator
        public void PerformDesign()
        {
            // Step 1: Calculate provided reinforcement
            CalculateProvidedReinforcement();

            // Step 2: Calculate Ec (elastic modulus)
            CalculateEc();

            // Step 3: Calculate effective depth
            CalculateEffectiveDepth();

            // Step 4: Calculate required reinforcement area
            CalculateRequiredSteel();

            // Step 5: Calculate design capacity with provided reinforcement
            CalculateDesignCapacity();

            // Step 6: Calculate shear capacity
            CalculateShearCapacity();

            // Step 7: Design flexural reinforcement (for reference)
            DesignFlexuralReinforcement();

            // Step 8: Design shear reinforcement
            DesignShearReinforcement();

            // Update AsProvided based on user input if bottom bars are specified
            if (BottomBarDiameter == 0 && BottomBarQuantity == 0)
            {
                // If no bottom bars are specified, use the design output
                AsProvided = AsDesign;
                CalculateDesignCapacity(); // Recalculate with new AsProvided
            }
        }
    }
}
