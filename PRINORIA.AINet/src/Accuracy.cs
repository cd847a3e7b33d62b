using System;

namespace PRINORIA.AINet
{
    /// <summary>
    /// Scores a square confusion matrix. Producer accuracy divides by column totals and user
    /// accuracy by row totals, so columns hold reference classes and rows hold assigned classes.
    /// Producer, user and overall accuracy are percents; the kappa terms are fractions.
    /// </summary>
    public class Accuracy
    {
        /// <summary>
        /// confusion matrix
        /// </summary>
        private int[,] __ConfusionMatrix;
        /// <summary>
        /// class number, should be greater than 1
        /// </summary>
        private int __ClassNumber;
        
        /// <summary>
        /// Constructors
        /// </summary>
        public Accuracy()
        {
            __ConfusionMatrix = new int[3, 3];
            __ClassNumber = 3;
        }
        public Accuracy(int CN)
        {
            __ConfusionMatrix = new int[CN, CN];
            __ClassNumber = CN;
        }
        /// <summary>
        /// The size comes from the first dimension only, and the counts are copied, so later
        /// changes to CM do not show here.
        /// </summary>
        public Accuracy(int[,] CM)
        {
            int number = CM.GetUpperBound(0) + 1;
            __ConfusionMatrix = new int[number, number];
            for (int i = 0; i < number; i++)
            {
                for (int j = 0; j < number; j++)
                {
                    __ConfusionMatrix[i, j] = CM[i, j];
                }
            }
            __ClassNumber = number;
        }
        /// <summary>
        /// Sum of each column
        /// </summary>
        private int[] column_combine(int[,] matrix)
        {
            // Takes the side length from the square root of the element count, so only square
            // matrices are read correctly. Example: 9 elements give 3.
            int nrow = Convert.ToInt16(Math.Sqrt(matrix.Length));
            int ncol = Convert.ToInt16(Math.Sqrt(matrix.Length));
            int[] combine = new int[ncol];
            for (int j = 0; j < ncol; j++)
            {
                combine[j] = 0;
                for (int i = 0; i < nrow; i++)
                {
                    combine[j] = combine[j] + matrix[i, j];
                }
            }
            return combine;
        }
        /// <summary>
        /// Sum of each row
        /// </summary>
        private int[] row_combine(int[,] matrix)
        {
            int nrow = Convert.ToInt16(Math.Sqrt(matrix.Length));
            int ncol = Convert.ToInt16(Math.Sqrt(matrix.Length));
            int[] combine = new int[nrow];
            for (int i = 0; i < nrow; i++)
            {
                combine[i] = 0;
                for (int j = 0; j < ncol; j++)
                {
                    combine[i] = combine[i] + matrix[i, j];
                }
            }
            return combine;
        }

        /// <summary>
        /// properties
        /// </summary>
        public int[,] ConfusionMatrix{
            get { return __ConfusionMatrix; }
            // The setter keeps the array itself and does not update the class count.
            set { __ConfusionMatrix = value; }  
        }
        public double[] ProducerAccuracy
        {
            get { return produer_accuracy_calc(this.__ConfusionMatrix); }
        }
        public double[] UserAccuracy
        {
            get { return user_accuracy_calc(this.__ConfusionMatrix); }
        }
        public double OverallAccuracy
        {
            get { return overall_accuracy_calc(this.__ConfusionMatrix); }
        }
        public double Kappa
        {
            get { return kappa_calc(this.__ConfusionMatrix); }
        }
        public double Variance
        {
            get { return var_Calculation(this.__ConfusionMatrix); }
        }
        public double ASE
        {
            get { return Math.Sqrt(this.Variance); }
        }
        public double a1A
        {
            get { return a1A_Calculation(this.__ConfusionMatrix); }
        }
        public double a2A
        {
            get { return a2A_Calculation(this.__ConfusionMatrix); }
        }
        public int ClassNumbers
        {
            get
            {
                return this.__ClassNumber;
            }
            set
            {
                // Only changes the stored count; the matrix keeps its size.
                if (value > 1)
                    this.__ClassNumber = value;
                else if (value == 1)
                    throw new ArgumentOutOfRangeException("Val", value, "Only one class can not calculate the Kappa value!");
                else if (value < 1)
                    throw new ArgumentOutOfRangeException("Val", value, "The class number value is incorrect, please check!");
            }

        }
        /// <summary>
        /// The producer accuracy. It is a indicator of the omission error in classification.
        /// </summary>
        public double[] produer_accuracy_calc(int[,] matrix)
        {
            int[] combine = column_combine(matrix);
            int ncol = combine.Length;
            int[] diagonal_value = diagonal_value_calc(matrix);
            double[] producer_accuracy = new double[ncol];
            for (int j = 0; j < ncol; j++)
            {
                // Percent per column. Example: 45 correct out of a column total of 50 gives 90. An
                // empty column gives NaN.
                producer_accuracy[j] = ((Convert.ToDouble(diagonal_value[j])) / (Convert.ToDouble(combine[j]))) * 100;
            }
            return producer_accuracy;
        }
        /// <summary>
        /// Accuracy for users
        /// </summary>
        public double[] user_accuracy_calc(int[,] matrix)
        {
            int[] combine = row_combine(matrix);
            int nrow = combine.Length;
            int[] diagonal_value = diagonal_value_calc(matrix);
            double[] user_accuracy = new double[nrow];
            for (int i = 0; i < nrow; i++)
            {
                // Percent per row. An empty row gives NaN.
                user_accuracy[i] = ((Convert.ToDouble(diagonal_value[i])) / (Convert.ToDouble(combine[i]))) * 100;
            }
            return user_accuracy;
        }
        /// <summary>
        /// Overall accuracy
        /// </summary>
        public double overall_accuracy_calc(int[,] matrix)
        {
            int[] combine = row_combine(matrix);
            int nrow = combine.Length;
            int[] diagonal_value = diagonal_value_calc(matrix);
            int sum = 0;
            int sum_diag = 0;
            double overall_accuracy = 0;
            for (int i = 0; i < nrow; i++)
            {
                sum_diag = sum_diag + diagonal_value[i];
                sum = sum + combine[i];
            }
            // Percent. Example: 85 on the diagonal out of 100 gives 85.
            overall_accuracy = Convert.ToDouble(sum_diag) / Convert.ToDouble(sum) * 100;
            return overall_accuracy;
        }
        /// <summary>
        /// Kappa
        /// </summary>
        public double kappa_calc(int[,] matrix)
        {
            int ncol = Convert.ToInt16(Math.Sqrt(matrix.Length));
            int[] combine_row = new int[ncol];
            int[] combine_col = new int[ncol];
            int[] diagonal_value = new int[ncol];
            combine_row = row_combine(matrix);
            combine_col = column_combine(matrix);
            diagonal_value = diagonal_value_calc(matrix);
            double kappa;
            double sum_diag = 0;
            double sum = 0;
            double sum_sum = 0;
            for (int i = 0; i < ncol; i++)
            {
                sum_diag = sum_diag + diagonal_value[i];
                sum = sum + combine_row[i];
                sum_sum = sum_sum + Convert.ToDouble(combine_col[i]) * Convert.ToDouble(combine_row[i]);
            }
            // Kappa = (N·Σdiag − Σ row·col) / (N² − Σ row·col). Example: for [[40,10],[5,45]], N =
            // 100, Σdiag = 85, rows are 50 and 50, columns 45 and 55, and Σ row·col = 5000, so
            // kappa = (8500 − 5000) / (10000 − 5000) = 0.7. The sums are doubles, so the products
            // do not overflow int. All counts in a single diagonal cell make the denominator 0.
            kappa = (sum * sum_diag - sum_sum) / (sum * sum - sum_sum);
            return kappa;
        }
        /// <summary>
        /// Diagonal values of the matrix
        /// </summary>
        private int[] diagonal_value_calc(int[,] matrix)
        {
            // The inner loop only adds matrix[i, i].
            int ncol = Convert.ToInt16(Math.Sqrt(matrix.Length));
            int[] diagonal_value = new int[ncol];
            for (int i = 0; i < ncol; i++)
            {
                for (int j = 0; j < ncol; j++)
                {
                    if (i == j)
                        diagonal_value[i] = diagonal_value[i] + matrix[i, j];
                }
            }
            return diagonal_value;
        }
        /// <summary>
        /// Check whether the matrix is square.
        /// </summary>
        private bool Check_square(int[,] matrix)
        {
            // Compares the upper bounds of both dimensions, so the result is true for a square
            // matrix.
            int row = matrix.GetUpperBound(0);
            int col = matrix.GetUpperBound(1);
            if (row == col)
                return true;
            else return false;
        }
        /// <summary>
        /// Overall accuracy is the proportion of all the pixels correctly clssified. Poa
        /// </summary>
        private double Poa_Calculation(int[,] matrix)
        {
            // A fraction, not a percent: 0.85 for the kappa example.
            long sum = 0;
            long sum_rowcomb = 0;
            int level = matrix.GetUpperBound(0) + 1;
            int[] combine = row_combine(matrix);
            for (int i = 0; i < level; i++)
            {
                sum = sum + matrix[i, i];
                sum_rowcomb = sum_rowcomb + combine[i];
            }
            return Convert.ToDouble(sum) / Convert.ToDouble(sum_rowcomb);
        }
        /// <summary>
        /// The hypothetical sum of the products of the column and row total marginals. Pca
        /// </summary>
        private double Pca_Calculation(int[,] matrix)
        {
            int[] combine_row = row_combine(matrix);
            int[] combine_col = column_combine(matrix);
            int level = matrix.GetUpperBound(0) + 1;
            double result1 = 0.0, result2 = 0.0;
            for (int i = 0; i < level; i++)
            {
                result1 += Convert.ToDouble(combine_row[i]) * Convert.ToDouble(combine_col[i]);
                result2 += Convert.ToDouble(combine_row[i]);
            }
            // Computes Σ row·col / N². The kappa example gives 5000 / 10000 = 0.5, and (Poa − Pca)
            // / (1 − Pca) = 0.7 matches kappa_calc.
            return result1 / (result2 * result2);
        }
        /// <summary>
        /// Sum of: the number of observations in row(1) plus the number in column(1), then multiplied by the number of agreements in i, plus
        /// the number of observations in row(2) plus in column(2) times the count in cell(2),2) plus .....plus the number of observations 
        /// in row(j) plus the number in column(j) and times the count in cell(k, k),
        /// </summary>
        private double a1A_Calculation(int[,] matrix)
        {
            int[] combine_row = row_combine(matrix);
            int[] combine_col = column_combine(matrix);
            int level = matrix.GetUpperBound(0) + 1;
            double result1 = 0.0, result2 = 0.0;
            for (int i = 0; i < level; i++)
            {
                result1 += Convert.ToDouble(matrix[i, i]) * Convert.ToDouble(combine_row[i] + combine_col[i]);
                result2 += Convert.ToDouble(combine_row[i]);
            }
            // Computes Σ x_ii (row_i + col_i) / N². The kappa example gives (40·95 + 45·105) /
            // 10000 = 0.8525.
            return result1 / (result2 * result2);
        }
        /// <summary>
        /// the sum of all counts in row(i) and column(i) multiplied by the counts in row(i) and column(i) respectively.
        /// </summary>
        private double a2A_Calculation(int[,] matrix)
        {
            int[] combine_row = row_combine(matrix);
            int[] combine_col = column_combine(matrix);
            double result1 = 0.0, result2 = 0.0;
            int level = matrix.GetUpperBound(0) + 1;
            for (int i = 0; i < level; i++)
            {
                for (int j = 0; j < level; j++)
                {
                    // Pairs every cell (i, j), not just the diagonal, with row j's and column i's
                    // totals, and the result is divided by N³.
                    double marginal = Convert.ToDouble(combine_row[j] + combine_col[i]);
                    result1 += Convert.ToDouble(matrix[i, j]) * marginal * marginal;
                }
                result2 += Convert.ToDouble(combine_row[i]);
            }
            return result1 / (result2 * result2 * result2);
        }
        /// <summary>
        /// Variance of the Kappa coefficient
        /// </summary>
        public double var_Calculation(int[,] matrix)
        {
            double a = Poa_Calculation(matrix);
            double b = Pca_Calculation(matrix);
            double c = a1A_Calculation(matrix);
            double d = a2A_Calculation(matrix);
            double result = 0.0;
            int level = matrix.GetUpperBound(0) + 1;
            // a, b, c and d are Poa, Pca, a1A and a2A, and the total is divided by N. A Pca of 1
            // makes every term divide by zero.
            double result1 = a * (1 - a) / Math.Pow(1 - b, 2);
            double result2 = 2.0 * (1 - a) * (2.0 * a * b - c) / Math.Pow(1 - b, 3);
            double result3 = Math.Pow(1 - a, 2) * (d - 4 * Math.Pow(b, 2)) / Math.Pow(1 - b, 4);
            int[] combine_row = row_combine(matrix);
            double result4 = 0.0;
            for (int i = 0; i < level; i++)
            {
                result4 += Convert.ToDouble(combine_row[i]);
            }
            result = (result1 + result2 + result3) / result4;
            return result;
        }
        /// <summary>
        /// The statistic z is the difference of Kappa_a and Kappa_b divided by the square root of the variances.
        /// </summary>
        public double Kappa_Z_Calculation(int[,] matrixA, int[,] matrixB)
        {
            double Kappa_a, Kappa_b, Var_a, Var_b;
            Var_a = var_Calculation(matrixA);
            Var_b = var_Calculation(matrixB);
            Kappa_a = kappa_calc(matrixA);
            Kappa_b = kappa_calc(matrixB);
            // Takes the absolute difference, so z is never negative and does not show which matrix
            // scores higher.
            return Math.Abs(Kappa_a - Kappa_b) / Math.Sqrt(Var_a + Var_b);
        }
        /// <summary>
        /// Level 2 and level 3 only.
        /// When x[1,2] corresponds to B absent A present, x[2,1] corresponds to A absent , B spresent.
        /// </summary>
        public double McNemar_Calculation(int[,] matrix)
        {
            double A = Convert.ToDouble(matrix[0, 1]);
            double B = Convert.ToDouble(matrix[1, 0]);
            // Reads only cells [0,1] and [1,0], so the matrix needs at least 2 classes. The sign
            // shows which of the two cells is larger, and two zero cells give NaN.
            return (A - B) / Math.Sqrt(A + B);
        }
    }
}
