// Stand-in for the NGUI plug-in: a sprite from an atlas, kept as its sprite name.
public class UISprite : UIWidget
{
    public string spriteName = "";
}
