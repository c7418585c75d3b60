// Stand-in for Unity's built-in components and assets (CanvasGroup, Animator, AudioSource, ParticleSystem, Light,
// Camera, Sprite, AudioClip) and its renderer (Shader, Material, RenderTexture, Graphics, SystemInfo, Resources), since
// Unity cannot be had here. Nothing is drawn: Animator, AudioSource and Graphics keep what they were told to do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine;

public class Sprite : Object { }
public class AudioClip : Object { }
public class Light : Behaviour { }

public class CanvasGroup : Behaviour
{
    public float alpha = 1;
    public bool interactable = true, blocksRaycasts = true;
}

public class Animator : Behaviour
{
    Dictionary<string, bool> mBools = new Dictionary<string, bool>();
    public string PlayedState;
    public float PlayedTime;

    public void SetBool(string name, bool value) => mBools[name] = value;
    public bool GetBool(string name) => mBools.TryGetValue(name, out bool value) && value;
    public void Play(string stateName, int layer, float normalizedTime) { PlayedState = stateName; PlayedTime = normalizedTime; }
}

public class AudioSource : Behaviour
{
    public List<AudioClip> PlayedClips = new List<AudioClip>();
    public void PlayOneShot(AudioClip clip) => PlayedClips.Add(clip);
}

public class ParticleSystem : Component
{
    bool mEmitting = true;
    public EmissionModule emission => new EmissionModule { mSystem = this };

    public struct EmissionModule
    {
        internal ParticleSystem mSystem;
        public bool enabled { get => mSystem.mEmitting; set => mSystem.mEmitting = value; }
    }
}

public class Camera : Behaviour
{
    /// <summary>
    /// Fixed at 1920 by 1080 in this stub, unlike Unity, where the size follows the render target.
    /// </summary>
    public int pixelWidth = 1920, pixelHeight = 1080;
    public bool hdr;
}

public class Shader : Object
{
    static Dictionary<string, Shader> sShaders;
    /// <summary>
    /// Always true in this stub, unlike Unity, where it depends on the graphics device.
    /// </summary>
    public bool isSupported => true;

    // Only the shaders that a .shader file in the build declares by name can be found.
    public static Shader Find(string name)
    {
        sShaders ??= Directory.EnumerateFiles(AppContext.BaseDirectory, "*.shader", SearchOption.AllDirectories)
            .Select(f => Regex.Match(File.ReadAllText(f), "Shader\\s*\"([^\"]+)\"").Groups[1].Value)
            .ToDictionary(n => n, n => new Shader { name = n });
        return sShaders.TryGetValue(name, out Shader shader) ? shader : null;
    }
}

public class Material : Object
{
    Dictionary<string, object> mValues = new Dictionary<string, object>();
    public Shader shader;

    public Material(Shader shader) { this.shader = shader; }
    public void SetFloat(string name, float value) => mValues[name] = value;
    public void SetInt(string name, int value) => mValues[name] = value;
    public void SetVector(string name, Vector4 value) => mValues[name] = value;
    public void SetTexture(string name, RenderTexture value) => mValues[name] = value;
    public float GetFloat(string name) => (float)mValues[name];
    public int GetInt(string name) => (int)mValues[name];
    public Vector4 GetVector(string name) => (Vector4)mValues[name];
    public RenderTexture GetTexture(string name) => (RenderTexture)mValues[name];
}

public class RenderTexture : Object
{
    public static RenderTexture active;
    public int width, height, depth;
    public RenderTextureFormat format;
    public FilterMode filterMode;

    public RenderTexture(int width, int height, int depth, RenderTextureFormat format = RenderTextureFormat.ARGB32)
    {
        this.width = width;
        this.height = height;
        this.depth = depth;
        this.format = format;
    }

    public void DiscardContents() { }
}

public static class Graphics
{
    public static List<(RenderTexture source, RenderTexture dest, Material mat, int pass)> Blits = new();
    public static void Blit(RenderTexture source, RenderTexture dest, Material mat, int pass) => Blits.Add((source, dest, mat, pass));
}

public static class SystemInfo
{
    public static bool supportsImageEffects = true;
    public static int graphicsShaderLevel = 50;
    /// <summary>
    /// Every format counts as supported in this stub, unlike Unity, which asks the device.
    /// </summary>
    public static bool SupportsRenderTextureFormat(RenderTextureFormat format) => true;
}

public static class Resources
{
    /// <summary>
    /// Does nothing in this stub, unlike Unity, which unloads unreferenced assets and returns an
    /// AsyncOperation.
    /// </summary>
    public static void UnloadUnusedAssets() { }
}

public enum HideFlags { None, DontSave, HideAndDontSave }
public enum FilterMode { Point, Bilinear }
public enum RenderTextureFormat { ARGB32, Depth, ARGBHalf }
