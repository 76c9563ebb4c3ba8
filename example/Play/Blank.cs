// The host example's one helper for what a scene would have set: unset art and UI references become blank placeholders.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Blank
{
    /// <summary>Fills each public field still unset with a blank placeholder: a child object (with the engine
    /// component the field asks for, under parent or else the component's own object), or a blank Sprite/AudioClip.
    /// Arrays are left for the builder to size.</summary>
    public static T fill<T>(T b, Transform parent = null) where T : Component
    {
        foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(b) is object v && !(v is UnityEngine.Object o && o == null)) continue;
            object blank = make(f.FieldType, f.Name, parent ?? b.transform);
            if (blank != null) f.SetValue(b, blank);
        }
        return b;
    }

    public static object make(Type t, string name, Transform parent)
    {
        if (t == typeof(GameObject)) return ui(name, parent);
        if (t == typeof(Transform) || t == typeof(RectTransform)) return ui(name, parent).transform;
        if (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Engine).Assembly && !t.IsAbstract)
            return ui(name, parent).AddComponent(t);
        if (t == typeof(Sprite) || t == typeof(AudioClip))
        {
            var a = (UnityEngine.Object)Activator.CreateInstance(t);
            a.name = name;
            return a;
        }
        return null;
    }

    /// <summary>A UI object (RectTransform) under parent.</summary>
    public static GameObject ui(string name, Transform parent, bool active = true)
    {
        var g = new GameObject(name, typeof(RectTransform));
        if (parent != null) g.transform.SetParent(parent, false);
        g.SetActive(active);
        return g;
    }

    /// <summary>An array of n blank placeholders of the element type, named name0..name(n-1).</summary>
    public static T[] many<T>(string name, int n, Transform parent) where T : class
    {
        var a = new T[n];
        for (int i = 0; i < n; i++) a[i] = (T)make(typeof(T), name + i, parent);
        return a;
    }
}
