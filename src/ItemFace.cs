/*
 * Sets the sprite name and draw depth of an element's face sprite. Both setters are private, so
 * other classes cannot call them directly.
 */
using UnityEngine;

/// <summary>
/// 元素表情脚本
/// </summary>
public class ItemFace : MonoBehaviour {

    public UISprite FaceUsp;

    void SetFace(string face)
    {
        FaceUsp.spriteName = face; 
        //让 UISprite 自动取其默认大小，去除像素插值，避免放大后模糊
        FaceUsp.MakePixelPerfect();
    }

    void SetDepth(int depth)
    {
        FaceUsp.depth = depth;
    }

	void Start () {

	}

	void Update () {

	}
}
