// Stand-in for the NGUI plug-in: a panel with its clip region (x, y centre; z, w size).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public Vector4 baseClipRegion;
}
