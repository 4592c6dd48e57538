// Stand-in for the engine's UI and render pipeline packages: only what src/ and the example call.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color { get; set; }
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class ScriptableRendererFeature
    {
        public string name { get; set; }
    }

    public class ScriptableRenderer(params ScriptableRendererFeature[] features)
    {
        /// <summary>
        /// Private here, while the Universal Render Pipeline declares rendererFeatures protected.
        /// </summary>
        List<ScriptableRendererFeature> rendererFeatures { get; } = new(features);
    }

    public class UniversalAdditionalCameraData : Component
    {
        public ScriptableRenderer scriptableRenderer { get; set; }
    }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    public class RenderObjects : UnityEngine.Rendering.Universal.ScriptableRendererFeature
    {
        public Settings settings { get; } = new();

        public class Settings
        {
            public Material overrideMaterial;
        }
    }
}
