// Helpers that the start program's scene builders use to create objects as the editor would.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Make
{
    /// <summary>
    /// With no parent the object is a root; the active flag is set last, after parenting.
    /// </summary>
    public static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        // Passing false keeps the child's local position, rotation and scale as they are rather
        // than preserving its world placement.
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.SetActive(active);
        return g;
    }

    public static Text Text(GameObject parent, string name, string text = "", bool active = true)
    {
        var t = Go(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Image(GameObject parent, string name)
    {
        return Go(name, parent).AddComponent<Image>();
    }

    /// <summary>
    /// A null click leaves the button with no listener. The Button is returned so callers can reach
    /// its gameObject.
    /// </summary>
    public static Button Button(GameObject parent, string name, Action click, bool active = true)
    {
        var b = Go(name, parent, active).AddComponent<Button>();
        if (click != null) b.onClick.AddListener(click);
        return b;
    }
}
