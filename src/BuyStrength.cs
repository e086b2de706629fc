/*
 * A stamina panel that shows the player's stamina and refill timer and lets them use or buy small,
 * medium and large stamina items, or buy a full refill with gold. Start loads the three item
 * prices and syncs the item counters. Update then redraws the value, timer and refill button every
 * frame from PlayerInfo, GameHallAgain and the stamina icon. Each button handler is guarded by the
 * shared flag field and changes PlayerInfo or PlayerPropMgr gold. It then calls the matching
 * Update*Count method. Purchases spawn an effect whose end callback, SelectEffect, clears effects
 * and resets the flag.
 */
using UnityEngine;

public class BuyStrength : MonoBehaviour {
	public UILabel StrengthValue;	//字符值
	public UILabel StrengthTime;	//字符时间
	public UILabel Discribe;		//说明字段

	//数量框
	public UILabel LittleCount;
	public UILabel MiddleCount;
	public UILabel BigCount;

	public UIPanel BG;

	//购买体力与使用
	public UILabel UseLittle, BuyLittle;
	public UILabel UseMiddle, BuyMiddle;
	public UILabel UseBig, BuyBig;
	public UILabel FullText;
	public UISprite UITEST;
	public UISprite IconSprite;

	LevelPointController mLevel;

	public UILabel FullLabel;

	private StrengIcon strIcon;
	UIGameHallInterface UIGame;
	
	ModelShopItem mBottle;

	/// <summary>
	/// Gold charged per missing stamina point, both in the refill cost shown by Update and in
	/// BuyFullStreng. For example, 3 points short costs 18 gold.
	/// </summary>
	int changeGoldToStreng = 6;
	int littlePrice;
	int middlePrice;
	int bigPrice;

	UIEffectAnchor effect;

	//点击保护
	private int flag = 0;
	
	/// <summary>
	/// Finds the stamina icon under the main camera first, because Update copies its countdown text
	/// outside GameScene. It then loads prices and shows the current item counts.
	/// </summary>
	void Start () {

		strIcon = Camera.main.GetComponentInChildren<StrengIcon>();

		//初始化体力价格
		InitBottlePrice();

		UpdateLittleCount();
		UpdateMiddleCount();
		UpdateBigCount();
	}

	/// <summary>
	/// Reads each price once, from shop item rows 14, 4 and 5 for small, medium and large. mBottle
	/// is reused and ends up holding the large row.
	/// </summary>
	void InitBottlePrice(){

		mBottle = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelShopItem>((int)EnumModelName.EM_SHOP_ITEM, 14); 
		littlePrice = mBottle.Cost;

		mBottle = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelShopItem>((int)EnumModelName.EM_SHOP_ITEM, 4); 
		middlePrice = mBottle.Cost;

		mBottle = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelShopItem>((int)EnumModelName.EM_SHOP_ITEM, 5); 
		bigPrice = mBottle.Cost;
	}

	/// <summary>
	/// Writes the small item count and shows exactly one of its two labels: Buy when the count is
	/// zero or less, Use otherwise. The use and buy handlers call this after every count change.
	/// </summary>
	void UpdateLittleCount(){
		PlayerInfo playerInfo = PlayerInfo.GetInstence();
		LittleCount.text = playerInfo.GetPlayerItems((int)PlayerItemType.PhysicalSmall).ToString();

		if (playerInfo.GetPlayerItems((int)PlayerItemType.PhysicalSmall) <= 0) {
			UseLittle.gameObject.SetActive(false);
			BuyLittle.gameObject.SetActive(true);
		} else {
			UseLittle.gameObject.SetActive(true);
			BuyLittle.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same rule as UpdateLittleCount, for the medium item.
	/// </summary>
	void UpdateMiddleCount(){
		PlayerInfo playerInfo = PlayerInfo.GetInstence();
		MiddleCount.text = playerInfo.GetPlayerItems((int)PlayerItemType.PhysicalMedium).ToString();
		
		if (playerInfo.GetPlayerItems((int)PlayerItemType.PhysicalMedium) <= 0) {
			UseMiddle.gameObject.SetActive(false);
			BuyMiddle.gameObject.SetActive(true);
		} else {
			UseMiddle.gameObject.SetActive(true);
			BuyMiddle.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Same rule as UpdateLittleCount, for the large item.
	/// </summary>
	void UpdateBigCount(){
		PlayerInfo playerInfo = PlayerInfo.GetInstence();
		BigCount.text = playerInfo.GetPlayerItems((int)PlayerItemType.PhysicalLarge).ToString();

		if (playerInfo.GetPlayerItems((int)PlayerItemType.PhysicalLarge) <= 0) {
			UseBig.gameObject.SetActive(false);
			BuyBig.gameObject.SetActive(true);
		} else {
			UseBig.gameObject.SetActive(true);
			BuyBig.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sets the panel to one of several states each frame, checked in order. Full stamina shows the
	/// play button. At least 5 stamina with LevelDialogManager.PowerSign set also shows the play
	/// button. The last branch shows the gold cost of a refill.
	/// </summary>
	void Update () {

		// StrengthTime holds text copied from a source in earlier frames. Once that source reads
		// FULL, the panel switches to this state on the next frame.
		if (StrengthTime.text == "FULL" || GameHallAgain.GetInstance().FULL)
		{
			UITEST.spriteName = "tsk_anniu_01";
			Discribe.text = "体力已经满了";
			StrengthValue.text = PowerValue();
			FullLabel.text = "开始游戏";
			
			// Inside GameScene the play button reads as continue rather than start.
			if ( Application.loadedLevelName == "GameScene"){//GameScene
				FullLabel.text = "继续游戏";
			}
			IconSprite.gameObject.SetActive(false);
			FullText.gameObject.SetActive(false);
			FullLabel.gameObject.SetActive(true);		   
		}
		else if (PlayerInfo.GetInstence().GetPower() >= 5 && LevelDialogManager.PowerSign ==1)
		{
			// With 5 or more stamina and PowerSign equal to 1, the button offers play even though
			// stamina is below the cap.
			UITEST.spriteName = "tsk_anniu_01";
			FullLabel.text = "开始游戏";

			StrengthValue.text = PowerValue();	
			
			if (Application.loadedLevelName == "GameScene") //GameSence
			{
				FullLabel.text = "继续游戏";
				StrengthTime.text = GameHallAgain.GameScencePower;
				// Game-scene timer text longer than 5 characters keeps only its first 5. Shorter
				// text is shown as it is.
				if(StrengthTime.text.Length > 5){
					StrengthTime.text = GameHallAgain.GameScencePower.Substring(0,5);
				}

			}
			else
			{
				StrengthTime.text = strIcon.StrengthTime.text;
				// Only timer text exactly 8 characters long is cut to its first 5. Text of any
				// other length passes through unchanged.
				if (StrengthTime.text.Length == 8)
				{
					StrengthTime.text = StrengthTime.text.Substring(0, 5);
				}
			}

			IconSprite.gameObject.SetActive(false);
			FullText.gameObject.SetActive(false);
			FullLabel.gameObject.SetActive(true);
		}
		else if (GameHallAgain.GetInstance().FULL)
		{
			UITEST.spriteName = "tsk_anniu_01";
			Discribe.text = "体力已经满了";
			FullLabel.text = "开始游戏";
			IconSprite.gameObject.SetActive(false);
			FullText.gameObject.SetActive(false);
			FullLabel.gameObject.SetActive(true);
		}
		else
		{
			int curPower = PlayerInfo.GetInstence().GetPower();
			// Cost of a refill. For example, 4 points short of Power.MaxPower at 6 gold each gives
			// 24.
			int payPower = (Power.MaxPower - curPower)*changeGoldToStreng;
			FullText.text = payPower.ToString() + "补满体力";

			FullLabel.gameObject.SetActive(false);
			IconSprite.gameObject.SetActive(true);
			FullText.gameObject.SetActive(true);
			StrengthValue.text = PowerValue();
			
			if (Application.loadedLevelName == "GameScene") //gamescene
			{
				StrengthTime.text = GameHallAgain.GameScencePower;
				if(StrengthTime.text.Length>5){
				StrengthTime.text = GameHallAgain.GameScencePower.Substring(0,5);
				}
			}
			else
			{
				StrengthTime.text = strIcon.StrengthTime.text;
				if (StrengthTime.text.Length == 8)
				{
					StrengthTime.text = StrengthTime.text.Substring(0, 5);
				}	
			}
		}

	}

	/// <summary>
	/// Builds the "current/max" text. The max comes from MAXPhysical in system table row 1, not
	/// from Power.MaxPower.
	/// </summary>
	public string PowerValue()
	{
		ModelSystem modelsserver = NorberoEngine.Singleton<NorberoEngine.DataManager>.Instance.GetModel<ModelSystem>((int)DataTableType.System, 1);

		int power = PlayerInfo.GetInstence().GetPower();
		int maxPower = modelsserver.MAXPhysical;//体力上限

		// Negative stamina is shown as 0. For example, -2 with a max of 30 shows "0/30".
		if (power < 0)
			power = 0;
		return power + "/" + maxPower;
	}
	
	#region 使用购买事件
	
	/// <summary>
	/// Uses one small item. Each exit path sets flag back to 0, so a second click is ignored only
	/// while this call runs.
	/// </summary>
	public void UseStrengthValueLittle()
	{

		//防止点击过快
		if (flag == 1)
		{
			return;
		}
		flag = 1;

		PlayerInfo playerInfo = PlayerInfo.GetInstence();
		int count = playerInfo.GetPlayerItems((int)PlayerItemType.PhysicalSmall);

		// Out of stock: the labels are refreshed so Buy replaces Use, and nothing is consumed.
		if (count <= 0)
		{
			UpdateLittleCount();
			flag = 0;
			return;
		}

		int curPower = PlayerInfo.GetInstence().GetPower();
		// At or above Power.MaxPower the item is kept. A tip sound plays and the full-stamina
		// notice opens instead.
		if (curPower >= Power.MaxPower)
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayTipSound();
			GameHallSceneCtrl.Instance.LoadStrengFull();
			flag = 0;
			return;
		}

		// A small item gives 1 point. The reduced count is saved before the labels are refreshed.
		playerInfo.AddPlayerPower(1);
		count--;
		playerInfo.SavePlayerItemsInfo((int)PlayerItemType.PhysicalSmall, count);
		UpdateLittleCount();

		flag = 0;

	}

	/// <summary>
	/// Buys one small item for littlePrice gold.
	/// </summary>
	public void BuyStrengthValueLittle()
	{
		//防止点击过快
		if (flag == 1)
		{
			return;
		}
		flag = 1;

		PlayerInfo info = PlayerInfo.GetInstence();
		int gold = NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold;
		
		// Not enough gold: any running effects are cleared. GameScene opens the buy-gold window,
		// and other scenes open the lack-of-gold window.
		if (gold < littlePrice) 
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
			NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
			
			if (Application.loadedLevelName == "GameScene") //GameScene
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
				GameHallSceneCtrl.Instance.OpenBuyGold();

				flag = 0;
				return;
			}
			GameHallSceneCtrl.Instance.OpenLackGold();

			flag = 0;
			return;
		}
		
		NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayButtonSound();
		// The reduced gold is written back to PlayerPropMgr before the item count is raised by
		// one.
		gold -= littlePrice;
		NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold = gold;
		
		info.SavePlayerItemsInfo((int)PlayerItemType.PhysicalSmall, 
		                         info.GetPlayerItems((int)PlayerItemType.PhysicalSmall) + 1);
		
		UpdateLittleCount();
		
		// Old effects are cleared first, so only the new purchase effect is tracked. It is placed
		// at the stamina value's parent, and its end callback clears it and resets the flag.
		NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
		
		effect = NorberoEngine.Singleton<UIEffectManger>.Instance.
			SetEffectAnchor((StrengthValue.transform.parent.gameObject),"Effect/efc_20_ui_maitiliqian");
		
		effect.onEnd = SelectEffect;

		// The flag is also released right away, so later clicks do not wait for the effect to
		// finish.
		flag = 0;
		
	}
	
	/// <summary>
	/// Same flow as UseStrengthValueLittle, for the medium item.
	/// </summary>
	public void UseStrengthValueMiddle()
	{

		//防止点击过快
		if (flag == 1)
		{
			return;
		}
		flag = 1;

		PlayerInfo playerInfo = PlayerInfo.GetInstence();
		int count = playerInfo.GetPlayerItems((int)PlayerItemType.PhysicalMedium);

		if (count <= 0)
		{
			UpdateMiddleCount();
			flag = 0;
			return;
		}

		int curPower = PlayerInfo.GetInstence().GetPower();
		if (curPower >= Power.MaxPower)
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayTipSound();
			GameHallSceneCtrl.Instance.LoadStrengFull();
			flag = 0;
			return;
		}

		// A medium item gives 5 points.
		playerInfo.AddPlayerPower(5);
		count--;
		playerInfo.SavePlayerItemsInfo((int)PlayerItemType.PhysicalMedium, count);
		UpdateMiddleCount();

		flag = 0;

	}
	
	/// <summary>
	/// Same flow as BuyStrengthValueLittle, priced at middlePrice.
	/// </summary>
	public void BuyStrengthValueMiddle()
	{
		//防止点击过快
		if (flag == 1)
		{
			return;
		}
		flag = 1;

		PlayerInfo info = PlayerInfo.GetInstence();
		int gold = NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold;
		
		if (gold <  middlePrice) 
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
			NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
			
			if (Application.loadedLevelName ==  "GameScene") //GameScene
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
				GameHallSceneCtrl.Instance.OpenBuyGold();

				flag = 0;
				return;
			}
			GameHallSceneCtrl.Instance.OpenLackGold();
			
			flag = 0;
			return;
		}
		
		NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayButtonSound();
		gold -= middlePrice;
		NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold = gold;
		
		info.SavePlayerItemsInfo((int)PlayerItemType.PhysicalMedium, 
		                         info.GetPlayerItems((int)PlayerItemType.PhysicalMedium) + 1);
		
		UpdateMiddleCount();
		
		NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
		
		effect = NorberoEngine.Singleton<UIEffectManger>.Instance.
			SetEffectAnchor((StrengthValue.transform.parent.gameObject),"Effect/efc_20_ui_maitiliqian");
		
		effect.onEnd = SelectEffect;

		flag = 0;
	}

	/// <summary>
	/// Same flow as UseStrengthValueLittle, for the large item.
	/// </summary>
	public void UseStrengthValueBig()
	{

		//防止点击过快
		if (flag == 1)
		{
			return;
		}
		flag = 1;

		PlayerInfo playerInfo = PlayerInfo.GetInstence();
		int count = playerInfo.GetPlayerItems((int)PlayerItemType.PhysicalLarge);

		if (count <= 0)
		{
			UpdateBigCount();
			flag = 0;
			return;

		}

		int curPower = PlayerInfo.GetInstence().GetPower();
		if (curPower >= Power.MaxPower)
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayTipSound();
			GameHallSceneCtrl.Instance.LoadStrengFull();
			flag = 0;
			return;
		}

		// A large item gives 30 points.
		playerInfo.AddPlayerPower(30);
		count--;
		playerInfo.SavePlayerItemsInfo((int)PlayerItemType.PhysicalLarge, count);
		UpdateBigCount();

		flag = 0;
	}
	
	/// <summary>
	/// Same flow as BuyStrengthValueLittle, priced at bigPrice. On the not-enough-gold path it
	/// plays the sound but does not clear effects.
	/// </summary>
	public void BuyStrengthValueBig()
	{
		//防止点击过快
		if (flag == 1)
		{
			return;
		}
		flag = 1;

		PlayerInfo info = PlayerInfo.GetInstence();
		int gold = NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold;
		
		if (gold <  bigPrice) 
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
			
			if (Application.loadedLevelName == "GameScene") //GameScene
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
				GameHallSceneCtrl.Instance.OpenBuyGold();

				flag = 0;
				return;
			}
			GameHallSceneCtrl.Instance.OpenLackGold();

			flag = 0;
			return;
		}
		
		NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayButtonSound();
		gold -= bigPrice;
		NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold = gold;
		
		info.SavePlayerItemsInfo((int)PlayerItemType.PhysicalLarge, 
		                         info.GetPlayerItems((int)PlayerItemType.PhysicalLarge) + 1);
		
		UpdateBigCount();
		
		NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
		
		effect = NorberoEngine.Singleton<UIEffectManger>.Instance.
			SetEffectAnchor((StrengthValue.transform.parent.gameObject),"Effect/efc_20_ui_maitiliqian");
		
		effect.onEnd = SelectEffect;

		flag = 0;
	}
	
	/// <summary>
	/// Handles the refill button. If Update shows this button as play, it opens the level-ready
	/// dialog instead of charging. Otherwise it buys every missing point at changeGoldToStreng gold
	/// each.
	/// </summary>
	public void BuyFullStreng()
	{

		//点击保护
		if (flag == 1)
		{
			return;
		}
		flag = 1;

		PlayerInfo info = PlayerInfo.GetInstence();
		int curPower = info.GetPower();
		// Mirrors the conditions under which Update shows the play label.
		if ((curPower >= 5 && LevelDialogManager.PowerSign ==1)||(curPower >= Power.MaxPower))
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayTipSound();

			// The dialog is given mLevel, has its number images and tip icon refreshed, and is
			// parented to the main camera at fixed local offsets.
			GameObject dialog = Instantiate(Resources.Load("Prefabs/GameHall/Panel-levelReadyDialog")) as GameObject;
			dialog.GetComponentInChildren<LevelDialogManager>().ShowDialog(mLevel);
			dialog.GetComponent<TextToNum>().UpdatePic();
			dialog.GetComponent<TextToNum>().tip.UpdateIcon();
			
			dialog.transform.parent = Camera.main.transform;
			dialog.transform.localPosition = new Vector3(0f, 100f, 250f);
			
			dialog.GetComponent<TextToNum>().tip.transform.localPosition = new Vector3(-100f, -45f, 0f);
			
			// Clears the one-shot PowerSign. Close_Btn_Click below clears it again in every case.
			if(curPower >= 5 && LevelDialogManager.PowerSign ==1){
				LevelDialogManager.PowerSign = 0;
			}
			Close_Btn_Click();
			flag = 0;
			return;
		}

		
		int gold = NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold;
		// For example, at 26 stamina with a cap of 30, 4 points are bought for 24 gold.
		int payPower =  Power.MaxPower - curPower;
		int CostGold = (Power.MaxPower - curPower)*changeGoldToStreng; //转换公式；
		if (gold < CostGold) 
		{
			NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
			NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
			
			if (Application.loadedLevelName == "GameScene") 
			{
				NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayPanelActiveSound();
				GameHallSceneCtrl.Instance.OpenBuyGold();

				flag = 0;
				return;
			}
			GameHallSceneCtrl.Instance.OpenLackGold();

			flag = 0;
			return;
		}
		
		NorberoEngine.Singleton<PlaySoundManager>.Instance.PlayButtonSound();
		gold -= CostGold;
		NorberoEngine.Singleton<PlayerPropMgr>.Instance.Gold = gold;
		// Adds exactly the missing points, which brings stamina up to Power.MaxPower. Item counts
		// do not change, and Update shows the new value on the next frame.
		info.AddPlayerPower(payPower);

		flag = 0;
	}

	
	/// <summary>
	/// End callback for purchase effects. It removes all tracked effects and releases the click
	/// guard.
	/// </summary>
	void SelectEffect()
	{
		NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();

		flag = 0;
	}

	#endregion
	
	
            /// <summary>
            /// Closes the panel and clears PowerSign.
            /// </summary>
            public void Close_Btn_Click(){
            	LevelDialogManager.PowerSign = 0;
            	if (effect != null)
            	{
            		// Detaches the callback before ClearEffect destroys the effect. This keeps
            		// SelectEffect from running for a panel that is closing.
            		effect.onEnd = null;
            	}
            	
            	if (BG != null)
            	{
            		BG.gameObject.SetActive(false);
            	}
            	
            	NorberoEngine.Singleton<UIEffectManger>.Instance.ClearEffect();
            	// Order 2 hides this panel's GameObject.
            	StyleStop(2);
            	
            	if (Application.loadedLevelName == "GameScene"){//GameScene
                // In GameScene, also destroys the object named ButPause(Clone).
                Destroy(GameObject.Find("ButPause(Clone)").gameObject);
            	}
            }
            
            /// <summary>
            /// Order 1 runs SelectEffect, order 2 hides this GameObject, and any other value does
            /// nothing.
            /// </summary>
            private void StyleStop(int order){

				switch (order)
				{
					case 1:
							SelectEffect();
							break;
					case 2:
							gameObject.SetActive(false);
							break;
					default:
						break;
				}

			}
            
            
    void OnEnable () {
        
    }
}
