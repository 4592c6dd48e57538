/*
 * Checks Example's setup end to end: each mode's input becomes a screen point on that mode's
 * material, a missing renderer feature name gives null, and a SetPos message moves the annotation
 * image before MoveDone comes back.
 */
using RFUniverse;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using Xunit;

public class Tests
{
    /// <summary>
    /// With the stub camera at the origin, the scale is 540 / tan 30° ≈ 935.31 divided by depth. So
    /// (3, -1, 5) gives 960 + 3·187.06 = 1521.18 and 540 − 187.06 = 352.94. Mode 2 expects the
    /// mouse point unchanged and dir inactive.
    /// </summary>
    [Theory]
    [InlineData(0, -0.2f, 0.1f, 1f, 772.94f, 633.53f, true)]
    [InlineData(1, 3f, -1f, 5f, 1521.18f, 352.94f, true)]
    [InlineData(2, 300f, 200f, 0f, 300f, 200f, false)]
    public void UpdateHandsTheGazePointToTheModesMaterial(int mode, float x, float y, float z, float screenX, float screenY, bool dirShown)
    {
        var tracking = Example.Build(mode).tracking;
        var point = Example.Look(tracking, new Vector3(x, y, z));
        Assert.Equal(screenX, point.x, 0.01);
        Assert.Equal(screenY, point.y, 0.01);
        Assert.Equal(dirShown, tracking.dir.gameObject.activeSelf);
    }

    [Fact]
    public void GetRendererFeatureGivesNullForAMissingName()
    {
        var tracking = Example.Build(0).tracking;
        var renderer = tracking.GetComponent<UniversalAdditionalCameraData>().scriptableRenderer;
        Assert.Null(tracking.GetRendererFeature(renderer, "Missing"));
    }

    [Fact]
    public async Task SetPosMovesTheImageThenSendsMoveDone()
    {
        var image = Example.Build(0).annotation.target;
        var output = new StringWriter();
        // Output is captured so the printed position and head can be compared at the end.
        Console.SetOut(output);
        var reply = SingletonMono<PlayerMain>.Instance.ReceiveObject("SetPos", new[] { 40, -25 });
        // Checked before awaiting, so the image must still be white while the move runs.
        Assert.Equal(Color.white, image.color);
        // Awaiting waits until MoveDone is sent back; only then are the position and the red color
        // checked.
        Assert.Equal("MoveDone", await reply);
        Assert.Equal(new Vector3(40, -25), image.transform.localPosition);
        Assert.Equal(Color.red, image.color);
        Assert.Equal("(40, -25, 0)\nMoveDone\n", output.ToString());
    }
}
