// Stand-in for the NGUI plug-in: moves its object's localPosition from "from" to "to" while enabled.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1f;

    private float mFactor;
    private float mDirection = 1f;

    /// <summary>Steps on unscaled time, so a tween still runs while the game is paused; stops at the end.</summary>
    void Update()
    {
        float delta = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
        mFactor = Mathf.Clamp01(mFactor + delta * mDirection);
        transform.localPosition = from + (to - from) * mFactor;
        if (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f) enabled = false;
    }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }
}
