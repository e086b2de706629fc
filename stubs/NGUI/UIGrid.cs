// Stand-in for the NGUI plug-in: lays its active children out in cells.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    /// <summary>Places the children in order, in one line to the right of the grid's origin.</summary>
    public void Reposition()
    {
        int x = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            float z = t.localPosition.z;
            t.localPosition = new Vector3(cellWidth * x++, 0f, z);
        }
    }
}
