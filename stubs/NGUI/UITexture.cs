// Stand-in for the NGUI plug-in: a widget showing a whole texture.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;

    /// <summary>Takes the texture's own pixel size.</summary>
    public override void MakePixelPerfect()
    {
        if (mainTexture != null)
        {
            width = mainTexture.width;
            height = mainTexture.height;
        }
        base.MakePixelPerfect();
    }
}
