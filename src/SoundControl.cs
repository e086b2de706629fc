/*
 * Flips the target sprite between two names on each click: odd clicks use the second name and even
 * clicks the first. No audio call is made here.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

	public UISprite target;
	private bool isDown;
	private string[] altasname= new string[]{"zhujiemian_anniu_05","zhujiemian_anniu_06"};
	void OnClick()
	{
		Debug.Log("Sound Cut");
		isDown = !isDown;
		CutSound(isDown);
	}
	
	private void CutSound(bool bo)
	{
		target.spriteName = bo ? altasname[1] : altasname[0];
	}
}
