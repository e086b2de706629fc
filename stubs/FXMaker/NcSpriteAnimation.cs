// Stand-in for the FXMaker effect plug-in's sprite animation: shows no frames, only tells when it ends.
using UnityEngine;

public class NcSpriteAnimation : MonoBehaviour
{
    /// <summary>Frames the animation lasts.</summary>
    public int frameCount = 10;

    private int mFrames;
    private GameObject mCallBackObj;
    private string mCallBackName;

    /// <summary>When the animation has ended, the method is sent to the object, once.</summary>
    public void SetCallBackEndAnimation(GameObject obj, string method)
    {
        mCallBackObj = obj;
        mCallBackName = method;
    }

    void Update()
    {
        if (++mFrames < frameCount || mCallBackObj == null) return;
        GameObject obj = mCallBackObj;
        mCallBackObj = null;
        obj.SendMessage(mCallBackName);
    }
}
