// Stands in for the SVM library (libsvm's C# port API) the classifiers call: one feature of a
// sample, its 1-based index and its value.
namespace SVM
{
    public class Node
    {
        internal int Index;

        public Node(int index, double value)
        {
            Index = index;
            Value = value;
        }

        public double Value { get; set; }
    }
}
