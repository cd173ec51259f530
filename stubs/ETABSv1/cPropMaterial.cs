// Stand-in for the ETABS API (namespace ETABSv1); NOT the ETABS API. See cOAPI.cs.
// Material properties: type, color, GUID and notes, the isotropic values (E, Poisson's ratio,
// thermal coefficient; G is worked out from E and Poisson's ratio), and the concrete or steel
// property set for materials of that type. One set of values per material: the temperature
// argument is taken and not used. A new material's values are all 0 until set.

using System.Collections.Generic;

namespace ETABSv1
{
    public enum eMatType
    {
        Steel = 1,
        Concrete
    }

    public class cPropMaterial
    {
        private class Material
        {
            public string Name;
            public eMatType Type;
            public int Color;
            public string Guid = "";
            public string Notes = "";
            public double E, U, A;
            // Concrete set
            public double Fc, FcsFactor, StrainAtFc, StrainUltimate, FinalSlope, FrictionAngle, DilatationalAngle;
            public bool IsLightweight;
            public int ConcreteSSType, ConcreteSSHysType;
            // Steel set
            public double Fy, Fu, EFy, EFu, StrainAtHardening, StrainAtMaxStress, StrainAtRupture, SteelFinalSlope;
            public int SteelSSType, SteelSSHysType;
        }

        private readonly List<Material> materials = new List<Material>();

        private Material Find(string name) => Names.Find(materials, m => m.Name, name);

        private Material Find(string name, eMatType type)
        {
            Material material = Find(name);
            return material != null && material.Type == type ? material : null;
        }

        /// <summary>The materials of one type; the type's zero value (no member) lists all.</summary>
        public int GetNameList(ref int numberNames, ref string[] names, eMatType matType)
        {
            names = Names.List(materials.FindAll(m => matType == 0 || m.Type == matType), m => m.Name, ref numberNames);
            return 0;
        }

        /// <summary>
        /// Adds a material named userName (no material library is held here, so a name is needed)
        /// and hands that name back; fails for a name already used.
        /// </summary>
        public int AddMaterial(ref string name, eMatType matType, string region, string standard, string grade, string userName)
        {
            if (Names.Blank(userName) || Find(userName) != null)
                return 1;
            materials.Add(new Material { Name = userName, Type = matType });
            name = userName;
            return 0;
        }

        public int GetMaterial(string name, ref eMatType matType, ref int color, ref string guid, ref string notes)
        {
            Material material = Find(name);
            if (material == null)
                return 1;
            matType = material.Type;
            color = material.Color;
            guid = material.Guid;
            notes = material.Notes;
            return 0;
        }

        /// <summary>Sets type, color, GUID and notes; makes the material when there is none of that name.</summary>
        public int SetMaterial(string name, eMatType matType, int color, string guid, string notes)
        {
            if (Names.Blank(name))
                return 1;
            Material material = Find(name);
            if (material == null)
                materials.Add(material = new Material { Name = name });
            material.Type = matType;
            material.Color = color;
            material.Guid = guid ?? "";
            material.Notes = notes ?? "";
            return 0;
        }

        public int GetMPIsotropic(string name, ref double e, ref double u, ref double a, ref double g, double temp)
        {
            Material material = Find(name);
            if (material == null)
                return 1;
            e = material.E;
            u = material.U;
            a = material.A;
            g = material.E / (2 * (1 + material.U));
            return 0;
        }

        public int SetMPIsotropic(string name, double e, double u, double a, double temp)
        {
            Material material = Find(name);
            if (material == null)
                return 1;
            material.E = e;
            material.U = u;
            material.A = a;
            return 0;
        }

        /// <summary>Fails unless the name is a concrete material.</summary>
        public int GetOConcrete_1(string name, ref double fc, ref bool isLightweight, ref double fcsFactor,
            ref int ssType, ref int ssHysType, ref double strainAtFc, ref double strainUltimate,
            ref double finalSlope, ref double frictionAngle, ref double dilatationalAngle, double temp)
        {
            Material m = Find(name, eMatType.Concrete);
            if (m == null)
                return 1;
            fc = m.Fc;
            isLightweight = m.IsLightweight;
            fcsFactor = m.FcsFactor;
            ssType = m.ConcreteSSType;
            ssHysType = m.ConcreteSSHysType;
            strainAtFc = m.StrainAtFc;
            strainUltimate = m.StrainUltimate;
            finalSlope = m.FinalSlope;
            frictionAngle = m.FrictionAngle;
            dilatationalAngle = m.DilatationalAngle;
            return 0;
        }

        /// <summary>Fails unless the name is a concrete material.</summary>
        public int SetOConcrete_1(string name, double fc, bool isLightweight, double fcsFactor,
            int ssType, int ssHysType, double strainAtFc, double strainUltimate,
            double finalSlope, double frictionAngle, double dilatationalAngle, double temp)
        {
            Material m = Find(name, eMatType.Concrete);
            if (m == null)
                return 1;
            m.Fc = fc;
            m.IsLightweight = isLightweight;
            m.FcsFactor = fcsFactor;
            m.ConcreteSSType = ssType;
            m.ConcreteSSHysType = ssHysType;
            m.StrainAtFc = strainAtFc;
            m.StrainUltimate = strainUltimate;
            m.FinalSlope = finalSlope;
            m.FrictionAngle = frictionAngle;
            m.DilatationalAngle = dilatationalAngle;
            return 0;
        }

        /// <summary>Fails unless the name is a steel material.</summary>
        public int GetOSteel_1(string name, ref double fy, ref double fu, ref double eFy, ref double eFu,
            ref int ssType, ref int ssHysType, ref double strainAtHardening, ref double strainAtMaxStress,
            ref double strainAtRupture, ref double finalSlope, double temp)
        {
            Material m = Find(name, eMatType.Steel);
            if (m == null)
                return 1;
            fy = m.Fy;
            fu = m.Fu;
            eFy = m.EFy;
            eFu = m.EFu;
            ssType = m.SteelSSType;
            ssHysType = m.SteelSSHysType;
            strainAtHardening = m.StrainAtHardening;
            strainAtMaxStress = m.StrainAtMaxStress;
            strainAtRupture = m.StrainAtRupture;
            finalSlope = m.SteelFinalSlope;
            return 0;
        }

        /// <summary>Fails unless the name is a steel material.</summary>
        public int SetOSteel_1(string name, double fy, double fu, double eFy, double eFu,
            int ssType, int ssHysType, double strainAtHardening, double strainAtMaxStress,
            double strainAtRupture, double finalSlope, double temp)
        {
            Material m = Find(name, eMatType.Steel);
            if (m == null)
                return 1;
            m.Fy = fy;
            m.Fu = fu;
            m.EFy = eFy;
            m.EFu = eFu;
            m.SteelSSType = ssType;
            m.SteelSSHysType = ssHysType;
            m.StrainAtHardening = strainAtHardening;
            m.StrainAtMaxStress = strainAtMaxStress;
            m.StrainAtRupture = strainAtRupture;
            m.SteelFinalSlope = finalSlope;
            return 0;
        }
    }
}
