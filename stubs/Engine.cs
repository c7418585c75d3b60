// Stand-in for the Unity player's frame loop and input, which the host (the example, a test) drives by hand:
// Step plays one frame, Click and Hover deliver pointer events, Clear empties the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine.EventSystems;

namespace UnityEngine;

public static class Engine
{
    internal static List<GameObject> Objects = new List<GameObject>();
    internal static List<Coroutine> Coroutines = new List<Coroutine>();
    static Dictionary<(Type, string), MethodInfo> sMessages = new Dictionary<(Type, string), MethodInfo>();

    // Calls the named message on the target, at any access level, as Unity does.
    internal static void Send(Object target, string message, params object[] args)
    {
        Type type = target.GetType();
        if (!sMessages.TryGetValue((type, message), out MethodInfo method))
        {
            for (Type t = type; method == null && t != null; t = t.BaseType)
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
            sMessages[(type, message)] = method;
        }
        method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public static void Step(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        List<Behaviour> live = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.mComponents.OfType<Behaviour>()).ToList();
        foreach (Behaviour b in live)
            if (!b.mStarted && b.isActiveAndEnabled) { b.mStarted = true; Send(b, "Start"); }
        foreach (string message in new[] { "FixedUpdate", "Update" })
            foreach (Behaviour b in live)
                if (b.isActiveAndEnabled) Send(b, message);
        foreach (Coroutine c in Coroutines.ToList())
            if (Coroutines.Contains(c) && (c.mWait -= deltaTime) <= 0 && !c.Advance()) Coroutines.Remove(c);
        Tween.StepAll(deltaTime);
        // Each enabled camera hands its picture to the image effects on its object, which draw it to the screen.
        foreach (Camera cam in live.OfType<Camera>().Where(c => c.isActiveAndEnabled))
        {
            var source = new RenderTexture(cam.pixelWidth, cam.pixelHeight, 24);
            foreach (Behaviour effect in cam.gameObject.mComponents.OfType<Behaviour>().ToList())
                if (effect.isActiveAndEnabled) Send(effect, "OnRenderImage", source, null);
        }
    }

    public static void Click(GameObject target)
    {
        foreach (IPointerDownHandler h in target.mComponents.OfType<IPointerDownHandler>().ToList()) h.OnPointerDown(new PointerEventData());
        foreach (IPointerUpHandler h in target.mComponents.OfType<IPointerUpHandler>().ToList()) h.OnPointerUp(new PointerEventData());
    }

    public static void Hover(GameObject target, bool enter)
    {
        foreach (Component c in target.mComponents.ToList())
            if (enter && c is IPointerEnterHandler e) e.OnPointerEnter(new PointerEventData());
            else if (!enter && c is IPointerExitHandler x) x.OnPointerExit(new PointerEventData());
    }

    public static void Clear()
    {
        foreach (GameObject o in Objects.ToList()) Object.Destroy(o);
        Coroutines.Clear();
        Tween.sAll.Clear();
        Graphics.Blits.Clear();
    }
}
