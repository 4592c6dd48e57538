/*
 * Every frame, feeds a screen-space point to the override material of the camera's "RenderObjects"
 * renderer feature. Start finds that feature through a per-renderer cache filled by reflection,
 * then picks the material by mode. Update writes "_ScreenPoint" from a gaze direction, a world
 * position or the mouse, as the mode selects.
 */
using System.Collections.Generic;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.Rendering.Universal;
using UniDebug = UnityEngine.Debug;

public class EyeTracking : UnityEngine.MonoBehaviour
{
    public int mode; // 0:dir 1:pos 2:mouse
    public UnityEngine.Transform dir;
    public UnityEngine.Transform pos;
    public UnityEngine.Material mat1;
    public UnityEngine.Material mat2;
    private UnityEngine.Camera cam;
    private RenderObjects feature;
    void Start()
    {
        cam = GetComponent<UnityEngine.Camera>();
        feature = (RenderObjects)GetRendererFeature(cam.GetComponent<UniversalAdditionalCameraData>().scriptableRenderer, "RenderObjects");
        // Modes 0 and 1 share mat1 and show the direction object; mode 2 hides it and uses mat2.
        // Any other value changes neither.
        switch (mode)
        {
            case 0:
            case 1:
                dir.gameObject.SetActive(true);
                feature.settings.overrideMaterial = mat1;
                break;
            case 2:
                dir.gameObject.SetActive(false);
                feature.settings.overrideMaterial = mat2;
                break;
        }
    }

    /// <summary>
    /// Keyed by renderer. A null inner entry records that the renderer's feature list could not be
    /// read, so reflection is not tried again for it.
    /// </summary>
    private Dictionary<ScriptableRenderer, Dictionary<string, ScriptableRendererFeature>> featureCache = new();
    public ScriptableRendererFeature GetRendererFeature(ScriptableRenderer renderer, string name)
    {
        Dictionary<string, ScriptableRendererFeature> nameToFeature;
        if (!featureCache.TryGetValue(renderer, out nameToFeature))
        {
            // rendererFeatures is not public on ScriptableRenderer, so it is read by reflection as
            // a non-public instance property.
            var rendererFeatures = renderer.GetType().GetProperty("rendererFeatures", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(renderer) as List<ScriptableRendererFeature>;
            if (rendererFeatures == null)
            {
                featureCache[renderer] = null;
                return null;
            }

            nameToFeature = new Dictionary<string, ScriptableRendererFeature>();
            for (int i = 0; i < rendererFeatures.Count; i++)
            {
                ScriptableRendererFeature feature = rendererFeatures[i];
                // If two features share a name, the later one in the list wins.
                nameToFeature[feature.name] = feature;
            }
            featureCache[renderer] = nameToFeature;
        }

        if (nameToFeature == null)
            return null;

        // An unknown name yields null rather than throwing.
        nameToFeature.TryGetValue(name, out var result);
        return result;
    }

    void Update()
    {
        switch (mode)
        {
            case 0:
                // Projects a point one unit along dir's forward from the camera, giving the screen
                // point in the gaze direction.
                feature.settings.overrideMaterial.SetVector("_ScreenPoint", cam.WorldToScreenPoint(cam.transform.position + dir.forward));
                break;
            case 1:
                feature.settings.overrideMaterial.SetVector("_ScreenPoint", cam.WorldToScreenPoint(pos.position));
                break;
            case 2:
                feature.settings.overrideMaterial.SetVector("_ScreenPoint", UnityEngine.Input.mousePosition);
                break;
        }
    }
}
