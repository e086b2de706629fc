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
		Make ("NetMessageHandler", null, typeof(NorberoHTTPMsgManager)).GetComponent<NorberoHTTPMsgManager> ().ServerUrl = ServerUrl;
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
