using UnityEngine;

/// <summary>
/// Slides its panel in (the TweenPosition played forward) or out (played back).
/// </summary>
[RequireComponent(typeof(TweenPosition))]
public class TweenPosTool : MonoBehaviour {

	public void StartTween(bool back){
		TweenPosition tween = GetComponent<TweenPosition>();
		if (back)
			tween.PlayReverse();
		else
			tween.PlayForward();
	}
}
