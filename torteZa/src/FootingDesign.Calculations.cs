/*
 * Checks the design of strap, isolated and combined footings on a partial Windows Forms class,
 * then writes the results to a text report and the status bar. Each Calculate method reads shared
 * input fields (sizes, factored loads, fc_MPa, fy_MPa, cover, bar sizes). It writes its results to
 * fields and sets the single flag overallAdequate, which UpdateStatusBar and UpdateResultsDisplay
 * later read. Every footing method reads d_mm, which CalculateBasicProperties derives, so that
 * value has to be current first. The strap and combined methods both fill the combX/combV/combM
 * arrays with a 200-segment shear and moment walk. CalculateRequiredAs and GetBarArea turn moments
 * into steel area per metre and bar spacing.
 */
using System;
using System.Windows.Forms;

namespace torteZa
{
    /// <summary>
    /// FootingDesign - Design check for Isolated, Combined, and Strap footings per ACI 318-25
    /// </summary>
    public partial class FootingDesign : Form
    {
        /// <summary>
        /// Strap Footing Design
        /// </summary>
        private void CalculateStrapFooting()
        {
            // Strap footing: eccentric Footing 1 and Footing 2 joined by a strap beam,
            // analysed as a beam along the column line

            double L1 = L_mm;           // Footing 1 length
            double B = B_mm;           // Footing width
            double Pr = col1X_mm;         // Column 1 offset from edge
            double PL = col2X_mm;         // Column spacing
            
            // Geometry
            // strapE1_mm = eccentricity of column 1 from the centre of Footing 1
            strapE1_mm = (L1 / 2) - Pr;
            
            // Distance from the centre of Footing 1 to column 2
            strapD12_mm = Pr + PL - (L1 / 2);
            // Worked geometry: L1 = 2000, Pr = 300, PL = 5000 gives strapE1 = 1000 - 300 = 700 and
            // strapD12 = 300 + 5000 - 1000 = 4300 mm. A zero or negative value means Footing 1's
            // centre sits at or beyond column 2, and the division by strapD12_mm below would then
            // fail, so the method throws.
            if (strapD12_mm <= 0) throw new Exception("Column spacing too small for strap footing geometry");

            // Strap beam section
            strapBs_mm = strapBsInput_mm;
            double Ds = strapHsInput_mm;

            // The isolated and combined methods use the same 1.4 factor, so all three compare
            // factored pressures against qa_kPa * 1.4. Here the product also sizes Footing 2
            // inside the loop.
            double qa = qa_kPa * 1.4; // Allowable bearing pressure x 1.4

            // Strap self-weight per metre (concrete 24 kN/m3)
            strapSelfWeight_kNm = 24.0 * (strapBs_mm / 1000.0) * (Ds / 1000.0);

            // Initial reactions from moments about column 2
            strapR1_kN = Pu1_kN * PL / strapD12_mm;
            // Taking moments about column 2 with R1 at Footing 1's centre gives R1 * D12 = Pu1 *
            // PL. Example: Pu1 = 800, PL = 5000, D12 = 4300 gives R1 = 930.2 kN, and with Pu2 =
            // 1000 the result is R2 = 869.8 kN. R1 exceeds Pu1 because Footing 1's centre lies
            // inboard of column 1.
            strapR2_kN = (Pu1_kN + Pu2_kN) - strapR1_kN;

            // Lnb is set only inside the loop, so the three passes must run at least once before
            // strapL2_mm takes its value.
            double Lnb = 0; // Length of Footing 2
            // Runs exactly three passes with no convergence test. Each pass sizes Footing 2 from
            // the current R2, recomputes the strap self-weight over the gap, then updates both
            // reactions for the next pass.
            for (int i = 0; i < 3; i++)
            {
                // This test runs at the top of each pass, so the reactions from the last pass are
                // checked again after the loop.
                if (strapR1_kN <= 0 || strapR2_kN <= 0)
                    throw new Exception("Invalid geometry: negative reaction. Adjust column spacing or footing length.");

                // Footing 2 length needed to keep its pressure within qa
                double Lnb_initial = (strapR2_kN / (qa * B / 1000.0)) * 1000.0;
                
                // Not less than column 2 width + 4d
                Lnb_initial = Math.Max(Lnb_initial, bc2_mm + 4 * d_mm);
                
                // The rounding only goes up, e.g. a required 1873 mm becomes 1900 mm. Worked
                // sizing: R2 = 869.8 kN, qa = 280 kPa, B = 2000 gives 1553 mm, but bc2 = 400 and d
                // = 500 raise it to 2400 mm.
                Lnb = Math.Ceiling(Lnb_initial / 50.0) * 50.0; // Round up to nearest 50mm

                // Left edge of Footing 2
                double L2_adjusted = Pr + PL - Lnb / 2.0;
                
                // Strap self-weight between the two footings
                double W_self = 0;
                // delta is the clear gap between Footing 1's right edge and Footing 2's left edge.
                // Footing 2 is centred on column 2.
                double delta = L2_adjusted - L1;
                // Overlapping footings give a negative gap, which is clamped so the self-weight
                // cannot become negative.
                if (delta < 0) delta = 0;
                W_self = strapSelfWeight_kNm * (delta / 1000.0);

                // Moments about column 2: column 1 load and strap self-weight acting at mid-strap
                double totalM_right = Pu1_kN * PL + W_self * (Pr + PL - (L1 + delta / 2.0));
                
                // W_self acts at L1 + delta/2, so its lever arm to column 2 is (Pr + PL) minus
                // that point. R1 is again found by dividing the total moment by the distance from
                // Footing 1's centre to column 2.
                strapR1_kN = totalM_right / strapD12_mm;
                
                // Vertical equilibrium: R1 + R2 = Pu1 + Pu2 + W_self
                strapR2_kN = (Pu1_kN + Pu2_kN + W_self) - strapR1_kN;
            }
            // Takes the length from the third pass. The reactions may have shifted slightly in
            // that pass after the length was chosen.
            strapL2_mm = Lnb;
            if (strapR1_kN <= 0 || strapR2_kN <= 0)
                throw new Exception("Invalid geometry: negative reaction. Adjust column spacing or footing length.");

            // Distributed pressures
            strapQ1_kPa = strapR1_kN / (L1 * B / 1000000.0);
            // Each pressure is the reaction over the plan area in m², e.g. 930.2 kN / (2.0 m x 2.0
            // m) = 232.6 kPa.
            strapQ2_kPa = strapR2_kN / (strapL2_mm * B / 1000000.0);

            strapBearingOK1 = strapQ1_kPa <= qa;
            strapBearingOK2 = strapQ2_kPa <= qa;

            // All x-coordinates below are measured from the left edge of Footing 1, taken as x =
            // 0.
            double strapA = Pr;      // X-coord of Col 1 load (from left edge of Footing 1)
            double strapB = Pr + PL;     // X-coord of Col 2 load
            double pad2Start = Pr + PL - strapL2_mm / 2.0; // X-coord of left edge of Footing 2
            double strapC = Pr + PL + strapL2_mm / 2.0; // X-coord of right edge of Footing 2

            // The analysed beam runs from Footing 1's left edge to Footing 2's right edge.
            strapTotalLength_mm = strapC;

            // Uniform loads per metre length
            double qs_left = strapQ1_kPa * (B / 1000.0);  // kN/m (over Footing 1)
            // Multiplying the pressure by width in metres gives line loads in kN/m, e.g. 232.6 kPa
            // x 2.0 m = 465.2 kN/m.
            double qs_right = strapQ2_kPa * (B / 1000.0); // kN/m (over Footing 2)

            // Beam analysis sections
            nSegments = 200;
            // The same arrays serve the combined footing, so each run replaces the previous
            // results completely.
            combX = new double[nSegments + 1];
            combV = new double[nSegments + 1];
            combM = new double[nSegments + 1];

            // Station spacing in mm, e.g. a 7500 mm total length gives dx = 37.5 mm.
            double dx = strapTotalLength_mm / nSegments;
            for (int i = 0; i <= nSegments; i++)
                combX[i] = i * dx;

            // Shear and Moment Analysis
            double currentV = 0.0;
            double currentM = 0.0;
            combV[0] = 0.0;
            combM[0] = 0.0;

            for (int i = 1; i <= nSegments; i++)
            {
                // The segment mid-point picks the load zone. If Footing 2 overlaps Footing 1, the
                // first branch wins and the overlap carries only Footing 1's pressure.
                double xIsolating = (combX[i - 1] + combX[i]) / 2.0;
                double wCurr = 0;
                
                // Footing 1: soil pressure (upward)
                if (xIsolating <= L1) wCurr = qs_left;
                // Strap between footings: self-weight (downward)
                else if (xIsolating > L1 && xIsolating < pad2Start) 
                    wCurr = -strapSelfWeight_kNm; 
                // Footing 2: soil pressure (upward)
                else if (xIsolating >= pad2Start && xIsolating <= strapC) wCurr = qs_right; 

                // Each segment adds its line load times its length in metres, so currentV is in
                // kN. The value is positive upward for soil pressure.
                currentV += wCurr * (dx / 1000.0);
                
                // Apply concentrated column loads (downward)
                if (combX[i - 1] < strapA && combX[i] >= strapA) currentV -= Pu1_kN;
                // A column load is taken off in the segment whose right end reaches or passes the
                // column's x.
                if (combX[i - 1] < strapB && combX[i] >= strapB) currentV -= Pu2_kN;

                combV[i] = currentV;
                // The moment is the running integral of shear. It uses the shear at the segment
                // end (rectangle rule), so currentM is in kNm.
                currentM += currentV * (dx / 1000.0);
                combM[i] = currentM;
            }

            // Find max/min values
            combVu_max = 0;
            // Starting from the extreme values lets the first station replace them.
            combMu_max = double.MinValue;
            combMu_min = double.MaxValue;

            // Governing strap beam values between the two footings
            strapBeamVu_kN = 0;
            // Only stations from L1 to pad2Start inclusive feed these values. If the footings
            // overlap, no station qualifies and both stay 0.
            strapBeamMu_kNm = 0;

            for (int i = 0; i <= nSegments; i++)
            {
                double xCurr = combX[i];
                if (Math.Abs(combV[i]) > combVu_max) combVu_max = Math.Abs(combV[i]);
                if (combM[i] > combMu_max) combMu_max = combM[i];
                if (combM[i] < combMu_min) combMu_min = combM[i];

                // Strap region
                if (xCurr >= L1 && xCurr <= pad2Start)
                {
                    if (Math.Abs(combV[i]) > strapBeamVu_kN) strapBeamVu_kN = Math.Abs(combV[i]);
                    if (Math.Abs(combM[i]) > strapBeamMu_kNm) strapBeamMu_kNm = Math.Abs(combM[i]);
                }
            }

            // ========== STRAP BEAM DESIGN ==========

            // Shear Check for Strap Beam
            double beta1_beam = Math.Sqrt(2.0 / (1.0 + 0.004 * d_mm)); if (beta1_beam > 1) beta1_beam = 1;
            // The depth is floored at 1 mm to keep the square root and later divisions positive.
            // The strap uses its own size factor from d_strap, while both pads use beta1_beam from
            // the footing d_mm.
            double d_strap = Ds - cover_mm - longBarDia / 2.0; if (d_strap <= 0) d_strap = 1.0;
            double strapBetaAdj = Math.Sqrt(2.0 / (1.0 + 0.004 * d_strap)); if (strapBetaAdj > 1) strapBetaAdj = 1;

            double As_bar = GetBarArea(longBarDia);
            // The capacity is in kN (N divided by 1000). Example: fc = 28, bs = 400, d_strap = 550
            // gives a factor sqrt(2/3.2) = 0.79 and 0.1275 x 0.79 x 5.29 x 400 x 550 / 1000 ≈ 117
            // kN.
            strapBeamPhiVc_kN = 0.102 * 1.25 * strapBetaAdj * Math.Sqrt(fc_MPa) * strapBs_mm * d_strap / 1000.0;
            strapBeamShearOK = strapBeamVu_kN <= strapBeamPhiVc_kN;

            // Flexure Check for Strap Beam
            double Mu_per_mm = strapBeamMu_kNm / (strapBs_mm / 1000.0);
            // The strap moment is divided by the strap width in metres because CalculateRequiredAs
            // works on a 1000 mm strip. The result is therefore in mm² per metre of width.
            strapBeamAs_req = CalculateRequiredAs(Mu_per_mm, d_strap);
            // The minimum ratio times bs * d gives mm² over the strap. Dividing by bs in metres
            // puts it on the same per-metre basis as the required area.
            double As_min_beam = Math.Max(0.25 * Math.Sqrt(fc_MPa) / fy_MPa, 1.4 / fy_MPa) * strapBs_mm * d_strap / (strapBs_mm / 1000.0);
            strapBeamAs_req = Math.Max(strapBeamAs_req, As_min_beam);

            // Spacing is the bar area over the area per metre times 1000, floored to 5 mm.
            // Example: a 201.1 mm² bar with 1000 mm²/m needed gives 201.1, floored to 200 mm.
            strapBeamSpacing = Math.Floor(As_bar / strapBeamAs_req * 1000 / 5) * 5;
            if (strapBeamSpacing < 50) strapBeamSpacing = 50;
            if (strapBeamSpacing > 300) strapBeamSpacing = 300;
            // The provided area is recomputed from the clamped spacing. With the 50 mm floor it
            // can fall below the required area, and an infinite requirement gives spacing 0, which
            // is clamped and always fails the check.
            strapBeamAs_prov = As_bar / strapBeamSpacing * 1000;
            strapBeamFlexOK = strapBeamAs_prov >= strapBeamAs_req;

            // ========== PAD 1 SHEAR, PUNCHING & FLEXURE ==========
            double strapDist1 = Math.Max(Pr - bc1_mm / 2.0, L1 - Pr - bc1_mm / 2.0); // Longer cantilever from column 1 face
            // The cantilever runs from a column 1 face to the farther end of Footing 1. It is
            // clamped at zero when the column is wider than the projection.
            if (strapDist1 < 0) strapDist1 = 0;
            // The critical section sits d beyond the face, so only the overhang past it loads the
            // shear check.
            double strapDistA_crit = strapDist1 - d_mm; if (strapDistA_crit < 0) strapDistA_crit = 0;
            
            // Shear is pressure times overhang length times full width, all in metres, giving kN.
            strapPad1Vu = strapQ1_kPa * (strapDistA_crit / 1000.0) * (B / 1000.0);
            strapPad1PhiVc = 0.102 * 1.25 * beta1_beam * Math.Sqrt(fc_MPa) * B * d_mm / 1000.0;
            strapPad1ShearOK = strapPad1Vu <= strapPad1PhiVc;

            // Punching for Pad 1 (edge column)
            double betaP1 = Math.Max(bc1_mm, hc1_mm) / Math.Min(bc1_mm, hc1_mm);
            // Pad 1 uses a three-sided perimeter: two sides of bc1 + d/2 and one of hc1 + d.
            // Example: 400 x 400 column, d = 500 gives 2 x 650 + 900 = 2200 mm.
            double bo_pad1_dim1 = bc1_mm + d_mm / 2.0;
            double bo_pad1_dim2 = hc1_mm + d_mm;
            strapPad1Bo = 2.0 * bo_pad1_dim1 + bo_pad1_dim2;
            double pVc1P1 = 0.33 * beta1_beam * Math.Sqrt(fc_MPa);
            double pVc2P1 = (0.17 + 0.33 / betaP1) * beta1_beam * Math.Sqrt(fc_MPa);
            // Pad 1 uses a coefficient of 30 here, while Pad 2 uses 40. These match the edge and
            // interior values of alpha_s in the isolated method.
            double pVc3P1 = (30.0 * d_mm / strapPad1Bo + 0.17) * beta1_beam * Math.Sqrt(fc_MPa);
            double pVc_govP1 = Math.Min(pVc1P1, Math.Min(pVc2P1, pVc3P1));
            // The punching demand is the column load less the soil pressure inside the critical
            // section. Example: 800 - 250 kPa x 0.65 x 0.9 = 653.75 kN.
            strapPad1VuPunch = Pu1_kN - strapQ1_kPa * (bo_pad1_dim1 / 1000.0) * (bo_pad1_dim2 / 1000.0);
            // PhiShear times the governing stress (MPa) times bo times d gives N, and dividing by
            // 1000 gives kN.
            strapPad1PhiVcPunch = PhiShear * pVc_govP1 * strapPad1Bo * d_mm / 1000.0;
            strapPad1PunchOK = strapPad1VuPunch <= strapPad1PhiVcPunch;

            // Cantilever moment q·B·l²/2 in kNm, taken at the column face over the full width.
            strapPad1Mu = strapQ1_kPa * (B / 1000.0) * Math.Pow(strapDist1 / 1000.0, 2) / 2.0;
            strapPad1As_req = CalculateRequiredAs(strapPad1Mu / (B / 1000.0), d_mm);
            
            // Minimum As for flexure (1.8 * h)
            double strapAs_min_factor = 1.8;
            // The minimum is 1.8 mm² per mm of depth per metre, e.g. h = 600 gives 1080 mm²/m. It
            // uses the footing thickness, not the strap depth.
            strapPad1As_req = Math.Max(strapPad1As_req, strapAs_min_factor * h_mm);

            strapPad1Spacing = Math.Floor(As_bar / strapPad1As_req * 1000 / 5) * 5;
            if (strapPad1Spacing < 50) strapPad1Spacing = 50;
            if (strapPad1Spacing > 300) strapPad1Spacing = 300;
            strapPad1As_prov = As_bar / strapPad1Spacing * 1000;
            strapPad1FlexOK = strapPad1As_prov >= strapPad1As_req;

            // ========== PAD 2 SHEAR, PUNCHING & FLEXURE ==========
            double pad2Dist = (strapL2_mm - bc2_mm) / 2.0; if (pad2Dist < 0) pad2Dist = 0;
            double pad2DistA = pad2Dist - d_mm;
            if (pad2DistA < 0) pad2DistA = 0;

            strapPad2Vu = strapQ2_kPa * (pad2DistA / 1000.0) * (B / 1000.0);
            strapPad2PhiVc = 0.102 * 1.25 * beta1_beam * Math.Sqrt(fc_MPa) * B * d_mm / 1000.0;
            strapPad2ShearOK = strapPad2Vu <= strapPad2PhiVc;

            // Punching & Flexure for Pad 2
            double bo_pad2_dim1 = bc2_mm + d_mm;
            double bo_pad2_dim2 = hc2_mm + d_mm;
            // Pad 2 uses a full four-sided perimeter around column 2.
            strapPad2Bo = 2.0 * (bo_pad2_dim1 + bo_pad2_dim2);
            double betaP2 = Math.Max(bc2_mm, hc2_mm) / Math.Min(bc2_mm, hc2_mm);
            double pVc1P2 = 0.33 * beta1_beam * Math.Sqrt(fc_MPa);
            double pVc2P2 = (0.17 + 0.33 / betaP2) * beta1_beam * Math.Sqrt(fc_MPa);
            double pVc3P2 = (40.0 * d_mm / strapPad2Bo + 0.17) * beta1_beam * Math.Sqrt(fc_MPa);
            double pVc_govP2 = Math.Min(pVc1P2, Math.Min(pVc2P2, pVc3P2));
            // The enclosed area uses the Pad 2 pressure, and the result is compared against
            // PhiShear times the governing stress below.
            strapPad2VuPunch = Pu2_kN - strapQ2_kPa * (bo_pad2_dim1 / 1000.0) * (bo_pad2_dim2 / 1000.0);
            strapPad2PhiVcPunch = PhiShear * pVc_govP2 * strapPad2Bo * d_mm / 1000.0;
            strapPad2PunchOK = strapPad2VuPunch <= strapPad2PhiVcPunch;

            strapPad2Mu = strapQ2_kPa * (B / 1000.0) * Math.Pow(pad2Dist / 1000.0, 2) / 2.0;
            strapPad2As_req = CalculateRequiredAs(strapPad2Mu / (B / 1000.0), d_mm);
            strapPad2As_req = Math.Max(strapPad2As_req, strapAs_min_factor * h_mm);

            strapPad2Spacing = Math.Floor(As_bar / strapPad2As_req * 1000 / 5) * 5;
            if (strapPad2Spacing < 50) strapPad2Spacing = 50;
            if (strapPad2Spacing > 300) strapPad2Spacing = 300;
            strapPad2As_prov = As_bar / strapPad2Spacing * 1000;
            strapPad2FlexOK = strapPad2As_prov >= strapPad2As_req;

            // Development length for pad reinforcement
            double psiS_P2 = longBarDia <= 19 ? 0.8 : 1.0;
            // psiS is 0.8 for bars up to 19 mm and 1.0 above; the other factors are fixed at 1.0.
            double psiG_P2 = 1.0, psiP_P2 = 1.0;
            
            // Here cb is cover plus half a bar, capped at 150 mm, rather than depending on spacing
            // as in the other two methods.
            double cb_P2 = Math.Min(cover_mm + longBarDia / 2.0, 150.0); 
            double Ktr_P2 = 0;
            double Denom_P2 = (cb_P2 + Ktr_P2) / longBarDia;
            // The confinement term (cb + Ktr)/db is capped at 2.5 as in the other methods.
            if (Denom_P2 > 2.5) Denom_P2 = 2.5;
            // Example: fy = 420, fc = 28, db = 16, cover = 75 gives a ratio of 5.19, capped to
            // 2.5. That yields 420/(1.1 x 5.29) x 0.8/2.5 x 16 ≈ 369 mm, which is above the 300 mm
            // floor.
            strapLd_req = (fy_MPa / (1.10 * Math.Sqrt(fc_MPa))) * (psiG_P2 * psiP_P2 * psiS_P2 / (Denom_P2 / 1.0)) * longBarDia;
            strapLd_req = Math.Max(strapLd_req, 300.0);
            
            // Pad 1 bars are checked over the distance from column 1's centre to Footing 1's left
            // edge, less cover.
            strapPad1Ld_avail = strapA - cover_mm;
            strapPad1DevOK = strapPad1Ld_avail >= strapLd_req;
            // Pad 2 bars are checked over the face-to-edge cantilever, less cover.
            strapPad2Ld_avail = pad2Dist - cover_mm;
            strapPad2DevOK = strapPad2Ld_avail >= strapLd_req;

            // The footing is adequate only when all twelve checks pass.
            overallAdequate = strapBearingOK1 && strapBearingOK2 && strapBeamShearOK && strapBeamFlexOK &&
                              strapPad1ShearOK && strapPad1PunchOK && strapPad1FlexOK &&
                              strapPad2ShearOK && strapPad2PunchOK && strapPad2FlexOK &&
                              strapPad1DevOK && strapPad2DevOK;
        }

        /// <summary>
        /// Calculate basic properties
        /// </summary>
        private void CalculateBasicProperties()
        {
            // Effective depth to the bar centre, e.g. h = 600, cover = 75, db = 16 gives d = 517
            // mm.
            d_mm = h_mm - cover_mm - longBarDia / 2.0;
            // The 1 mm floor keeps later divisions by d and d² finite when the inputs leave no
            // depth. The beta1 field set next is, for example, 0.85 - 0.05 x 7/7 = 0.80 for fc =
            // 35.
            if (d_mm <= 0) d_mm = 1.0;

            // Beta1 per ACI 318 Table 22.2.2.4.3
            // Beta1 = 0.85 for fc <= 28 MPa
            // Beta1 = 0.65 for fc >= 55 MPa
            // Linear interpolation: Beta1 = 0.85 - 0.05 * ((fc - 28) / 7)
            if (fc_MPa <= 28)
                beta1 = 0.85;
            else if (fc_MPa >= 55)
                beta1 = 0.65;
            else
                beta1 = 0.85 - 0.05 * (fc_MPa - 28) / 7.0;
        }

        /// <summary>
        /// Isolated Footing Design
        /// </summary>
        private void CalculateIsolatedFooting()
        {
            double Ag = L_mm * B_mm;
            // Plan area in m², used with kN to give kPa.
            double A = Ag / 1000000;

            // Eccentricities
            double Pu = Pu1_kN;
            // Eccentricities in mm are set to 0 when Pu is not positive, so no division by zero
            // occurs. ex comes from Muy and ey from Mux.
            ex_mm = Pu > 0 ? Math.Abs(Muy1_kNm) * 1000 / Pu : 0;
            ey_mm = Pu > 0 ? Math.Abs(Mux1_kNm) * 1000 / Pu : 0;

            // Section modulus per footing
            double Sx = B_mm / 1000 * Math.Pow(L_mm / 1000, 2) / 6;
            // Section moduli in m³: Sx pairs with Mux and Sy with Muy. A 3000 x 3000 footing gives
            // 4.5 m³ each.
            double Sy = L_mm / 1000 * Math.Pow(B_mm / 1000, 2) / 6;

            // Bearing Pressures
            double P_over_A = Pu / A;
            double Mx_over_Sx = Math.Abs(Mux1_kNm) / Sx;
            double My_over_Sy = Math.Abs(Muy1_kNm) / Sy;

            // Both moment terms add at one corner. Example: Pu = 1500, A = 9, Mux = Muy = 90 gives
            // 166.7 + 20 + 20 = 206.7 kPa max and 126.7 kPa min. Only qu_max feeds the checks
            // below.
            qu_max = P_over_A + Mx_over_Sx + My_over_Sy;
            qu_min = P_over_A - Mx_over_Sx - My_over_Sy;

            bearingOK = qu_max <= qa_kPa * 1.4;

            // One-Way Shear in L direction
            double dist_L = L_mm/2 - bc1_mm/2;
            // This is the overhang beyond the critical section, clamped at zero when d exceeds the
            // face-to-edge distance.
            double Lnb_design = dist_L - d_mm; // Critical section at d from column face
            if (Lnb_design < 0) Lnb_design = 0;

            double qu_L = qu_max; // conservatively use max pressure
            // This local beta1 hides the field of the same name for the rest of the method and
            // holds the depth factor instead. Example: d = 517 gives sqrt(2/3.068) = 0.807.
            double beta1 = Math.Sqrt(2.0 / (1.0 + 0.004 * d_mm));
            if (beta1 > 1) beta1 = 1;

            // Shear acts across the full width B, so the capacity on the next line also uses B.
            Vu_oneWayL = qu_L * (Lnb_design / 1000) * (B_mm / 1000);
            phiVc_oneWayL = 0.102 * 1.25 * beta1 * Math.Sqrt(fc_MPa) * B_mm * d_mm / 1000;
            oneWayShearOK_L = Vu_oneWayL <= phiVc_oneWayL;

            // One-Way Shear in B direction
            double dist_B = B_mm/2 - hc1_mm/2;
            // The B direction measures from the hc1 face; the shear then acts across length L.
            double Lnb_design_B = dist_B - d_mm;
            if (Lnb_design_B < 0) Lnb_design_B = 0;

            double qu_B = qu_max; // conservatively use max pressure
           
            Vu_oneWayB = qu_B * (Lnb_design_B / 1000) * (L_mm / 1000);
            phiVc_oneWayB = 0.102 * 1.25 * beta1 * Math.Sqrt(fc_MPa) * L_mm * d_mm / 1000;
            oneWayShearOK_B = Vu_oneWayB <= phiVc_oneWayB;

            // Punching Shear
            double col_aspect = Math.Max(bc1_mm, hc1_mm) / Math.Min(bc1_mm, hc1_mm);

            // alpha_s by column position: interior 40, edge 30, corner 20
            double alpha_s = colPosition == 0 ? 40 : (colPosition == 1 ? 30 : 20);
            
            // Punching Shear perimeter bo - per ACI 318-25 Section 22.6
            double dim1, dim2;
            // colPosition 0 is treated as interior, 1 as edge, and any other value as corner. The
            // same value picks alpha_s above.
            if (colPosition == 0) // Interior Column
            { 
                // bo = 2(c1 + d) + 2(c2 + d)
                dim1 = bc1_mm + d_mm;
                dim2 = hc1_mm + d_mm;
                bo_mm = 2 * (dim1 + dim2);
            }
            else if (colPosition == 1) // Edge Column
            {
                // bo = 2(c1 + d/2) + (c2 + d)
                dim1 = bc1_mm + d_mm / 2.0;
                dim2 = hc1_mm + d_mm;
                bo_mm = 2.0 * dim1 + dim2;
            }
            else // Corner Column
            {
                // bo = (c1 + d/2) + (c2 + d/2)
                dim1 = bc1_mm + d_mm / 2.0;
                dim2 = hc1_mm + d_mm / 2.0;
                bo_mm = dim1 + dim2;
            }

            // Area enclosed by the critical section (mm2)
            double A_bo = dim1 * dim2;

            // Demand is qu_max over the footing area outside the critical section. Example:
            // interior 400 x 400 column, d = 517 gives 917², or 0.841 m², so 206.7 x (9 - 0.841) ≈
            // 1686 kN.
            Vu_punch = qu_max * (A - A_bo / 1000000.0);

            vc_punch1 = 0.33 * beta1 * Math.Sqrt(fc_MPa);
            vc_punch2 = (0.17 + 0.33 / col_aspect) * beta1 * Math.Sqrt(fc_MPa);
            vc_punch3 = (alpha_s * d_mm / bo_mm + 0.17) * beta1 * Math.Sqrt(fc_MPa);
            // The smallest of the three stress limits governs. For a square column with d = 517
            // and fc = 28, vc1 = 1.41 MPa is below vc2 = 2.13 and vc3 ≈ 5.8.
            vc_govern = Math.Min(vc_punch1, Math.Min(vc_punch2, vc_punch3));

            // The stress times perimeter times depth gives N, and dividing by 1000 gives kN.
            phiVc_punch = PhiShear * vc_govern * bo_mm * d_mm / 1000.0;
            punchingOK = Vu_punch <= phiVc_punch;

            // Moments and Flexure at the column faces over the full footing width
            double Lnb_L = L_mm / 2.0 - bc1_mm / 2.0; // Distance to edge in L direction
            // Flexure is taken at the column faces, with no d offset as in shear.
            double Lnb_B = B_mm / 2.0 - hc1_mm / 2.0; // Distance to edge in B direction

            // The cantilever moment covers the full width; it is turned into a per-metre value
            // when passed to CalculateRequiredAs.
            Mu_L = qu_max * (B_mm / 1000.0) * Math.Pow(Lnb_L / 1000.0, 2) / 2.0;
            Mu_B = qu_max * (L_mm / 1000.0) * Math.Pow(Lnb_B / 1000.0, 2) / 2.0;

            // Minimum steel
            As_min_flex = 1.8 * h_mm; // Using 1.8h rule

            // Required Area of steel per unit width
            As_req_L = CalculateRequiredAs(Mu_L / (B_mm / 1000.0), d_mm);
            // The moments are divided by the width in metres so each is per metre, matching the
            // 1000 mm strip in CalculateRequiredAs.
            As_req_B = CalculateRequiredAs(Mu_B / (L_mm / 1000.0), d_mm);

            As_req_L = Math.Max(As_req_L, As_min_flex);
            As_req_B = Math.Max(As_req_B, As_min_flex);

            // Layout bar properties
            double As_bar_L = GetBarArea(longBarDia);
            // The L direction uses longBarDia and the B direction uses shortBarDia.
            double As_bar_B = GetBarArea(shortBarDia);

            // Spacing
            spacing_L = Math.Floor((As_bar_L / As_req_L * 1000) / 5) * 5;
            if (spacing_L < 50) spacing_L = 50;
            if (spacing_L > 300) spacing_L = 300;
            // The provided area comes from the clamped spacing, so the clamp can make it smaller
            // or larger than required.
            As_prov_L = (As_bar_L / spacing_L) * 1000;

            spacing_B = Math.Floor((As_bar_B / As_req_B * 1000) / 5) * 5;
            if (spacing_B < 50) spacing_B = 50;
            if (spacing_B > 300) spacing_B = 300;
            As_prov_B = (As_bar_B / spacing_B) * 1000;

            flexOK_L = As_prov_L >= As_req_L;
            flexOK_B = As_prov_B >= As_req_B;

            // cb = min(cover + db/2, spacing/2)
            double required_leg = Math.Min(cover_mm + longBarDia / 2.0, spacing_L / 2.0);
            
            // Development Length
            double psiT = 1.0; // Casting position factor
            double psiS = longBarDia <= 19 ? 0.8 : 1.0; // Bar size factor, db <= 19 mm
            double psiG = 1.0; // Fy <= 420 MPa
            double psiP_ac = 1.0; // No excess reinforcement
            
            // cb is the smaller of cover plus half a bar and half the L-direction spacing. So a
            // tighter spacing lowers the confinement term and raises the required length.
            double cb_dev = required_leg;
            double Ktr_dev = 0;
            double Denom_dev = (cb_dev + Ktr_dev) / longBarDia;
            if (Denom_dev > 2.5) Denom_dev = 2.5;
            ld_req = (fy_MPa / (1.10 * Math.Sqrt(fc_MPa))) * ((psiT * psiS * psiG * psiP_ac) / Denom_dev) * longBarDia;
            
            // ACI 318 min ld = 300mm for tensile
            ld_req = Math.Max(ld_req, 300.0);
            // Only the long bars are checked, over the L-direction face-to-edge distance less
            // cover.
            ld_avail = Lnb_L - cover_mm;
            devLengthOK = ld_avail >= ld_req;

            // The footing is adequate only when all seven checks pass.
            overallAdequate = bearingOK && oneWayShearOK_L && oneWayShearOK_B && punchingOK &&
                              flexOK_L && flexOK_B && devLengthOK;
        }

        /// <summary>
        /// Combined Footing Design
        /// </summary>
        private void CalculateCombinedFooting()
        {
            double Ptot = Pu1_kN + Pu2_kN;
            // A zero total load would make the resultant position below undefined.
            if (Ptot <= 0) throw new Exception("Total load must be greater than zero");

            double c1 = col1X_mm;  // Column 1 location
            double c2 = col2X_mm;  // Column 2 location
            // The order x1 < x2 is required by the segment tests that subtract each column load.
            if (c2 <= c1) throw new Exception("Column 2 location must be greater than Column 1 location");

            // The load resultant position, e.g. 800 kN at 500 and 1200 kN at 5000 gives xR = 3200
            // mm. For L = 6000 the eccentricity is 200 mm toward column 2.
            xR_mm = (Pu1_kN * c1 + Pu2_kN * c2) / Ptot;
            double eAbs = xR_mm - L_mm / 2.0;

            double Ag = (L_mm / 1000) * (B_mm / 1000);
            double Iy = B_mm / 1000 * Math.Pow(L_mm / 1000, 2) / 6;
            // Average pressure in kPa, e.g. 2000 kN / 15 m² = 133.3 kPa for a 6.0 x 2.5 m footing.
            double qu_uniform = Ptot / Ag;

            double M_ecc = Ptot * Math.Abs(eAbs / 1000);
            double deltaQu = M_ecc / Iy;
            qu_left = qu_uniform - deltaQu * Math.Sign(eAbs);
            // The end on the resultant's side carries more pressure. Continuing the example: Iy =
            // 2.5 x 36/6 = 15 and a moment of 400 kNm give ±26.7, so the ends are 106.7 and 160.0
            // kPa.
            qu_right = qu_uniform + deltaQu * Math.Sign(eAbs);

            // If eccentricity is very small, force uniform pressure
            if (Math.Abs(eAbs) < 1.0)
            {
                // Under 1 mm of eccentricity the pressure is treated as uniform.
                qu_left = qu_uniform;
                qu_right = qu_uniform;
            }

            combBearingOK = Math.Max(qu_left, qu_right) <= qa_kPa * 1.4;

            // ========== BEAM ANALYSIS - Shear and Moment along footing length ==========
            nSegments = 200; // Number of segments for detailed analysis
            // These arrays are shared with the strap method, so each run replaces the other's
            // results.
            combX = new double[nSegments + 1];
            combV = new double[nSegments + 1];
            combM = new double[nSegments + 1];

            double dx = L_mm / nSegments;

            // Generate position array
            for (int i = 0; i <= nSegments; i++)
            {
                combX[i] = i * dx;
            }

            // Calculate shear and moment at each position
            double Vu_segment = 0;
            double Mu_segment = 0;
            combV[0] = 0;
            combM[0] = 0;

            for (int i = 1; i <= nSegments; i++)
            {
                // The mid-point of each segment sets the pressure used for the whole segment.
                double x = (combX[i - 1] + combX[i]) / 2; // Mid-point of segment

                // Linear pressure distribution
                double ratio = x / L_mm;
                // Linear interpolation between the end pressures, e.g. at x = L/2 the pressure is
                // the average of the two ends.
                double segmentQu = qu_left + (qu_right - qu_left) * ratio;
                double tributaryQu = segmentQu * (B_mm / 1000);

                // The upward pressure times width and segment length adds to the shear in kN.
                Vu_segment += tributaryQu * (dx / 1000);

                // Subtract column loads (downward) at their locations
                if (combX[i - 1] < c1 && combX[i] >= c1)
                    Vu_segment -= Pu1_kN;
                if (combX[i - 1] < c2 && combX[i] >= c2)
                    Vu_segment -= Pu2_kN;

                // Total pressure over the footing equals Ptot and acts through xR, so both shear
                // and moment return close to zero at the far end.
                combV[i] = Vu_segment;
                Mu_segment += Vu_segment * (dx / 1000);
                combM[i] = Mu_segment;
            }

            // Find maximum values
            combVu_max = 0;
            combMu_max = double.MinValue;
            combMu_min = double.MaxValue;

            for (int i = 0; i <= nSegments; i++)
            {
                if (Math.Abs(combV[i]) > combVu_max) combVu_max = Math.Abs(combV[i]);
                if (combM[i] > combMu_max) combMu_max = combM[i];
                if (combM[i] < combMu_min) combMu_min = combM[i];
            }

            // ========== ONE-WAY SHEAR CHECK ==========
            double beta1 = Math.Sqrt(2.0 / (1.0 + 0.004 * d_mm));
            // This local beta1 also holds the depth factor and hides the field.
            if (beta1 > 1) beta1 = 1;

            // The capacity over the full width is compared with the largest shear magnitude found
            // at any station.
            combPhiVc_oneWay = 0.102 * 1.25 * beta1 * Math.Sqrt(fc_MPa) * B_mm * d_mm / 1000;
            combOneWayOK = combVu_max <= combPhiVc_oneWay;

            // ========== PUNCHING SHEAR CHECK - Column 1 ==========
            double combQu_crit = Math.Max(qu_left, qu_right); // Use critical pressure

            // Both columns are treated as interior, using four-sided perimeters and a coefficient
            // of 40.
            double bo1 = bc1_mm + d_mm;
            double bo2 = hc1_mm + d_mm;
            double bo_punch1 = 2.0 * (bo1 + bo2);
            double betaPunch1 = Math.Max(bc1_mm, hc1_mm) / Math.Min(bc1_mm, hc1_mm);

            double pVc1 = 0.33 * beta1 * Math.Sqrt(fc_MPa);
            double pVc2 = (0.17 + 0.33 / betaPunch1) * beta1 * Math.Sqrt(fc_MPa);
            double pVc3 = (40.0 * d_mm / bo_punch1 + 0.17) * beta1 * Math.Sqrt(fc_MPa);
            double pVc_gov = Math.Min(pVc1, Math.Min(pVc2, pVc3));

            // The enclosed-area relief uses the larger end pressure for both columns, not the
            // pressure under each column.
            combVu_punch1 = Pu1_kN - combQu_crit * (bo1 / 1000) * (bo2 / 1000);
            combPhiVc_punch1 = PhiShear * pVc_gov * bo_punch1 * d_mm / 1000;
            combPunchOK1 = combVu_punch1 <= combPhiVc_punch1;

            // ========== PUNCHING SHEAR CHECK - Column 2 ==========
            double bo3 = bc2_mm + d_mm;
            double bo4 = hc2_mm + d_mm;
            double bo_punch2 = 2.0 * (bo3 + bo4);
            double betaPunch2 = Math.Max(bc2_mm, hc2_mm) / Math.Min(bc2_mm, hc2_mm);

            double pVc1b = 0.33 * beta1 * Math.Sqrt(fc_MPa);
            double pVc2b = (0.17 + 0.33 / betaPunch2) * beta1 * Math.Sqrt(fc_MPa);
            double pVc3b = (40.0 * d_mm / bo_punch2 + 0.17) * beta1 * Math.Sqrt(fc_MPa);
            double pVc_gov2 = Math.Min(pVc1b, Math.Min(pVc2b, pVc3b));

            combVu_punch2 = Pu2_kN - combQu_crit * (bo3 / 1000) * (bo4 / 1000);
            combPhiVc_punch2 = PhiShear * pVc_gov2 * bo_punch2 * d_mm / 1000;
            combPunchOK2 = combVu_punch2 <= combPhiVc_punch2;

            // ========== FLEXURE CHECK ==========
            double Mu_max_design = Math.Max(Math.Abs(combMu_max), Math.Abs(combMu_min));

            combAs_min = 1.8 * h_mm;
            // One steel area is sized for the larger of the peak sagging and hogging moment
            // magnitudes.
            combAs_req = CalculateRequiredAs(Mu_max_design / (B_mm / 1000), d_mm);
            combAs_req = Math.Max(combAs_req, combAs_min);

            double As_bar = GetBarArea(longBarDia);
            // Same spacing rule as the other methods: floor to 5 mm, clamp to 50..300, then
            // recompute the provided area.
            combSpacing = Math.Floor((As_bar / combAs_req * 1000) / 5) * 5;
            if (combSpacing < 50) combSpacing = 50;
            if (combSpacing > 300) combSpacing = 300;
            combAs_prov = (As_bar / combSpacing) * 1000;

            combFlexOK = combAs_prov >= combAs_req;

            // ========== DEVELOPMENT LENGTH ==========
            double psiS = longBarDia <= 19 ? 0.8 : 1.0;
            double psiG = 1.0, psiP = 1.0;
          
            // cb is the smaller of cover plus half a bar and half the chosen spacing.
            double cb = Math.Min(cover_mm + longBarDia / 2.0, combSpacing / 2.0);
            double Ktr = 0; // No transverse reinforcement assumed
            double Denom = (cb + Ktr) / longBarDia;
            if (Denom > 2.5) Denom = 2.5;
            combLd_req = (fy_MPa / (1.10 * Math.Sqrt(fc_MPa))) * (psiG * psiP * psiS / Denom) * longBarDia;

            // ACI 318 min ld = 300mm for tensile
            combLd_req = Math.Max(combLd_req, 300.0);
            // The available length is the shorter of the distances from each column to its nearer
            // footing end, less cover.
            combLd_avail = Math.Min(c1 - cover_mm, L_mm - c2 - cover_mm);
            combDevOK = combLd_avail >= combLd_req;

            overallAdequate = combBearingOK && combOneWayOK && combPunchOK1 && combPunchOK2 &&
                              combFlexOK && combDevOK;
        }

        /// <summary>
        /// Calculate Required As for flexure
        /// As = 0.85 * f'c * b * d * [1 - sqrt(1 - 2*Mu/(phi * 0.85 * f'c * b * d^2))] / fy
        /// </summary>
        private double CalculateRequiredAs(double Mu_kNm_per_m, double d)
        {
            // A zero or negative moment needs no steel, so the caller's minimum area governs.
            if (Mu_kNm_per_m <= 0) return 0;

            double Mu_Nmm = Mu_kNm_per_m * 1e6; // per meter run 1000mm
            double b = 1000;

            // Rn is in MPa: N·mm over mm³.
            double Rn = Mu_Nmm / (PhiFlex * b * d * d);
            // Example: Rn = 2.0, fc = 28, fy = 420 gives 0.0567 x (1 - sqrt(1 - 4/23.8)) ≈ 0.00498
            // as the steel ratio.
            double As = (0.85 * fc_MPa / fy_MPa) * (1 - Math.Sqrt(1 - 2 * Rn / (0.85 * fc_MPa)));

            // Math.Sqrt of a negative argument gives NaN, meaning the section cannot resist the
            // moment; that case returns infinity so the flexure check fails. A negative ratio
            // returns 0.
            if (double.IsNaN(As)) return double.PositiveInfinity;
            if (As < 0) As = 0;
            // Multiplying the ratio by the 1000 mm strip and d gives mm² per metre, e.g. 0.00498 x
            // 1000 x 517 ≈ 2570.
            return As * b * d;
        }

        /// <summary>
        /// Get bar area by diameter
        /// </summary>
        private double GetBarArea(int dia)
        {
            // The BarAreas table is used when it has the diameter. Otherwise the circle area
            // applies, e.g. 16 mm gives 201.1 mm².
            if (BarAreas.ContainsKey(dia))
                return BarAreas[dia];
            return Math.PI * dia * dia / 4;
        }

        /// <summary>
        /// Update status bar text
        /// </summary>
        private void UpdateStatusBar(string message)
        {
            toolStripStatusLabel1.Text = message;

            // The right label shows the verdict only after a valid calculation; otherwise it shows
            // the code name.
            if (calculationValid && overallAdequate)
                toolStripStatusRight.Text = "ADEQUATE";
            else if (calculationValid)
                toolStripStatusRight.Text = "NOT ADEQUATE";
            else
                toolStripStatusRight.Text = "ACI 318-25";
        }

        /// <summary>
        /// Update results display
        /// </summary>
        private void UpdateResultsDisplay()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // Invalid inputs produce only a prompt line, and no stale results stay in txtResults.
            if (!calculationValid)
            {
                sb.AppendLine("  Enter valid inputs to see results.");
                txtResults.Text = sb.ToString();
                return;
            }

            // IsIsolated is tested first, then IsCombined, and anything else is reported as a
            // strap footing.
            string footingType = IsIsolated ? "Isolated Footing" : (IsCombined ? "Combined Footing" : "Strap Footing");

            sb.AppendLine("  " + new string('═', 76));
            sb.AppendLine($"  FOOTING DESIGN CHECK - ACI 318-25 | {footingType} | h = {h_mm:F0} mm");
            sb.AppendLine("  " + new string('═', 76));
            sb.AppendLine();

            // Geometry
            sb.AppendLine("  GEOMETRY");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine($"  Footing Length L       = {L_mm,10:F0} mm");
            sb.AppendLine($"  Footing Width B        = {B_mm,10:F0} mm");
            sb.AppendLine($"  Footing Depth h        = {h_mm,10:F0} mm");
            sb.AppendLine($"  Effective Depth d      = {d_mm,10:F1} mm");
            sb.AppendLine($"  Clear Cover            = {cover_mm,10:F0} mm");
            sb.AppendLine($"  Column 1 (bc1 x hc1)  = {bc1_mm:F0} x {hc1_mm:F0} mm");

            if (!IsIsolated)
            {
                sb.AppendLine($"  Column 2 (bc2 x hc2)  = {bc2_mm:F0} x {hc2_mm:F0} mm");
                // col1X_mm and col2X_mm mean different things by type. For combined footings they
                // are absolute column positions; for strap footings they are the column 1 edge
                // offset and the column spacing.
                if (IsCombined)
                {
                    sb.AppendLine($"  Column 1 Location x1 = {col1X_mm,10:F0} mm");
                    sb.AppendLine($"  Column 2 Location x2 = {col2X_mm,10:F0} mm");
                }
                else
                {
                    sb.AppendLine($"  Col 1 Offset (from edge) = {col1X_mm,10:F0} mm");
                    sb.AppendLine($"  Column Spacing S     = {col2X_mm,10:F0} mm");
                    sb.AppendLine($"  Footing 2 Length L2  = {strapL2_mm,10:F0} mm (auto)");
                }
            }
            sb.AppendLine();

            // Materials
            sb.AppendLine("  MATERIALS");
            sb.AppendLine("  " + new string('─', 76));
            sb.AppendLine($"  f'c                    = {fc_MPa,10:F1} MPa");
            sb.AppendLine($"  fy                     = {fy_MPa,10:F1} MPa");
            sb.AppendLine();

            // The per-type detail section follows the same precedence as the footing type label.
            if (IsIsolated)
            {
                DisplayIsolatedResults(sb);
            }
            else if (IsCombined)
            {
                DisplayCombinedResults(sb);
            }
            else
            {
                DisplayStrapResults(sb);
            }

            sb.AppendLine();
            sb.AppendLine("  " + new string('═', 76));

            // The verdict reads overallAdequate as set by whichever Calculate method ran last.
            string overall = overallAdequate ?
                "  OVERALL VERDICT:  [OK]  DESIGN IS ADEQUATE" :
                "  OVERALL VERDICT:  [NG]  DESIGN IS NOT ADEQUATE";
            sb.AppendLine(overall);
            sb.AppendLine("  " + new string('═', 76));

            txtResults.Text = sb.ToString();
        }
    }
}
