using System.Linq;
using RENMEREN;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the camera image effects, the billboard and the light flicker by running frames with Play
/// and reading what they left behind. OnCamera puts an effect on an 800 by 600 camera and checks
/// that the ImageEffect it requires came with it. The effect tests then read the recorded
/// Graphics.Blits: their textures, shaders and material values.
/// </summary>
public class EffectTests : SceneTest
{
    static T OnCamera<T>() where T : MonoBehaviour
    {
        Camera camera = New<Camera>(false);
        camera.pixelWidth = 800;
        camera.pixelHeight = 600;
        T effect = camera.gameObject.AddComponent<T>();
        Assert.NotNull(camera.GetComponent<ImageEffect>());
        return effect;
    }

    [Fact]
    public void BloomBlursThenBloomsToTheScreen()
    {
        Bloom bloom = OnCamera<Bloom>();
        bloom.intensity = 2;
        bloom.threshold = 3;
        bloom.blendMode = BlendModeBloom.Screen;
        bloom.gameObject.SetActive(true);
        Play(0.125f);

        var blits = Graphics.Blits;
        // Substring(12) drops the 12-character "Hidden/KMKZ/" prefix. The downsample writes 400 by
        // 300, half the camera, and each blur reads the previous pass's output.
        Assert.Equal(new[] { "Downsample Shader", "Blur Shader", "Blur Shader", "Bloom Shader" }, blits.Select(b => b.mat.shader.name.Substring(12)));
        Assert.Equal((400, 300), (blits[0].dest.width, blits[0].dest.height));
        Assert.Equal(new[] { blits[0].dest, blits[1].dest }, new[] { blits[1].source, blits[2].source });
        Assert.Equal(4, blits[1].mat.GetFloat("_BlurIterations"));
        // The expected y is 1/600 * 16 / 4 = 1/150, about 0.00667.
        Assert.Equal(new Vector4(0, 1f / 600 * 16 / 4, 0, 0), blits[2].mat.GetVector("_InvResolution"));
        var (source, dest, mat, pass) = blits[3];
        // The bloom pass reads the original camera source, draws to the screen (null target) with
        // pass 0 and takes the last blur as _BlurTex; Screen blending arrives as 1.
        Assert.Equal((blits[0].source, null, 0), (source, dest, pass));
        Assert.Same(blits[2].dest, mat.GetTexture("_BlurTex"));
        Assert.Equal((2f, 3f, 1), (mat.GetFloat("_Intensity"), mat.GetFloat("_Threshold"), mat.GetInt("_BlendMode")));

        SystemInfo.graphicsShaderLevel = 30;
        blits.Clear();
        Play(0.125f);
        // At shader level 30 the frame has one downsample, two blurs for each blurIterations, all
        // on the DX9 blur shader, and one bloom pass.
        Assert.Equal(1 + 2 * bloom.blurIterations + 1, blits.Count);
        Assert.All(blits.Skip(1).SkipLast(1), b => Assert.Equal("Hidden/KMKZ/Blur Shader DX9", b.mat.shader.name));
        Assert.Equal(new Vector4(0, 1f / 600 * 16 / 4, 0, 0), blits[2].mat.GetVector("_InvResolution"));
    }

    [Fact]
    public void LensDistortionDrawsOnePassWithItsValues()
    {
        LensDistortion lens = OnCamera<LensDistortion>();
        lens.scale = 0.9f;
        lens.k = 0.3f;
        lens.kcube = 0.1f;
        lens.chromaticAberration = 0.2f;
        lens.gameObject.SetActive(true);
        Play(0.125f);

        var (source, dest, mat, pass) = Assert.Single(Graphics.Blits);
        Assert.Equal((800, null, 0), (source.width, dest, pass));
        Assert.Equal("Hidden/KMKZ/LensDistortion Shader", mat.shader.name);
        Assert.Equal(new[] { 0.9f, 0.3f, 0.1f, 0.2f }, new[] { "_Scale", "_K", "_Kcube", "_ChromaticAberration" }.Select(mat.GetFloat));
    }

    [Fact]
    public void EffectsSwitchThemselvesOffWithoutImageEffects()
    {
        SystemInfo.supportsImageEffects = false;
        Bloom bloom = OnCamera<Bloom>();
        LensDistortion lens = bloom.gameObject.AddComponent<LensDistortion>();
        bloom.gameObject.SetActive(true);
        Play(0.125f);
        // Without image effect support, one frame turns both effects off before they draw
        // anything.
        Assert.False(bloom.enabled || lens.enabled);
        Assert.Empty(Graphics.Blits);
    }

    [Fact]
    public void BillboardFacesItsTargetAsEitherMoves()
    {
        var board = New<billboard>();
        board.target = new GameObject("Target").transform;
        board.target.position = new Vector3(0, 0, 10);
        Play(0.125f);
        AssertNear(new Vector3(0, 0, 1), board.transform.forward);

        board.target.position = new Vector3(10, 0, 0);
        Play(0.125f);
        AssertNear(new Vector3(1, 0, 0), board.transform.forward);
        board.transform.position = new Vector3(10, 10, 0);
        Play(0.125f);
        // Board at (10,10,0) and target at (10,0,0): the direction (0,-10,0) normalises to
        // (0,-1,0).
        AssertNear(new Vector3(0, -1, 0), board.transform.forward);
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 4);
        Assert.Equal(expected.y, actual.y, 4);
        Assert.Equal(expected.z, actual.z, 4);
    }

    [Fact]
    public void LightIsOnForValuesUpToOneFifth()
    {
        var flicker = New<light_flicker>();
        flicker.FlashingLight = New<Light>();
        // Seeding twice with 11 lets the test read the same 30 values the flicker will draw. This
        // holds only while the flicker draws one value per frame and nothing else draws in
        // between.
        Random.InitState(11);
        float[] values = Enumerable.Range(0, 30).Select(i => Random.value).ToArray();
        Random.InitState(11);
        foreach (float value in values)
        {
            Play(0.125f);
            Assert.Equal(value <= 0.2f, flicker.FlashingLight.enabled);
        }
        // These two checks show the seed exercised both the lit and the unlit case.
        Assert.Contains(values, v => v <= 0.2f);
        Assert.Contains(values, v => v > 0.2f);
    }
}
