using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes a scene's objects in code, as the editor's scene files would hold them.
/// </summary>
public static class Build
{
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    /// <summary>A new object of that name holding the component.</summary>
    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>A button whose persistent onClick calls the method on the target.</summary>
    public static Button Button(string name, Transform parent, Component target, string method, object arg = null)
    {
        Button button = Add<Button>(name, parent);
        button.onClick.AddPersistentListener(target, method, arg);
        return button;
    }

    public static Text[] Texts(string name, Transform parent, int count)
    {
        Text[] texts = new Text[count];
        for (int i = 0; i < count; i++) texts[i] = Add<Text>(name + i, parent);
        return texts;
    }

    /// <summary>
    /// Gives every public field of the component that the scene left empty (GameObject, Transform,
    /// Text, Image, Button, SpriteRenderer, AudioSource) a child object named after the field. Such
    /// GameObjects start hidden, as the screens and panels do; the rest start shown.
    /// </summary>
    public static T Fill<T>(T c) where T : Component
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(c) is UnityEngine.Object o && o) continue;
            Type t = f.FieldType;
            if (t == typeof(GameObject)) f.SetValue(c, Obj(f.Name, c.transform, false));
            else if (t == typeof(Transform)) f.SetValue(c, Obj(f.Name, c.transform).transform);
            else if (t == typeof(Text) || t == typeof(Image) || t == typeof(Button) || t == typeof(SpriteRenderer) || t == typeof(AudioSource)) f.SetValue(c, Obj(f.Name, c.transform).AddComponent(t));
        }
        return c;
    }
}
