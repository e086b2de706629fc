/*
 * Tests the stamina panel, gold purchase panel, billing, revive and diamond prompt by loading
 * scenes and stepping frames through EngineHost. Player state lives in shared singletons and
 * PlayerPrefs, so each test starts with TestScene.Load for a fresh engine and save folder. It then
 * seeds stamina, gold or stock, calls the UI methods directly, advances frames and checks labels,
 * active flags and saved values. The billing test points the message manager at a local
 * HttpListener that records every posted body.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class StaminaGoldTests
{
	static PlayerInfo Info { get { return PlayerInfo.GetInstence (); } }

	static int Gold { get { return PlayerPropMgr.Instance.Gold; } }

	/// <summary>
	/// Casts the enum to the index the save uses, so it reads the same slot that OpenStreng seeds
	/// by position.
	/// </summary>
	static int Count (PlayerItemType type)
	{
		return Info.GetPlayerItems ((int)type);
	}

	/// <summary>The stamina panel as `send GameHallSceneCtrl OpenStreng` opens it.</summary>
	static BuyStrength OpenStreng (string scene, int power, int gold, params int[] bottles)
	{
		// The scene loads before anything is seeded, because TestScene.Load resets the engine and
		// save folder and would wipe earlier values.
		TestScene.Load (scene);
		// Bottle stock is stored by argument position: slot 0 is read back as PhysicalSmall and
		// slot 1 as PhysicalMedium. So (0, 1) means no small bottle and one medium bottle.
		for (int i = 0; i < bottles.Length; i++)
			Info.SavePlayerItemsInfo (i, bottles [i]);
		// Zero marks no level start. The third test sets it to 1 later to show that low stamina
		// then counts as enough.
		LevelDialogManager.PowerSign = 0;
		PlayerPrefs.SetInt ("Power", power);
		PlayerPropMgr.Instance.Gold = gold;
		GameHallSceneCtrl.Instance.OpenStreng ();
		// Two frames let the panel get created and fill its labels before it is looked up by its
		// clone name.
		EngineHost.Frame (2);
		return GameObject.Find ("PowerNew(Clone)").GetComponent<BuyStrength> ();
	}

	[Fact]
	public void StaminaPanelUsesAndBuysBottlesAndRefills ()
	{
		// Starts at 25 of 30 stamina with 100 gold and one small bottle, so the small bottle shows
		// Use and the big one shows Buy.
		BuyStrength p = OpenStreng ("GameHall", 25, 100, 1);
		Assert.Equal ("25/30", p.StrengthValue.text);
		Assert.Equal ("30补满体力", p.FullText.text);
		Assert.Equal ("00:05", p.StrengthTime.text); // the hall clock's 00:05:00, cut
		Assert.True (p.UseLittle.gameObject.activeSelf && !p.BuyLittle.gameObject.activeSelf);
		Assert.True (p.BuyBig.gameObject.activeSelf && !p.UseBig.gameObject.activeSelf);

		// The small bottle adds one point (25 to 26) and empties the stock. Buying a big bottle
		// costs 30 (100 to 70) and adds it to stock without using it.
		p.UseStrengthValueLittle ();
		p.BuyStrengthValueBig ();
		EngineHost.Frame ();
		Assert.Equal (26, Info.GetPower ());
		Assert.Equal (0, Count (PlayerItemType.PhysicalSmall));
		Assert.True (p.BuyLittle.gameObject.activeSelf);
		Assert.Equal (70, Gold);
		Assert.Equal ("1", p.BigCount.text);
		Transform effects = GameObject.Find ("Effect").transform;
		Assert.Equal (1, effects.childCount);
		// The use effect removes itself within these frames.
		EngineHost.Frame (15);
		Assert.Equal (0, effects.childCount);

		// Refilling from 26 costs 24 gold (70 to 46) and switches the panel to its full state.
		p.BuyFullStreng ();
		EngineHost.Frame ();
		Assert.Equal (46, Gold);
		Assert.Equal ("30/30", p.StrengthValue.text);
		Assert.Equal ("体力已经满了", p.Discribe.text);
		Assert.Equal ("开始游戏", p.FullLabel.text);
		Assert.False (p.FullText.gameObject.activeSelf);

		// This second call costs nothing.
		p.BuyFullStreng (); // at full it opens the level-ready dialog and closes
		Assert.NotNull (GameObject.Find ("Camera/Panel-levelReadyDialog(Clone)"));
		Assert.Equal (46, Gold);
		Assert.False (p.gameObject.activeSelf);
	}

	[Fact]
	public void PriceIsCheckedBeforeGoldIsTaken ()
	{
		// Gold is 29, one below the price of both the big bottle and the refill.
		BuyStrength p = OpenStreng ("GameHall", 25, 29);
		p.BuyStrengthValueBig ();
		p.BuyFullStreng ();
		Assert.Equal (29, Gold);
		Assert.Equal (0, Count (PlayerItemType.PhysicalLarge));
		Assert.Equal (25, Info.GetPower ());
		Assert.NotNull (GameObject.Find ("Camera/NotEnoughGoldDialog(Clone)"));
		// Raising gold to exactly 30 makes the refill succeed and leaves 0 gold.
		PlayerPropMgr.Instance.Gold = 30; // exactly the refill price
		p.BuyFullStreng ();
		Assert.Equal (0, Gold);
		Assert.Equal (30, Info.GetPower ());

		// In the game scene a shortfall opens the buy-gold panel under GameMainCamera instead of a
		// dialog, and gold stays 9.
		p = OpenStreng ("GameScene", 25, 9);
		p.BuyStrengthValueLittle ();
		EngineHost.Frame ();
		Assert.Equal (9, Gold);
		Assert.NotNull (GameObject.Find ("GameMainCamera/BuyGoldPanel(Clone)"));
	}

	[Fact]
	public void BottlesAreRefusedAtFullStaminaAndEmptyStockOnlyRefreshes ()
	{
		// Stamina is already full and one medium bottle is in stock.
		BuyStrength p = OpenStreng ("GameHall", 30, 100, 0, 1);
		Assert.True (p.UseMiddle.gameObject.activeSelf);
		p.UseStrengthValueMiddle ();
		Assert.Equal (1, Count (PlayerItemType.PhysicalMedium));
		Assert.NotNull (GameObject.Find ("Camera/StrengFull(Clone)"));

		PlayerPrefs.SetInt ("Power", 20);
		// The panel is not refreshed here, so its Use button still shows when the stock is empty.
		Info.SavePlayerItemsInfo ((int)PlayerItemType.PhysicalMedium, 0); // the Use button is now stale
		// With no stock, the call changes no stamina and only swaps Use back to Buy.
		p.UseStrengthValueMiddle ();
		Assert.Equal (20, Info.GetPower ());
		Assert.True (p.BuyMiddle.gameObject.activeSelf && !p.UseMiddle.gameObject.activeSelf);

		PlayerPrefs.SetInt ("Power", 5); // level start marked: 5 is enough
		LevelDialogManager.PowerSign = 1;
		EngineHost.Frame ();
		Assert.Equal ("开始游戏", p.FullLabel.text);
		p.BuyFullStreng ();
		Assert.Equal (100, Gold);
		Assert.Equal (0, LevelDialogManager.PowerSign);
		Assert.False (p.gameObject.activeSelf);
	}

	[Fact]
	public void ClockAddsAPointEveryFiveMinutesUntilFull ()
	{
		TestScene.Load ("GameHall");
		PlayerPrefs.SetInt ("Power", 29);
		UILabel time = GameObject.Find ("Camera/UiLeft/StrengIcon(Clone)/StrengthTime").GetComponent<UILabel> ();
		EngineHost.Frame ();
		Assert.Equal ("00:05:00", time.text);
		// Stamina stays at 29 until the countdown passes zero. After that the label reads FULL at
		// 30.
		EngineHost.Frame (8980);
		Assert.StartsWith ("00:00:0", time.text);
		Assert.Equal (29, Info.GetPower ());
		EngineHost.Frame (30);
		Assert.Equal (30, Info.GetPower ());
		Assert.Equal ("FULL", time.text);
	}

	[Fact]
	public void BuyGoldPanelAddsGoldPaysOnceAndClosesOnBackKey ()
	{
		TestScene.Load ("GameHall");
		BuyGoldPanelManager m = GameHallSceneCtrl.Instance.OpenBuyGold ().GetComponent<BuyGoldPanelManager> ();
		EngineHost.Frame ();
		Assert.True (m.Fuzz1.activeSelf && !m.Fuzz2.activeSelf);
		// Gold50 adds 50 to the starting 100.
		GameObject.Find ("Camera/BuyGoldPanel(Clone)/BuyGoldScrollView/Gold50").SendMessage ("BuyItem");
		Assert.Equal (150, Gold);
		Assert.Equal ("150", GameObject.Find ("Camera/UiRight/GoldPanel(Clone)/GoldLabel").GetComponent<UILabel> ().text);

		List<int> paid = new List<int> ();
		m.BuyGoldSuccess = paid.Add;
		// The second call does not report a payment again, so the callback sees 150 once.
		m.ToRealPaySelf ();
		m.ToRealPaySelf ();
		Assert.Equal (new[] { 150 }, paid);
		Assert.True (m.realPay.activeSelf);
		// Escape closes both the panel and its real-pay view and clears the back-key handler.
		EngineHost.PressKey (KeyCode.Escape);
		EngineHost.Frame ();
		Assert.False (m.gameObject.activeSelf || m.realPay.activeSelf);
		Assert.Null (AndroidBackKey.Instance.ClickBackKey);
	}

	[Fact]
	public void BillingAnswersFailedCancelledOrPaid ()
	{
		TestScene.Load ("GameHall");
		List<string> bodies = new List<string> ();
		HttpListener server = Listen (bodies);
		// Sends the game's HTTP messages to the local recorder instead of the configured server.
		GameObject.Find ("NetMessageHandler").GetComponent<NorberoHTTPMsgManager> ().ServerUrl = server.Prefixes.First ();
		BuyCtrl ctrl = BuyCtrl.Instance;
		List<string> seen = new List<string> ();
		ctrl.OnBuyFailed += (id, code) => seen.Add ("failed " + id + " " + code);
		ctrl.OnBuyCancel += (id, code) => seen.Add ("cancelled " + id);
		ctrl.OnBuySuccess += (id, code) => seen.Add ("paid " + id);
		try {
			Assert.True (ctrl.Buy (1));
			// A second purchase is refused while the first is still pending.
			Assert.False (ctrl.Buy (1)); // one is pending
			EngineHost.Frame (2);
			// With no carrier set, the failure code joins three codes. With carrier "CM" only its
			// own code comes back.
			Assert.Equal ("failed 1 CM001:CU001:CT001", seen.Single ());
			Assert.NotNull (GameObject.Find ("Camera/PayTip(Clone)"));
			PlatformChannelMrg.TestCarrier = "CM"; // goes to CmBillingAndroid.DoBilling with its code alone
			Assert.True (ctrl.Buy (1));
			EngineHost.Frame (2);
			PlatformChannelMrg.TestCarrier = string.Empty;
			// Answer "3" cancels and adds no cost; answer "1" pays.
			PlatformChannelMrg.TestAnswer = "3";
			Assert.True (ctrl.Buy (1));
			EngineHost.Frame (2);
			Assert.Equal (0, BuyCtrl.TotalCostRMB);
			PlatformChannelMrg.TestAnswer = "1";
			Assert.True (ctrl.Buy (1));
			EngineHost.Frame (2);
		} finally {
			// Puts the overrides back even if an assertion fails, so later tests do not inherit
			// them.
			PlatformChannelMrg.TestAnswer = "2";
			PlatformChannelMrg.TestCarrier = string.Empty;
		}
		Assert.Equal (new[] { "failed 1 CM001:CU001:CT001", "failed 1 CM001", "cancelled 1", "paid 1" }, seen);
		// The one paid purchase of item 1 adds 2, both in memory and in PlayerPrefs.
		Assert.Equal (2, BuyCtrl.TotalCostRMB);
		Assert.Equal (2, PlayerPrefs.GetInt ("TotalCostRMB"));
		// Bodies arrive on the listener's thread, so the test waits until at least two are
		// recorded.
		ServerTests.Until (() => Snapshot (bodies).Length >= 2);
		server.Stop ();
		string[] got = Snapshot (bodies);
		Assert.Contains (got, b => b.Contains ("\"0014\"") && b.Contains ("buygold/item"));
		Assert.Contains (got, b => b.Contains ("\"0016\"") && b.Contains ("\"money\":2"));
	}

	static string[] Snapshot (List<string> bodies)
	{
		// The lock matches the listener thread's lock, so the copy never sees a half-finished add.
		lock (bodies)
			return bodies.ToArray ();
	}

	/// <summary>Records the bodies posted to a free loopback port.</summary>
	static HttpListener Listen (List<string> bodies)
	{
		HttpListener server = new HttpListener ();
		server.Prefixes.Add ("http://127.0.0.1:" + ServerTests.FreePort () + "/");
		server.Start ();
		// The loop runs on a background task until Stop ends IsListening. Each request is answered
		// with 404 after its body is stored.
		Task.Run (async () => {
			while (server.IsListening) {
				HttpListenerContext c = await server.GetContextAsync ();
				string body = new StreamReader (c.Request.InputStream).ReadToEnd ();
				lock (bodies)
					bodies.Add (body);
				c.Response.StatusCode = 404;
				c.Response.Close ();
			}
		});
		return server;
	}

	[Fact]
	public void MusicStopsWhenTheCarrierSaysSo ()
	{
		// Set before the scene loads, so scene start mutes both music and sound.
		CmBillingAndroid.MusicEnabled = false;
		try {
			TestScene.Load ("GameHall");
			Assert.True (PlaySoundManager.Instance.SceneVolStop && PlaySoundManager.Instance.SoundVolStop);
		} finally {
			CmBillingAndroid.MusicEnabled = true;
			// The sound manager is shared across tests, so both volumes are resumed here.
			PlaySoundManager.Instance.ResumeSceneVolume ();
			PlaySoundManager.Instance.ResumeSoundVolume ();
		}
	}

	[Fact]
	public void ReviveTakesTenDiamondsOrOpensRecharge ()
	{
		TestScene.Load ("GameScene");
		GameObject ui = CreateObj.Instance.CreateObjByString (null, "Prefabs/MainSceneUI/Relive");
		Relive relive = ui.GetComponentInChildren<Relive> ();
		int ok = 0;
		List<bool> cancel = new List<bool> ();
		relive.OK = () => ok++;
		relive.Cancel = cancel.Add;
		// Nine diamonds is one short of the ten needed to revive.
		Info.SavePlayerCurrency (9);
		relive.OKAction ();
		Assert.Equal (0, ok);
		Assert.Equal (9, Info.GetCurrency ());
		Assert.True (relive.gameObject.activeSelf && relive.BG.gameObject.activeSelf);
		Assert.True (UIGameInInterface.GetInstance ().Recharge.activeSelf);
		Assert.NotNull (relive.GetComponent<CheckSceneSound> ());

		Info.SavePlayerCurrency (10);
		relive.OKAction ();
		Assert.Equal (1, ok);
		Assert.Equal (0, Info.GetCurrency ());
		Assert.False (relive.gameObject.activeSelf || relive.BG.gameObject.activeSelf);

		// Reactivating the panel also shows its background again.
		relive.gameObject.SetActive (true);
		Assert.True (relive.BG.gameObject.activeSelf);
		relive.CancelAction ();
		// Cancel reports false to its callback and hides the panel and background.
		Assert.Equal (new[] { false }, cancel);
		Assert.False (relive.gameObject.activeSelf || relive.BG.gameObject.activeSelf);
	}

	[Fact]
	public void DiamondPromptOpensRechargeAndHoldsMusicWhileShown ()
	{
		PlaySoundManager sound = PlaySoundManager.Instance;
		// The manager outlives scene loads, so it is unmuted first to make the mute check
		// meaningful.
		sound.ResumeSceneVolume (); // the manager outlives scenes: start unmuted
		TestScene.Load ("GameScene");
		GameObject prompt = GameObject.Find ("DiamondDeficiency(Clone)");
		// While the prompt is shown, scene music is off but not counted as a player mute.
		Assert.False (sound.SceneMusicOn);
		Assert.False (sound.SceneVolStop);
		prompt.SendMessage ("ConfButton");
		Assert.True (UIGameInInterface.GetInstance ().Recharge.activeSelf);
		Assert.False (prompt.activeSelf);
		Assert.True (sound.SceneMusicOn);

		EngineHost.Frame ();
		prompt.SetActive (true);
		// A mute made while the prompt is open still holds after the prompt closes.
		sound.PauseSceneVolume (); // the player mutes: closing the prompt leaves it muted
		prompt.SetActive (false);
		Assert.True (sound.SceneVolStop);
		sound.ResumeSceneVolume ();

		TestScene.Load ("GameHall");
		UIGameHallInterface hall = UIGameHallInterface.instance;
		// In the hall, the prompt opens the hall's own recharge window and leaves the hall active.
		GameObject inHall = CreateObj.Instance.CreateObjByString (hall.transform, "Prefabs/Common/DiamondDeficiency");
		inHall.GetComponent<DiamondDeficiency> ().ConfButton ();
		Assert.True (hall.RechargeWindow.activeSelf);
		Assert.False (inHall.activeSelf);
		Assert.True (hall.gameObject.activeSelf);
	}
}
