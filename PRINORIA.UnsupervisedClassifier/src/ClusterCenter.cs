using System;

namespace PRINORIA.UnsupervisedClassifier
{
    /// <summary>
    /// A cluster centre: one value per band in the normalised space [0, 1]. - gives the Euclidean
    /// distance, * the spectral-angle distance and ^ a distance from the squared correlation
    /// coefficient (R square). As with ImmuneUnit's - and ^, each lies between 0 and √n for n bands
    /// in [0, 1], so the ED, SA and RS weights mix terms of one scale. + adds two centres value by
    /// value, == and != compare all values.
    /// </summary>
    public class ClusterCenter
    {
        // One generator for all centres: generators made in quick succession share a seed and
        // would give identical centres.
        private static Random __random = new Random();

        private double[] __centerValue;

        public ClusterCenter(int bands)
        {
            __centerValue = new double[bands];
        }

        public ClusterCenter(double[] values)
        {
            // Keeps the caller's array rather than a copy, as ImmuneUnit does.
            __centerValue = values;
        }

        public double[] CenterValue
        {
            get { return __centerValue; }
        }

        /// <summary>
        /// Random values in [0, 1), the normalised space of the image data.
        /// </summary>
        public void Initialize()
        {
            for (int i = 0; i < __centerValue.Length; i++)
                __centerValue[i] = __random.NextDouble();
        }

        /// <summary>
        /// Euclidean distance over CC1's values. Example: (0,0) and (3,4) give 5.
        /// </summary>
        public static double operator -(ClusterCenter CC1, ClusterCenter CC2)
        {
            double distance = 0;
            for (int i = 0; i < CC1.__centerValue.Length; i++)
            {
                distance += (CC1.__centerValue[i] - CC2.__centerValue[i]) * (CC1.__centerValue[i] - CC2.__centerValue[i]);
            }
            return Math.Sqrt(distance);
        }

        /// <summary>
        /// Spectral angle divided by π/2 and multiplied by √n: parallel vectors give 0, orthogonal
        /// ones √n. A zero vector counts as orthogonal, as in ImmuneUnit.
        /// </summary>
        public static double operator *(ClusterCenter CC1, ClusterCenter CC2)
        {
            double amp1 = 0;
            double amp2 = 0;
            double vc = 0;
            for (int i = 0; i < CC1.__centerValue.Length; i++)
            {
                amp1 += CC1.__centerValue[i] * CC1.__centerValue[i];
                amp2 += CC2.__centerValue[i] * CC2.__centerValue[i];
                vc += CC1.__centerValue[i] * CC2.__centerValue[i];
            }

            double angle;
            if (amp1 * amp2 == 0)
                angle = Math.PI / 2;
            else
            {
                // Rounding can push the cosine just past 1, where Math.Acos gives NaN.
                double cos = vc / (Math.Sqrt(amp1) * Math.Sqrt(amp2));
                angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos)));
            }
            return angle / (Math.PI / 2) * Math.Sqrt(CC1.__centerValue.Length);
        }

        /// <summary>
        /// (1 - R square) multiplied by √n, R being the correlation coefficient of the two value
        /// series: a linear relation gives 0, none √n. A constant series has no correlation.
        /// </summary>
        public static double operator ^(ClusterCenter CC1, ClusterCenter CC2)
        {
            int n = CC1.__centerValue.Length;
            double mean1 = 0;
            double mean2 = 0;
            for (int i = 0; i < n; i++)
            {
                mean1 += CC1.__centerValue[i];
                mean2 += CC2.__centerValue[i];
            }
            mean1 /= n;
            mean2 /= n;

            double cov = 0;
            double var1 = 0;
            double var2 = 0;
            for (int i = 0; i < n; i++)
            {
                cov += (CC1.__centerValue[i] - mean1) * (CC2.__centerValue[i] - mean2);
                var1 += (CC1.__centerValue[i] - mean1) * (CC1.__centerValue[i] - mean1);
                var2 += (CC2.__centerValue[i] - mean2) * (CC2.__centerValue[i] - mean2);
            }

            double rSquare = 0;
            if (var1 * var2 != 0)
                rSquare = Math.Min(1.0, cov * cov / (var1 * var2));
            return (1 - rSquare) * Math.Sqrt(n);
        }

        /// <summary>
        /// The value-by-value sum, as a new centre.
        /// </summary>
        public static ClusterCenter operator +(ClusterCenter CC1, ClusterCenter CC2)
        {
            double[] sum = new double[CC1.__centerValue.Length];
            for (int i = 0; i < sum.Length; i++)
                sum[i] = CC1.__centerValue[i] + CC2.__centerValue[i];
            return new ClusterCenter(sum);
        }

        public static bool operator ==(ClusterCenter CC1, ClusterCenter CC2)
        {
            int identical = 0;
            // Exact double comparison of every value. A null operand throws.
            for (int i = 0; i < CC1.CenterValue.Length; i++)
            {
                if (CC1.CenterValue[i] == CC2.CenterValue[i])
                    identical++;
            }
            if (identical == CC1.CenterValue.Length)
                return true;
            else
                return false;
        }

        public static bool operator !=(ClusterCenter CC1, ClusterCenter CC2)
        {
            int identical = 0;
            for (int i = 0; i < CC1.CenterValue.Length; i++)
            {
                if (CC1.CenterValue[i] == CC2.CenterValue[i])
                    identical++;
            }
            if (identical != CC1.CenterValue.Length)
                return true;
            else
                return false;
        }
    }
}
