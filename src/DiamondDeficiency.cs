using UnityEngine;

/// <summary>
/// By way:Diamond of deficiency, to find the recharge method
/// </summary>
public class DiamondDeficiency : MonoBehaviour {
	/// <summary>
	/// When press the button, of animation,
	/// close to you
	/// </summary>
	public void ConfButton(){
		// Only the GameHall and GameScene scenes are handled; any other scene does nothing.
		if (Application.loadedLevelName.Equals("GameHall")){//GameHall
			  UIGameHallInterface.instance.RechargeWindow.gameObject.SetActive(true);
              UIGameHallInterface.instance.HideUselessWindow(UIGameHallInterface.instance.RechargeWindow);
		}else if(Application.loadedLevelName.Equals("GameScene")){//GameScene
			UIGameInInterface.GetInstance().Recharge.gameObject.SetActive(true);
			// Hides the whole root of this prompt once recharge is shown.
			transform.root.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Sound effects
	/// </summary>
	void OnEnable () {
		NorberoEngine.Singleton<PlaySoundManager>.Instance.
			                         PlaySound(gameObject,
			                         (int)SoundType.Panel_DiamondDeficiency);
	}
   
}
