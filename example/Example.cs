// Does the engine's part: builds the scene, starts it and feeds it input.
using RFUniverse;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.Rendering.Universal;

public static class Example
{
    /// <summary>
    /// Builds a camera object and a separate image object, assigns every field the tracking and
    /// annotation read, then sends Start to both.
    /// </summary>
    public static (EyeTracking tracking, EyeAnnotation annotation) Build(int mode)
    {
        var camera = new GameObject();
        camera.AddComponent<Camera>();
        camera.AddComponent<UniversalAdditionalCameraData>().scriptableRenderer = new ScriptableRenderer(new RenderObjects { name = "RenderObjects" });
        var tracking = camera.AddComponent<EyeTracking>();
        tracking.mode = mode;
        tracking.dir = new GameObject().transform;
        tracking.pos = new GameObject().transform;
        tracking.mat1 = new Material();
        tracking.mat2 = new Material();
        var image = new GameObject();
        var annotation = image.AddComponent<EyeAnnotation>();
        annotation.target = image.AddComponent<UnityEngine.UI.Image>();
        // Start is sent only after all fields are assigned, so it runs against the complete setup.
        camera.SendMessage("Start");
        image.SendMessage("Start");
        return (tracking, annotation);
    }

    /// <summary>
    /// Mode 0 aims dir, mode 1 moves pos, and any other mode moves the mouse. After Update, mode 2
    /// reads mat2 and every other mode reads mat1; the stub Material throws if _ScreenPoint was
    /// never set.
    /// </summary>
    public static Vector3 Look(EyeTracking tracking, Vector3 point)
    {
        if (tracking.mode == 0)
            tracking.dir.forward = point;
        else if (tracking.mode == 1)
            tracking.pos.position = point;
        else
            Input.mousePosition = point;
        tracking.gameObject.SendMessage("Update");
        return (tracking.mode == 2 ? tracking.mat2 : tracking.mat1).GetVector("_ScreenPoint");
    }

    static async Task Main(string[] args)
    {
        // args[0] picks the run: "annotate 40 -25" sends SetPos with [40, -25], while "1 3 -1 5"
        // builds mode 1 and prints the screen point for (3, -1, 5).
        var numbers = args.Skip(1).Select(float.Parse);
        if (args[0] == "annotate")
        {
            Build(0);
            // Each await ends only when the player sends a head back, so the next pair is not sent
            // until the previous move is done.
            foreach (var pair in numbers.Chunk(2))
                await SingletonMono<PlayerMain>.Instance.ReceiveObject("SetPos", pair);
            return;
        }
        // Any first argument other than "annotate" must parse as an int, or int.Parse throws.
        var tracking = Build(int.Parse(args[0])).tracking;
        foreach (var triple in numbers.Chunk(3))
            Console.WriteLine(Look(tracking, new Vector3(triple[0], triple[1], triple[2])));
    }
}
