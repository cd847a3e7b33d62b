using System;

namespace PRINORIA.AINet
{
    /// <summary>
    /// ImmuneUnit is the kernel of the AINet. The greatest common attributes have been included in ImmuneUnit, such as attribute, class number,
    /// and methods. The additional functionality is included in the derived classes. ^ gives the normalized angle between two units,
    /// - gives the Euclidean distance.
    /// </summary>
    [Serializable]
    public abstract class ImmuneUnit
    {
        /// <summary>
        /// attributes
        /// </summary>
        private double[] __attributes;
        /// <summary>
        /// class number
        /// </summary>
        private int __classNumber;
        /// <summary>
        /// affinity between the unit and others
        /// </summary>
        private double __affinity;
        /// <summary>
        /// Constructors, that is, to construct a immune unit with three case
        /// </summary>
        public ImmuneUnit(int NumberOfAttributes)
        {
            __attributes = new double[NumberOfAttributes];
        }
        public ImmuneUnit(double[] attributes)
        {
            // Keeps the caller's array rather than a copy, so later changes to that array show
            // here.
            __attributes = attributes;
        }
        public ImmuneUnit(double[] attributes, int classNumber)
        {
            __attributes = attributes;
            __classNumber = classNumber;
        }
        /// <summary>
        /// the kernel function, that is, how to initialize the immune unit?
        /// </summary>
        public abstract void initialize();
        /// <summary>
        /// Properties
        /// </summary>
        public double[] Attributes
        {
            get { return __attributes; }
            set { __attributes = value; }
        }
        public int ClassNumber
        {
            get { return __classNumber; }
            set { __classNumber = value; }
        }
        public int NumberOfAttributes
        {
            get { return __attributes.Length; }
        }
        /// <summary>
        /// These are operators overloading: - gives the Euclidean distance, == and != compare the attributes.
        /// </summary>
        public static double operator -(ImmuneUnit IU1, ImmuneUnit IU2)
        {double affinity = 0;
            // Euclidean distance over IU1's attribute count, so IU2 needs at least as many
            // attributes. Example: (0,0) and (3,4) give 5.
            for (int i = 0; i < IU1.__attributes.Length; i++)
            {
                affinity = affinity + ((IU1.__attributes[i] - IU2.__attributes[i]) * (IU1.__attributes[i] - IU2.__attributes[i]));
            }
            affinity = Math.Sqrt(affinity);
            return affinity;

        }
        public static bool operator ==(ImmuneUnit IU1, ImmuneUnit IU2)
        { 
            int identical=0;
            // Exact double comparison of every attribute. A null operand equals only null.
            if ((object)IU1 == null || (object)IU2 == null)
                return (object)IU1 == (object)IU2;
            for (int i = 0; i < IU1.Attributes.Length; i++)
            {
                if (IU1.Attributes[i] == IU2.Attributes[i])
                    identical++;
            }
            if (identical==IU1.Attributes.Length)
                return true;
            else
                return false;
        }
        public static bool operator !=(ImmuneUnit IU1, ImmuneUnit IU2)
        {
            int identical = 0;
            if ((object)IU1 == null || (object)IU2 == null)
                return (object)IU1 != (object)IU2;
            for (int i = 0; i < IU1.Attributes.Length; i++)
            {
                if (IU1.Attributes[i] == IU2.Attributes[i])
                    identical++;
            }
            if (identical != IU1.Attributes.Length)
                return true;
            else
                return false;
        }
        /// <summary>
        /// These two functions must be override
        /// </summary>
        public override bool Equals(object obj)
        {
            // Compares references, as object does, not attributes, so Equals can disagree with ==.
            return ReferenceEquals(this, obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// In the situation of the SAM, we need to use the affinity calculation method, now need to calculation the cross-product angle
        /// </summary>
        public static double operator ^(ImmuneUnit IU1, ImmuneUnit IU2)
        {
            double angle=0;
            double amp1=0;
            double amp2=0;
            double vc=0;

            for (int i=0;i<IU1.__attributes.Length;i++)
            {
                amp1 +=IU1.__attributes[i]*IU1.__attributes[i];
                amp2 += IU2.__attributes[i] * IU2.__attributes[i];
                vc += IU1.__attributes[i] * IU2.__attributes[i];
            }
            // A zero vector is treated as orthogonal, giving Math.Acos(0) = π/2.
            if (amp1 * amp2 == 0)
            {
                angle = Math.Acos(0);
            }
            else
            {
                amp1 = Math.Sqrt(amp1);
                amp2 = Math.Sqrt(amp2);
                // Rounding can push the cosine just above 1, where Math.Acos would return NaN;
                // such vectors are parallel, with angle 0.
                if (!(vc>amp2*amp1))
                    angle = Math.Acos(vc / (amp1 * amp2));
                else
                    angle = 0;
            }

            // Dividing by 3.14/2 maps orthogonal vectors to about 1 and opposite ones to about 2.
            // The factor √n equals the largest Euclidean distance in the unit cube, so ^ and -
            // share a scale for attributes in [0, 1]. Example: orthogonal vectors with 4
            // attributes give about 2.0.
            return angle/(3.14/2)*Math.Sqrt(IU1.Attributes.Length);
        }
        public double Affinity
        {
            get { return __affinity; }
            set { __affinity = value; }
        }


    }
}
