// Stand-in for the NGUI plug-in: the base of the drawn widgets (nothing is drawn here).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int depth;
    public Color color;
    public int width = 100;
    public int height = 100;

    public Vector2 localSize { get { return new Vector2(width, height); } }

    /// <summary>Puts the widget on whole pixels.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
    }
}
