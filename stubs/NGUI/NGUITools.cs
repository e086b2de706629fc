// Stand-in for the NGUI plug-in: its helpers for adding a prefab's copy under a parent and for destroying one.
using UnityEngine;

public static class NGUITools
{
    /// <summary>Copies the prefab under the parent, keeping the prefab's name, at the parent's origin and scale 1.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        go.name = prefab.name;
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localScale = Vector3.one;
        return go;
    }

    /// <summary>Takes the object out of its parent at once, so a grid no longer counts it, and destroys it.</summary>
    public static void Destroy(Object obj)
    {
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }
}
