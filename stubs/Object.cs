// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, ScriptableObject,
// Transform), since Unity cannot be had here. Positions compose by translation only, and rotation is kept as Euler
// angles that do not compose with the parent's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    string mName = "";
    internal bool mDestroyed;
    public HideFlags hideFlags;

    public virtual string name { get => mName; set => mName = value; }

    public static implicit operator bool(Object o) => !(o is null) && !o.mDestroyed;
    public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object o) => ReferenceEquals(this, o);
    public override int GetHashCode() => base.GetHashCode();

    /// <summary>
    /// In this stub the object is destroyed at once, so DestroyImmediate is the same call. Unity's
    /// Destroy waits until after the current Update loop, so a destroyed object stays usable for
    /// the rest of the frame.
    /// </summary>
    public static void Destroy(Object o) { if (o) o.DestroyNow(); }
    public static void DestroyImmediate(Object o) => Destroy(o);
    internal virtual void DestroyNow() => mDestroyed = true;

    public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

    public static T Instantiate<T>(T original, Transform parent) where T : Object
    {
        if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
        GameObject source = original as GameObject ?? (original as Component)?.gameObject;
        if (source is null) return (T)original.MemberwiseClone();
        var map = new Dictionary<Object, Object>();
        GameObject copy = source.CloneTree(map);
        copy.mActiveSelf = false;
        // References into the copied hierarchy point at the copies, as in Unity.
        foreach (Component c in map.Values.OfType<Component>())
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mapped)) f.SetValue(c, mapped);
        copy.transform.SetParent(parent, false);
        copy.SetActive(source.activeSelf);
        return (T)map[original];
    }
}

public class GameObject : Object
{
    internal List<Component> mComponents = new List<Component>();
    internal bool mActiveSelf = true;

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        mComponents.Add(new RectTransform { mGameObject = this });
        Engine.Objects.Add(this);
    }

    /// <summary>
    /// Every object here gets a RectTransform as its first component, unlike Unity, where a new
    /// GameObject gets a plain Transform.
    /// </summary>
    public Transform transform => (Transform)mComponents[0];
    public bool activeSelf => mActiveSelf;
    public bool activeInHierarchy => mActiveSelf && !mDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value)
    {
        bool was = activeInHierarchy;
        mActiveSelf = value;
        if (was != activeInHierarchy) Propagate(!was);
    }

    internal void Propagate(bool active)
    {
        foreach (Behaviour b in mComponents.OfType<Behaviour>().ToList())
        {
            b.Activate(active);
            if (!active) Engine.Coroutines.RemoveAll(c => c.mOwner == b);
        }
        foreach (Transform child in transform.mChildren.ToList())
            if (child.gameObject.mActiveSelf) child.gameObject.Propagate(active);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent>(true))
            if (!mComponents.Any(r.mType.IsInstanceOfType)) AddComponent(r.mType);
        var c = (Component)Activator.CreateInstance(type, true);
        c.mGameObject = this;
        mComponents.Add(c);
        if (activeInHierarchy && c is Behaviour b) b.Activate(true);
        return c;
    }

    public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>() => activeInHierarchy ? Collect<T>().ToArray() : new T[0];

    IEnumerable<T> Collect<T>() => mComponents.OfType<T>().Concat(
        transform.mChildren.Where(c => c.gameObject.mActiveSelf).SelectMany(c => c.gameObject.Collect<T>()));

    internal GameObject CloneTree(Dictionary<Object, Object> map)
    {
        // The copy keeps the original's name in this stub, unlike Unity, whose Instantiate adds
        // "(Clone)" to the root copy's name.
        var copy = new GameObject(name) { mActiveSelf = mActiveSelf };
        copy.mComponents.Clear();
        map[this] = copy;
        foreach (Component c in mComponents) copy.mComponents.Add((Component)(map[c] = c.CloneFor(copy)));
        foreach (Transform child in transform.mChildren)
        {
            Transform t = child.gameObject.CloneTree(map).transform;
            t.mParent = copy.transform;
            copy.transform.mChildren.Add(t);
        }
        return copy;
    }

    internal override void DestroyNow()
    {
        if (activeInHierarchy) Propagate(false);
        mDestroyed = true;
        foreach (Transform child in transform.mChildren.ToList()) child.gameObject.DestroyNow();
        foreach (Component c in mComponents.ToList()) c.DestroyNow();
        transform.parent?.mChildren.Remove(transform);
        Engine.Objects.Remove(this);
    }
}

public class Component : Object
{
    internal GameObject mGameObject;

    public GameObject gameObject => mGameObject;
    public Transform transform => mGameObject.transform;
    public override string name { get => mGameObject.name; set => mGameObject.name = value; }
    public T GetComponent<T>() => mGameObject.GetComponent<T>();
    public T[] GetComponentsInChildren<T>() => mGameObject.GetComponentsInChildren<T>();

    internal virtual Component CloneFor(GameObject owner)
    {
        // Fields are copied shallowly in this stub. A list field is shared between original and
        // copy, and private non-serialized fields are copied too. Unity's Instantiate copies only
        // serialized fields, giving the copy its own lists and leaving other fields at their
        // initial values.
        var c = (Component)MemberwiseClone();
        c.mGameObject = owner;
        return c;
    }

    internal override void DestroyNow()
    {
        if (!(this is Transform)) mGameObject.mComponents.Remove(this);
        base.DestroyNow();
    }
}

public class Behaviour : Component
{
    bool mEnabled = true;
    internal bool mAwoken, mStarted;

    public bool isActiveAndEnabled => mEnabled && gameObject.activeInHierarchy;

    public bool enabled
    {
        get => mEnabled;
        set
        {
            if (mEnabled == value) return;
            mEnabled = value;
            if (mAwoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
        }
    }

    internal void Activate(bool active)
    {
        if (active && !mAwoken)
        {
            mAwoken = true;
            Engine.Send(this, "Awake");
        }
        if (mEnabled) Engine.Send(this, active ? "OnEnable" : "OnDisable");
    }

    internal override Component CloneFor(GameObject owner)
    {
        var b = (Behaviour)base.CloneFor(owner);
        b.mAwoken = b.mStarted = false;
        return b;
    }

    internal override void DestroyNow()
    {
        if (isActiveAndEnabled) Activate(false);
        if (mAwoken) Engine.Send(this, "OnDestroy");
        base.DestroyNow();
    }
}

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var c = new Coroutine { mOwner = this };
        c.mStack.Push(routine);
        Engine.Coroutines.Add(c);
        if (!c.Advance()) Engine.Coroutines.Remove(c);
        return c;
    }
}

public class ScriptableObject : Object
{
    /// <summary>
    /// Only constructs the object in this stub, unlike Unity, which also calls the new instance's
    /// Awake and OnEnable.
    /// </summary>
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
}

public class Transform : Component
{
    internal Transform mParent;
    internal List<Transform> mChildren = new List<Transform>();
    public Vector3 localPosition, localScale = Vector3.one, localEulerAngles;

    public Transform parent => mParent;

    public Vector3 position
    {
        get => mParent ? mParent.position + localPosition : localPosition;
        set => localPosition = mParent ? value - mParent.position : value;
    }

    public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }

    public Vector3 forward
    {
        get
        {
            double pitch = localEulerAngles.x * Math.PI / 180, yaw = localEulerAngles.y * Math.PI / 180;
            return new Vector3((float)(Math.Cos(pitch) * Math.Sin(yaw)), (float)-Math.Sin(pitch), (float)(Math.Cos(pitch) * Math.Cos(yaw)));
        }
    }

    public void LookAt(Transform target)
    {
        Vector3 d = target.position - position;
        double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = Math.Atan2(d.x, d.z);
        localEulerAngles = new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
    }

    // Adds to the Euler angles: exact for a turn about the z axis, the one the project makes.
    public void Rotate(Vector3 axis, float angle) => localEulerAngles += axis * angle;

    public void SetParent(Transform parent, bool worldPositionStays = true)
    {
        bool was = gameObject.activeInHierarchy;
        Vector3 world = position;
        mParent?.mChildren.Remove(this);
        mParent = parent ? parent : null;
        mParent?.mChildren.Add(this);
        if (worldPositionStays) position = world;
        if (was != gameObject.activeInHierarchy) gameObject.Propagate(!was);
    }

    internal override Component CloneFor(GameObject owner)
    {
        var t = (Transform)base.CloneFor(owner);
        t.mParent = null;
        t.mChildren = new List<Transform>();
        return t;
    }
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

public sealed class Coroutine
{
    internal MonoBehaviour mOwner;
    internal Stack<IEnumerator> mStack = new Stack<IEnumerator>();
    internal float mWait;

    // Runs to the next yield; false once the routine, with the ones nested in it, has ended.
    internal bool Advance()
    {
        mWait = 0;
        while (mStack.Count > 0)
        {
            IEnumerator top = mStack.Peek();
            if (!top.MoveNext()) { mStack.Pop(); continue; }
            if (top.Current is IEnumerator nested) { mStack.Push(nested); continue; }
            if (top.Current is WaitForSeconds w) mWait = w.mSeconds;
            return true;
        }
        return false;
    }
}

public class WaitForSeconds
{
    internal float mSeconds;
    public WaitForSeconds(float seconds) { mSeconds = seconds; }
}
