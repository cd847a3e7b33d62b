// Stands in for the SVM library (libsvm's C# port API) the classifiers call: the class label a
// trained model gives one sample.
namespace SVM
{
    public static class Prediction
    {
        public static double Predict(Model model, Node[] x)
        {
            return model.Predict(Problem.Dense(x, model.Features));
        }
    }
}
