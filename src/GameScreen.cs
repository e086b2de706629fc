using UnityEngine;

/// <summary>
/// The screen shown (ScreenManager.CurrScreen); its assets are read from Resources.
/// </summary>
public class GameScreen {

	public ResourceObject GetResourceOfAssetPath(string path){
		ResourceObject res = new ResourceObject();
		res.ResObject = Resources.Load(path);
		return res;
	}
}
