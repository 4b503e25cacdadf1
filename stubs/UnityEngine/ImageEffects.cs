// Stands in for the Unity engine's standard assets: the image-effect components the game names.
// Nothing is drawn: they keep their settings.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Grayscale : MonoBehaviour
    {
    }

    public class BlurOptimized : MonoBehaviour
    {
        public int downsample = 1;
        public float blurSize = 3f;
        public int blurIterations = 2;
        public Shader blurShader;
    }
}
