// Stand-in for the NGUI plug-in: a text label, kept as plain text.
using UnityEngine;

public class UILabel : UIWidget
{
    public string text = "";
    public Color effectColor;
}
