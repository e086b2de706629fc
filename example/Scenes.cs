using System;
using UnityEngine;

/// <summary>
/// Builds the objects a designer would have placed in each scene, with the components the scripts
/// expect; the scripts build the rest themselves.
/// </summary>
public static class Scenes
{
	public static string ServerUrl = "http://127.0.0.1:8080/";

	public static void Build (string scene)
	{
		Make ("NetMessageHandler", null, typeof(NorberoHTTPMsgManager), typeof(NoticeServer)).GetComponent<NorberoHTTPMsgManager> ().ServerUrl = ServerUrl;
		Make ("Effect", null).tag = "Effect";
		Make ("AndroidBackKey", null, typeof(AndroidBackKey));
		Make ("BuyCtrl", null, typeof(BuyCtrl));
		if (scene == "GameScene")
			BuildGameScene ();
		else
			BuildGameHall ();
	}

	static void BuildGameHall ()
	{
		GameObject camera = Make ("Camera", null, typeof(Camera), typeof(UILimitDrag));
		camera.tag = "MainCamera";
		Transform left = Make ("UiLeft", camera.transform).transform;
		Transform right = Make ("UiRight", camera.transform).transform;
		GameHallSceneCtrl ctrl = Make ("GameHallSceneCtrl", null, typeof(GameHallSceneCtrl)).GetComponent<GameHallSceneCtrl> ();
		ctrl.UiLeft = left;
		ctrl.UiRight = right;
		GameObject hall = Make ("UIGameHallInterface", null);
		GameObject recharge = Make ("RechargeWindow", hall.transform);
		recharge.SetActive (false);
		hall.AddComponent<UIGameHallInterface> ().RechargeWindow = recharge;
		GameObject net = Make ("DynamicNetManager", null);
		net.SetActive (false);
		net.AddComponent<DynamicNetManager> ().VersionLbl = Make ("VersionLbl", net.transform, typeof(UILabel)).GetComponent<UILabel> ();
		net.AddComponent<DynamicDownLoadTest> ();
		net.AddComponent<CubeRotate> ();
		net.SetActive (true);
	}

	static void BuildGameScene ()
	{
		GameObject camera = Make ("GameMainCamera", null, typeof(Camera));
		camera.tag = "MainCamera";
		Make ("Root", Make ("UIGameIn", null).transform);
		Make ("BgGray", Make ("GameBgUICenter(Clone)", null).transform);
		GameObject game = Make ("UIGameInInterface", null);
		GameObject recharge = Make ("Recharge", game.transform);
		recharge.SetActive (false);
		game.AddComponent<UIGameInInterface> ().Recharge = recharge;
		// The hall controller opens the stamina and gold panels in game too; its Start needs a "Camera".
		GameObject ui = Make ("Camera", null, typeof(UILimitDrag));
		GameHallSceneCtrl ctrl = Make ("GameHallSceneCtrl", null, typeof(GameHallSceneCtrl)).GetComponent<GameHallSceneCtrl> ();
		ctrl.UiLeft = Make ("UiLeft", ui.transform).transform;
		ctrl.UiRight = Make ("UiRight", ui.transform).transform;
		// The lack-of-diamonds prompt, left open to show its recharge button.
		CreateObj.Instance.CreateObjByString (null, "Prefabs/Common/DiamondDeficiency");
		// The level's pause button, and the pause menu as it leaves it: the pause panel under the game
		// camera and the in-game settings.
		Make ("PauseBtn", camera.transform, typeof(UIOpener)).GetComponent<UIOpener> ().path = "Prefabs/MainSceneUI/ButPause";
		UI.OpenUi ("Prefabs/MainSceneUI/ButPause");
		GateSetting.Instance.DrawSettingUI ();
		// The blurred backdrop: its own camera renders the game camera's view through two quads.
		GameObject fuzzy = Make ("FuzzyScript", null, typeof(FuzzyScript), typeof(FuzzyIterator));
		FuzzyIterator blur = fuzzy.GetComponent<FuzzyIterator> ();
		blur.mGameCamera = camera.GetComponent<Camera> ();
		blur.mFuzzyCamera = Make ("FuzzyCamera", fuzzy.transform, typeof(Camera)).GetComponent<Camera> ();
		blur.mInRenderer = Make ("In", fuzzy.transform, typeof(Renderer)).GetComponent<Renderer> ();
		blur.mOutRenderer = Make ("Out", fuzzy.transform, typeof(Renderer)).GetComponent<Renderer> ();
		GameObject item = Make ("Item", null, typeof(ItemFace));
		item.GetComponent<ItemFace> ().FaceUsp = Make ("Face", item.transform, typeof(UISprite)).GetComponent<UISprite> ();
		PlayEffect effect = Make ("PlayEffect", null, typeof(PlayEffect)).GetComponent<PlayEffect> ();
		effect.LocalTf = Make ("EffectPoint", effect.transform).transform;
		effect.LocalTf.localPosition = new Vector3 (-200, 0, 0);
		Make ("TopBar", camera.transform, typeof(InOutTool));
		Make ("Net", null, typeof(Net), typeof(ApplicationFocusOrPause));
	}

	static GameObject Make (string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent;
		foreach (Type type in components)
			go.AddComponent (type);
		return go;
	}
}
