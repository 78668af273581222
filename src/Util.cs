/*
 * Static helpers for finding child objects and components under a GameObject.
 */
using UnityEngine;

public static class Util
{
    /// <summary>
    /// Checks direct children first. Only when recursive is set does it search each child's whole
    /// subtree in order, so a match anywhere under an earlier child wins over one under a later
    /// child. Returns null when nothing matches.
    /// </summary>
    public static GameObject FindChild(GameObject parent, string name, bool recursive = false)
    {
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            Transform tf = parent.transform.GetChild(i);
            if (tf.name == name)
                return tf.gameObject;
        }

        if (recursive)
        {
            for (int i = 0; i < parent.transform.childCount; i++)
            {
                GameObject go = FindChild(parent.transform.GetChild(i).gameObject, name, true);
                if (go)
                    return go;
            }
        }

        return null;
    }

    /// <summary>
    /// Searches the parent and its active descendants. A null or empty name returns the first
    /// component found, and null comes back when none exist or match.
    /// </summary>
    public static T FindChild<T>(GameObject parent, string name = null) where T : UnityEngine.Object
    {
        T[] components = parent.GetComponentsInChildren<T>();
        foreach (T component in components)
        {
            if (string.IsNullOrEmpty(name) || component.name == name)
                return component;
        }
        return null;
    }

    /// <summary>
    /// Returns an existing component of the type or adds one, so repeated calls never add a second.
    /// </summary>
    public static TComponent GetOrAddComponent<TComponent>(GameObject obj) where TComponent : UnityEngine.Component
    {
        TComponent component = obj.GetComponent<TComponent>();
        if (!component) component = obj.AddComponent<TComponent>();
        return component;
    }

}
