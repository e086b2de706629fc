/*
 * Widget tests of the settings panels in the hall and in GameScene, and of small UI helpers:
 * countdown, compass lights, blur, effects, texture bundle and prefab loading. Each test loads its
 * scene with TestScene.Load and drives it by sending messages such as OnClick along slash paths,
 * pressing keys and running counted frames with EngineHost. It then reads labels, sprite names,
 * positions and PlaySoundManager's flags. Find fails at the lookup when a path is wrong, and
 * Button reduces a settings button to a label, sprite and icon triple for one-line checks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsWidgetsTests
{
	/// <summary>
	/// Path prefix of the in-game settings buttons under the GateSet panel.
	/// </summary>
	const string GateList = "UIGameIn/Root/GateSet/List/";

	static GameObject Find (string path)
	{
		GameObject go = GameObject.Find (path);
		Assert.NotNull (go);
		return go;
	}

	static void Tap (string path)
	{
		// Sends OnClick as a tap would, without going through input.
		Find (path).SendMessage ("OnClick");
	}

	static string Sprite (string path)
	{
		return Find (path).GetComponent<UISprite> ().spriteName;
	}

	/// <summary>A settings button as shown: its label, its own sprite and its icon.</summary>
	static (string, string, string) Button (string path)
	{
		return (Find (path + "/Label").GetComponent<UILabel> ().text, Sprite (path), Sprite (path + "/Sprite"));
	}

	static void OpenHallSettings ()
	{
		TestScene.Load ("GameHall");
		GameHallSceneCtrl.Instance.LoadSystemSetUI ();
		EngineHost.Frame ();
	}

	/// <summary>The GameScene with its pause panel closed, so that time runs; returns the settings panel.</summary>
	static GameObject GameSettings ()
	{
		TestScene.Load ("GameScene");
		// Loading GameScene opens the pause panel with time stopped, as the pause test shows;
		// closing it lets timed tweens advance.
		Find ("GameMainCamera/ButPause(Clone)").GetComponent<UIPause> ().Close ();
		return Find ("UIGameIn/Root/GateSet");
	}

	[Fact]
	public void HallSettingsShowTheSoundStateAndEachTapFlipsIt ()
	{
		PlaySoundManager sound = PlaySoundManager.Instance;
		sound.PauseSceneVolume (); // muted before opening: the first tap resumes
		sound.ResumeSoundVolume ();
		OpenHallSettings ();
		const string music = "Camera/SystemSetUI/List/4MusicBtn", audio = "Camera/SystemSetUI/List/5AudioBtn";
		// Music is muted when the panel opens, so its button starts on the off label and icon
		// zt_ditu_06, while sound effects show on.
		Assert.Equal ("音乐关闭", Button (music).Item1);
		Assert.Equal ("zt_ditu_06", Button (music).Item3);
		Assert.Equal ("音效开启", Button (audio).Item1);
		Tap (music);
		Assert.False (sound.SceneVolStop);
		// Each tap switches label, button sprite (zt_anniu_02 on, zt_anniu_01 off) and icon
		// together.
		Assert.Equal (("音乐开启", "zt_anniu_02", "zt_ditu_04"), Button (music));
		Tap (music);
		Assert.True (sound.SceneVolStop);
		Assert.Equal (("音乐关闭", "zt_anniu_01", "zt_ditu_06"), Button (music));
		Tap (audio);
		Assert.True (sound.SoundVolStop);
		Assert.Equal (("音效关闭", "zt_anniu_01", "zt_ditu_07"), Button (audio));
		Tap (audio);
		Assert.False (sound.SoundVolStop);
		Assert.Equal (("音效开启", "zt_anniu_02", "zt_ditu_05"), Button (audio));
	}

	[Fact]
	public void InGameSoundButtonsFlipWhateverThePausePanelDid ()
	{
		PlaySoundManager sound = PlaySoundManager.Instance;
		sound.ResumeSceneVolume ();
		sound.ResumeSoundVolume ();
		TestScene.Load ("GameScene");
		Tap (GateList + "4MusicBtn");
		Assert.True (sound.SceneVolStop);
		// The pause panel's toggle unmutes without the button knowing; the next tap reads the
		// current state and mutes again rather than flipping a remembered one.
		Find ("GameMainCamera/ButPause(Clone)").GetComponent<UIPause> ().SoundToggle ();
		Assert.False (sound.SceneVolStop);
		Tap (GateList + "4MusicBtn");
		Assert.True (sound.SceneVolStop);
		Assert.Equal (("音乐关闭", "zt_anniu_01", "zt_ditu_06"), Button (GateList + "4MusicBtn"));
		Tap (GateList + "4MusicBtn");
		Assert.Equal (("音乐开启", "zt_anniu_02", "zt_ditu_04"), Button (GateList + "4MusicBtn"));
		Tap (GateList + "5AudioBtn");
		Assert.True (sound.SoundVolStop);
		Assert.Equal (("音效关闭", "zt_anniu_01", "zt_ditu_07"), Button (GateList + "5AudioBtn"));
		Tap (GateList + "5AudioBtn");
		Assert.False (sound.SoundVolStop);
		Assert.Equal (("音效开启", "zt_anniu_02", "zt_ditu_05"), Button (GateList + "5AudioBtn"));
	}

	[Fact]
	public void InGameSettingsContinueResetExitAndBackKey ()
	{
		GameObject set = GameSettings ();
		Tap (GateList + "1continueBtn");
		// Twelve frames let the panel slide out and be destroyed; set == null uses the engine's
		// null check for destroyed objects.
		EngineHost.Frame (12);
		Assert.True (set == null);

		GameSettings ();
		LevelDialogManager.PowerSign = 0;
		Tap (GateList + "2ResetBtn");
		// The power panel is not yet there after 13 frames but is after 17, and PowerSign has been
		// set to 1.
		EngineHost.Frame (13);
		Assert.Null (GameObject.Find ("GameMainCamera/PowerNew(Clone)"));
		EngineHost.Frame (4);
		Assert.NotNull (GameObject.Find ("GameMainCamera/PowerNew(Clone)"));
		Assert.Equal (1, LevelDialogManager.PowerSign);

		set = GameSettings ();
		// Escape closes the panel as continue does.
		EngineHost.PressKey (KeyCode.Escape);
		EngineHost.Frame (12);
		Assert.True (set == null);

		GameSettings ();
		Tap (GateList + "3QuitBtn");
		EngineHost.Frame ();
		Assert.Equal ("GameHall", Application.loadedLevelName);
	}

	[Fact]
	public void SecondDrawSettingUIOnlySlidesThePanelBackIn ()
	{
		GameObject set = GameSettings ();
		EngineHost.Frame (10);
		// The panel sits at x 0 after ten frames; StartTween(true) moves it out to x 680.
		Assert.Equal (0, set.transform.localPosition.x);
		set.GetComponent<TweenPosTool> ().StartTween (true);
		EngineHost.Frame (10);
		Assert.Equal (680, set.transform.localPosition.x);
		// Drawing the settings again slides the same panel back instead of adding a second one
		// under Root.
		GateSetting.Instance.DrawSettingUI ();
		EngineHost.Frame (10);
		Assert.Equal (0, set.transform.localPosition.x);
		Assert.Equal (1, Find ("UIGameIn/Root").transform.childCount);
	}

	[Fact]
	public void PausePanelStopsTimeTogglesMusicAndExitsToTheHall ()
	{
		PlaySoundManager.Instance.ResumeSceneVolume ();
		TestScene.Load ("GameScene");
		UIPause pause = Find ("GameMainCamera/ButPause(Clone)").GetComponent<UIPause> ();
		// Opening GameScene shows the pause panel with the time scale at 0.
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("声音:开", pause.UISound.text);
		pause.SoundToggle ();
		Assert.True (PlaySoundManager.Instance.SceneVolStop);
		Assert.Equal ("声音:关", pause.UISound.text);
		pause.SoundToggle ();
		Assert.False (PlaySoundManager.Instance.SceneVolStop);
		Assert.Equal ("声音:开", pause.UISound.text);
		pause.Close ();
		Assert.Equal (1, Time.timeScale);
		// Close restores time scale 1 and hides the dark background; Active undoes both.
		Assert.False (pause.Dark_BG.gameObject.activeInHierarchy);
		pause.Active ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (pause.Dark_BG.gameObject.activeInHierarchy);
		// EXIT puts time back to 1 at once, and the hall is loaded by the next frame.
		pause.EXIT ();
		Assert.Equal (1, Time.timeScale);
		EngineHost.Frame ();
		Assert.Equal ("GameHall", Application.loadedLevelName);
	}

	[Fact]
	public void HelpAndAboutShowTheirTextAndExitRemovesThePanel ()
	{
		OpenHallSettings ();
		GameObject set = Find ("Camera/SystemSetUI");
		set.SendMessage ("GameHelp");
		EngineHost.Frame ();
		SetNotice notice = Find ("Camera/SetNotice(Clone)").GetComponent<SetNotice> ();
		Assert.Equal ("游戏帮助", notice.title.text);
		Assert.StartsWith ("（1）什么是体力？", notice.content.text);
		notice.ExitSetNotice ();
		EngineHost.Frame ();
		Assert.Null (GameObject.Find ("Camera/SetNotice(Clone)"));
		set.SendMessage ("GameAbout");
		EngineHost.Frame ();
		notice = Find ("Camera/SetNotice(Clone)").GetComponent<SetNotice> ();
		Assert.Equal ("游戏关于", notice.title.text);
		Assert.EndsWith ("版本号：" + DynamicNetManager.ClientVersion, notice.content.text);
	}

	[Fact]
	public void LanguageSoundAndPlayerIdWidgetsInTheSettings ()
	{
		OpenHallSettings ();
		LanguageControl language = Find ("Camera/SystemSetUI/Language").GetComponent<LanguageControl> ();
		Tap ("Camera/SystemSetUI/Language/english_Btn");
		// After a tap on one language button, the other sits at the keep marker's local position.
		Assert.True (language.china_btn.transform.localPosition == language.keep.localPosition);
		Tap ("Camera/SystemSetUI/Language/china_btn");
		Assert.True (language.english_Btn.transform.localPosition == language.keep.localPosition);
		language.Cliose_Btn_OnClick ();
		// Closing hides both the panel and its background.
		Assert.False (language.gameObject.activeSelf || language.BG.gameObject.activeSelf);

		Tap ("Camera/SystemSetUI/SoundBtn");
		// SoundBtn's sprite alternates between zhujiemian_anniu_06 and _05 with each tap.
		Assert.Equal ("zhujiemian_anniu_06", Sprite ("Camera/SystemSetUI/SoundBtn"));
		Tap ("Camera/SystemSetUI/SoundBtn");
		Assert.Equal ("zhujiemian_anniu_05", Sprite ("Camera/SystemSetUI/SoundBtn"));

		ShowID id = Find ("Camera/SystemSetUI/IDBtn").GetComponent<ShowID> ();
		Tap ("Camera/SystemSetUI/IDBtn");
		Assert.True (id.roleIDGameObject.activeSelf);
		// The ID label must show the UserID of the NetMessageHandler client, which must not be
		// empty.
		string user = Find ("NetMessageHandler").GetComponent<NorberoHTTPMsgManager> ().UserID;
		Assert.NotEmpty (user);
		Assert.Equal (user, id.roleIDLabel.text);
		Tap ("Camera/SystemSetUI/IDBtn");
		Assert.False (id.roleIDGameObject.activeSelf);
	}

	[Fact]
	public void GameSceneWidgets ()
	{
		TestScene.Load ("GameScene");
		UIHelp help = Find ("GameMainCamera/ButPause(Clone)/Help").GetComponent<UIHelp> ();
		help.Close ();
		Assert.False (help.gameObject.activeSelf || help.Dark_BG.activeSelf);
		help.Active ();
		Assert.True (help.gameObject.activeSelf && help.Dark_BG.activeSelf);

		Transform camera = Find ("GameMainCamera").transform;
		// Counts pause panels directly under the camera; one already exists after the scene load.
		int Panels () => Enumerable.Range (0, camera.childCount).Count (i => camera.GetChild (i).name == "ButPause(Clone)");
		Tap ("GameMainCamera/PauseBtn");
		Assert.Equal (2, Panels ());
		// With an empty path the opener adds nothing, so the count stays at 2.
		Find ("GameMainCamera/PauseBtn").GetComponent<UIOpener> ().path = "";
		Tap ("GameMainCamera/PauseBtn");
		Assert.Equal (2, Panels ());

		GameObject item = Find ("Item");
		// SetFace and SetDepth reach ItemFace by message and set the face sprite's name and depth.
		item.SendMessage ("SetFace", "happy");
		item.SendMessage ("SetDepth", 7);
		Assert.Equal ("happy", item.GetComponent<ItemFace> ().FaceUsp.spriteName);
		Assert.Equal (7, item.GetComponent<ItemFace> ().FaceUsp.depth);

		Assert.NotNull (Find ("GameMainCamera/TopBar").GetComponent<TweenPosition> ());

		// By this point OKNotice and GuideFinshi are 1, and re-enabling Net leaves GuideFinshi at
		// 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("OKNotice"));
		Assert.Equal (1, PlayerPrefs.GetInt ("GuideFinshi"));
		GameObject net = Find ("Net");
		net.SetActive (false);
		net.SetActive (true);
		Assert.Equal (1, PlayerPrefs.GetInt ("GuideFinshi"));

		// Pause and focus changes from the host reach ApplicationFocusOrPause.instance, each flag
		// separately.
		EngineHost.SetPause (true);
		EngineHost.SetFocus (false);
		Assert.True (ApplicationFocusOrPause.instance.Pause);
		Assert.False (ApplicationFocusOrPause.instance.Focus);
		EngineHost.SetPause (false);
		EngineHost.SetFocus (true);
		Assert.False (ApplicationFocusOrPause.instance.Pause);
		Assert.True (ApplicationFocusOrPause.instance.Focus);
	}

	/// <summary>The gambling panel as the hall's button opens it; returns its child.</summary>
	static GameObject OpenWheel (string child)
	{
		TestScene.Load ("GameHall");
		GameHallSceneCtrl.Instance.OpenGamblingUI ();
		EngineHost.Frame ();
		return Find ("Camera/Panel(Clone)/" + child);
	}

	[Fact]
	public void CountdownShowsTheTimeAndEndsOnce ()
	{
		CountdownUtil countdown = OpenWheel ("FreeTime").GetComponent<CountdownUtil> ();
		UILabel label = countdown.GetComponent<UILabel> ();
		int ended = 0;
		countdown.EndTime = () => ended++;
		// A two-second countdown shows 00:00:01 after one frame and reaches 00:00:00 by the end of
		// the next 60 frames, calling EndTime once; five more frames call it no more.
		countdown.StartCountdown (2, CountdownUtil.TimeType.type1);
		EngineHost.Frame ();
		Assert.Equal ("00:00:01", label.text);
		EngineHost.Frame (60);
		Assert.Equal (1, ended);
		Assert.Equal ("00:00:00", label.text);
		EngineHost.Frame (5);
		Assert.Equal ("00:00:00", label.text);
		Assert.Equal (1, ended);

		// As 2 became 00:00:01, after a frame 90061 s shows one second less: 90060 s is 25 h 1 min
		// 0 s, which type1 prints as 25:01:00 without wrapping at 24 hours and type2 as 1 day, 1
		// hour, 1 minute and 0 seconds.
		countdown.StartCountdown (90061, CountdownUtil.TimeType.type1);
		EngineHost.Frame ();
		Assert.Equal ("25:01:00", label.text);

		countdown.StartCountdown (90061, CountdownUtil.TimeType.type2);
		EngineHost.Frame ();
		Assert.Equal ("1天1小时1分0秒", label.text);
	}

	[Fact]
	public void CompassLightsRingTheWheelAndRunInTurn ()
	{
		CompassLight compass = OpenWheel ("Compass").GetComponent<CompassLight> ();
		// Twelve lights, with light 3 at (0, 200, 0) relative to the compass.
		Assert.Equal (12, compass.Lights.Length);
		Assert.True (compass.Lights [3].transform.localPosition == new Vector3 (0, 200, 0));
		compass.StartRun ();
		List<int> order = new List<int> ();
		int frames = 0;
		// Records each newly lit light until 13 are seen, a full lap back to 0; at most one is lit
		// in any frame.
		while (order.Count < 13) {
			EngineHost.Frame ();
			frames++;
			int[] lit = Enumerable.Range (0, 12).Where (i => compass.Lights [i].spriteName == "xyzp_liangdeng").ToArray ();
			Assert.True (lit.Length <= 1);
			if (lit.Length == 1 && (order.Count == 0 || order [order.Count - 1] != lit [0]))
				order.Add (lit [0]);
		}
		Assert.Equal (new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 0 }, order);
		// 13 steps in 39 to 52 frames means each light stays lit for 3 to 4 frames.
		Assert.InRange (frames, 3 * 13, 4 * 13);
		compass.StopRun ();
		Assert.All (compass.Lights, l => Assert.Equal ("xyzp_andeng", l.spriteName));
	}

	[Fact]
	public void MakeFuzzyShowsTheLastBlurPass ()
	{
		TestScene.Load ("GameScene");
		FuzzyIterator blur = Find ("FuzzyScript").GetComponent<FuzzyIterator> ();
		Assert.False (blur.mOutRenderer.enabled);
		EngineHost.ClickGui ("MakeFuzzy");
		EngineHost.Frame (3);
		Assert.True (blur.mOutRenderer.enabled);
		Texture shown = blur.mOutRenderer.sharedMaterial.mainTexture;
		Assert.IsType<RenderTexture> (shown);
		Assert.Equal ((96, 54), (shown.width, shown.height)); // half the 1280 by 720 screen, scaled by 0.15
		// The output renderer shows the fuzzy camera's render target, not the input material's
		// texture, and the camera renders only FuzzyLayer.
		Assert.Same (shown, blur.mFuzzyCamera.targetTexture);
		Assert.NotSame (shown, blur.mInRenderer.material.mainTexture);
		Assert.Equal (1 << blur.FuzzyLayer, blur.mFuzzyCamera.cullingMask);
	}

	[Fact]
	public void EffectsGoUnderEffectAndClearRemovesOnlyRecordedOnes ()
	{
		const string path = "Effect/efc_20_ui_maitiliqian";
		TestScene.Load ("GameHall");
		UIEffectManger effects = UIEffectManger.Instance;
		// Cleared first so effects recorded in an earlier test do not count.
		effects.ClearEffect ();
		GameObject button = new GameObject ("button");
		button.transform.position = new Vector3 (3, 4, 0);
		// An anchor on an object is recorded and one at a bare position is not; the recorded one
		// goes under Effect, and both land at the given world positions.
		UIEffectAnchor recorded = effects.SetEffectAnchor (button, path);
		UIEffectAnchor loose = effects.SetEffectAnchor (new Vector3 (-5, 1, 0), path);
		EngineHost.Frame ();
		Assert.Equal ("Effect", recorded.transform.parent.name);
		Assert.True (recorded.transform.position == new Vector3 (3, 4, 0));
		Assert.True (loose.transform.position == new Vector3 (-5, 1, 0));
		// ClearEffect destroys only the recorded anchor; the loose one lives until its animation
		// ends, within ten frames.
		effects.ClearEffect ();
		EngineHost.Frame ();
		Assert.True (recorded == null);
		Assert.False (loose == null);
		int ended = 0;
		loose.onEnd = () => ended++;
		EngineHost.Frame (10);
		Assert.True (loose == null);
		Assert.Equal (1, ended); // once, though its destruction disables it after the animation's end

		// With the Effect object destroyed, a new anchor is gone after one frame.
		Object.Destroy (Find ("Effect"));
		EngineHost.Frame ();
		UIEffectAnchor orphan = effects.SetEffectAnchor (button, path);
		EngineHost.Frame ();
		Assert.True (orphan == null);
	}

	[Fact]
	public void PlayEffectMakesItsRowsEffectAtLocalTf ()
	{
		TestScene.Load ("GameScene");
		GameObject player = Find ("PlayEffect");
		player.SendMessage ("PlayAEffect");
		Transform fx = player.transform.Find ("efc_skip_left(Clone)");
		// The effect row places efc_skip_left at local (-200, 0, 0) under PlayEffect; it carries
		// EffectShow and is gone after 12 frames.
		Assert.True (fx.localPosition == new Vector3 (-200, 0, 0));
		Assert.NotNull (fx.GetComponent<EffectShow> ());
		EngineHost.Frame (12);
		Assert.True (fx == null);
	}

	[Fact]
	public void TextureBundleKeepsTheFirstOfANameAndGivesLevelIconsTheParticleShader ()
	{
		Texture2D first = new Texture2D (4, 4) { name = "bg" }, clash = new Texture2D (8, 8) { name = "bg" };
		Texture2D icon = new Texture2D (2, 2) { name = "zjm_icon_07" };
		UITextureMgr textures = new UITextureMgr ();
		// The bundle holds two textures named bg, a TextAsset and an icon; only textures are
		// indexed, and the first bg wins and is set to Clamp while the second is left at Repeat.
		textures.SetBundle (new AssetBundle (first, clash, new TextAsset ("x") { name = "note" }, icon));
		Assert.Same (first, textures.GetTexture ("bg"));
		Assert.Equal (TextureWrapMode.Clamp, first.wrapMode);
		Assert.Equal (TextureWrapMode.Repeat, clash.wrapMode);
		Material mat = textures.GetMatByTextureName ("bg");
		Assert.Equal ("Norbero/AlphaModelShader", mat.shader.name);
		Assert.Same (first, mat.mainTexture);
		// bg gets Norbero/AlphaModelShader while zjm_icon_07 gets the mobile particle shader; a
		// TextAsset or unknown name gives null.
		Material iconMat = textures.GetMatByTextureName ("zjm_icon_07");
		Assert.Equal ("Mobile/Particles/Alpha Blended", iconMat.shader.name);
		Assert.Same (icon, iconMat.mainTexture);
		Assert.Null (textures.GetTexture ("note"));
		Assert.Null (textures.GetMatByTextureName ("none"));
	}

	[Fact]
	public void LoadPrefabTakesNameParentLocalPositionAndScaleOne ()
	{
		TestScene.Load ("GameHall");
		GameObject prefab = new GameObject ("Tip");
		prefab.transform.localPosition = new Vector3 (1, 2, 3);
		prefab.transform.localScale = new Vector3 (2, 2, 2);
		Transform parent = Find ("Camera/UiLeft").transform;
		// The copy keeps the prefab's name without a "(Clone)" suffix and its local position, goes
		// under the given parent, and has its scale reset to one.
		GameObject copy = Utils.LoadPrefab (prefab, parent);
		Assert.Equal ("Tip", copy.name);
		Assert.Same (parent, copy.transform.parent);
		Assert.True (copy.transform.localPosition == new Vector3 (1, 2, 3));
		Assert.True (copy.transform.localScale == Vector3.one);
	}
}
