using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers the scene and prefab builders use to make the objects a Unity scene file would hold.
/// </summary>
public static class Build
{
    static readonly Texture2D blank = new Texture2D(1, 1);

    public static GameObject Go(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    public static T Add<T>(string name, Transform parent) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(string name, Transform parent)
    {
        return Add<Image>(name, parent);
    }

    public static Button Button(string name, Transform parent)
    {
        Image img = Image(name, parent);
        return img.gameObject.AddComponent<Button>();
    }

    /// <summary>A blank sprite named after what it shows (art the scenes would hold).</summary>
    public static Sprite Sprite(string name)
    {
        Sprite sp = UnityEngine.Sprite.Create(blank, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        sp.name = name;
        return sp;
    }
}
