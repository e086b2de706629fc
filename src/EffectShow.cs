using UnityEngine;

/// <summary>
/// Plays an effect once: the object goes when its sprite animation ends.
/// </summary>
public class EffectShow : MonoBehaviour {

	void Start(){
		GetComponentInChildren<NcSpriteAnimation>().SetCallBackEndAnimation(gameObject, "EffectEnd");
	}

	void EffectEnd(){
		Destroy(gameObject);
	}
}
