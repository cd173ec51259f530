namespace corbeldesigner
{
    /// <summary>
    /// The inputs and results of one corbel design, filled by Form1.TryBuildReportData and read by
    /// the PDF report. Lengths are in mm, stresses in MPa, forces in kN, Mu in kN·mm and areas in mm².
    /// </summary>
    internal class ReportData
    {
        // Inputs
        public double b, a, h, bearingLength, cover, fc, fy, Vu, Nuc;
        public int barSizeAn, barSizeAh;

        // Geometry
        public double d, av, aOverD;
        public bool validADRatio;

        // Factors
        public double phiShear, phiFlexure, mu;

        // Shear
        public double Vn, phiVn;
        public bool shearOK;

        // Reinforcement
        public double Avf, Mu, rho, Af, AnMin, AnReq, AhReq;
        public double AbAn, AbAh;
        public int nAn, nAh;
        public double ld;

        // Bearing
        public double bearingStress, fbrgMax;
        public bool bearingOK;
    }
}
