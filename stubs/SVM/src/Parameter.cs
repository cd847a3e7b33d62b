// Stands in for the SVM library (libsvm's C# port API) the classifiers call: the kernel and the
// soft-margin settings of a C-SVC.
namespace SVM
{
    public enum KernelType { LINEAR, POLY, RBF, SIGMOID }

    public class Parameter
    {
        // libsvm's defaults; a Gamma of 0 means 1 / number of features when a model is trained.
        public KernelType KernelType { get; set; } = KernelType.RBF;
        public int Degree { get; set; } = 3;
        public double Coefficient0 { get; set; } = 0;
        public double C { get; set; } = 1;
        public double Gamma { get; set; } = 0;
    }
}
