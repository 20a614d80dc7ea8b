// Stand-in for the Android TensorFlow plug-in that recognises drawings. No model is loaded: it logs
// the paths it is handed.
using UnityEngine;

namespace TensorFlow
{
    public static class TensorModel
    {
        public static void loadModel(string model, string labels)
        {
            Debug.Log("TensorFlow: model " + model + ", labels " + labels);
        }
    }
}
