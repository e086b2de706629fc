/*
 * Checks on the hall scene that TestScene.Load builds. Prefab copies are found by slash path from
 * the root, "(Clone)" suffix included, and the tests assert where they sit, what their labels read
 * and that cached panels are reused. Some tests switch to GameScene with EngineHost.LoadScene or
 * run EngineHost.Frame first.
 */
using UnityEngine;
using Xunit;

public class HallTests
{
	static GameObject Under (string path)
	{
		return GameObject.Find (path);
	}

	[Fact]
	public void StartBuildsTheHallUnderTheCamera ()
	{
		TestScene.Load ("GameHall");
		foreach (string path in new[] { "Camera/BuyResult(Clone)", "Camera/UiLeft/MenuBtns(Clone)", "Camera/UiRight/PrizeBtn(Clone)",
			"Camera/UiLeft/StrengIcon(Clone)", "Camera/UiLeft/GetStar(Clone)", "Camera/UiLeft/ActivitiesButton(Clone)",
			"Camera/UiLeft/GamblingButton(Clone)", "Camera/UiRight/SignButton(Clone)", "Camera/UiRight/ShopButton(Clone)",
			"Camera/UiRight/SilverPanel(Clone)" })
			Assert.NotNull (Under (path));
		// The hall panel is not a child of Camera but a root object of its own, as the next line
		// shows.
		Assert.Null (Under ("Camera/UIGameHallPanel(Clone)"));
		Assert.NotNull (Under ("UIGameHallPanel(Clone)/MainPaper"));
		Assert.Equal (PlayerPropMgr.Instance.Gold.ToString (), Under ("Camera/UiRight/GoldPanel(Clone)/GoldLabel").GetComponent<UILabel> ().text);
		Assert.Equal (new Vector3 (-45, 560, 390), Under ("Camera/UiRight/GoldPanel(Clone)").transform.localPosition);
	}

	[Fact]
	public void CachedPanelIsReusedAndShownAgain ()
	{
		TestScene.Load ("GameHall");
		GameHallSceneCtrl ctrl = GameHallSceneCtrl.Instance;
		ctrl.LoadShopList ();
		GameObject shop = ctrl.m_shopList;
		// Hiding the cached shop list and loading it again must give back the same object, active
		// again, not a second copy.
		shop.SetActive (false);
		ctrl.LoadShopList ();
		Assert.Same (shop, ctrl.m_shopList);
		Assert.True (shop.activeSelf);
		ctrl.LoadIsJoinNet ();
		ctrl.LoadWx ();
		// The true argument counts inactive labels too, so exactly one label anywhere under Camera
		// holds word 2552 and none holds word 2520.
		Assert.Single (Under ("Camera").GetComponentsInChildren<UILabel> (true), l => l.text == WordTool.Instance.GetWord (2552));
		Assert.DoesNotContain (Under ("Camera").GetComponentsInChildren<UILabel> (true), l => l.text == WordTool.Instance.GetWord (2520));
		GameObject tip = ctrl.LoadLevelLockUI ();
		Assert.Same (tip, ctrl.LoadLevelLockUI ());
		ctrl.LoadSignSuccessUI (); // its own panel, not the lock tip
		Assert.Equal (WordTool.Instance.GetWord (2536), Under ("SignSuccessUI(Clone)").GetComponentInChildren<UILabel> ().text);
	}

	[Fact]
	public void IsFuzzHidesByScene ()
	{
		TestScene.Load ("GameHall");
		GameObject a = new GameObject ("a"), b = new GameObject ("b");
		// With the hall loaded, IsFuzz leaves its first argument active and hides the second; in
		// GameScene it does the reverse on fresh objects.
		GameHallSceneCtrl.IsFuzz (a, b);
		Assert.True (a.activeSelf);
		Assert.False (b.activeSelf);
		EngineHost.LoadScene ("GameScene");
		a = new GameObject ("a");
		b = new GameObject ("b");
		GameHallSceneCtrl.IsFuzz (a, b);
		Assert.False (a.activeSelf);
		Assert.True (b.activeSelf);
	}

	[Fact]
	public void OpenStrengInGameSceneGoesUnderTheMainCameraAt400 ()
	{
		TestScene.Load ("GameHall");
		EngineHost.LoadScene ("GameScene");
		EngineHost.Frame ();
		GameHallSceneCtrl.Instance.OpenStreng ();
		GameObject panel = Under ("GameMainCamera/PowerNew(Clone)");
		Assert.NotNull (panel);
		Assert.Equal (400, panel.transform.localPosition.z);
	}

	[Fact]
	public void TappingHallButtonsOpensTheirPanels ()
	{
		TestScene.Load ("GameHall");
		// The clicks are sent as OnClick messages, and the panels are only looked for after a
		// frame has run.
		Under ("Camera/UiLeft/ActivitiesButton(Clone)/Button").SendMessage ("OnClick");
		Under ("Camera/UiLeft/GamblingButton(Clone)/Button").SendMessage ("OnClick");
		EngineHost.Frame ();
		Assert.NotNull (Under ("Camera/Panel_Activities(Clone)"));
		Assert.NotNull (Under ("Camera/Panel(Clone)"));
	}
}
