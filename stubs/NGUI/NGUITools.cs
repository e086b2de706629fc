// Stand-in for the NGUI plug-in: its helper for adding a prefab's copy under a parent.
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
}
