// Stand-in for the Android TensorFlow plug-in that recognises drawings. No model is loaded: the paths
// it is handed are kept and logged.
using UnityEngine;

namespace TensorFlow
{
    public static class TensorModel
    {
        public static string modelPath { get; private set; }
        public static string labelsPath { get; private set; }

        public static void loadModel(string model, string labels)
        {
            modelPath = model;
            labelsPath = labels;
            Debug.Log("TensorFlow: model " + model + ", labels " + labels);
        }
    }
}
