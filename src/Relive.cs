using UnityEngine;

//Result the panel relive  multiplexing methods and attributes, 结果面板复活复用方法和属性
public class Relive : MonoBehaviour
{
    
    //Delegate methods means  俩个方法共享属性
    public delegate void ButtonOK();
    
    /// <summary>
    /// The bool is always false from CancelAction.
    /// </summary>
    public delegate void ButtonCancel(bool bo);
    
    /// <summary>
    /// Background, background
    /// </summary>
    public Transform BG;
    
    
    /// <summary>
    /// Delegate methods means  俩个方法共享属性
    /// </summary>
    public ButtonOK OK;
    
    /// <summary>
    /// Delegate methods 方法 俩个
    /// </summary>
    public ButtonCancel Cancel;
    
    
    /// When the user click action buttons every time, determine whether it meets the conditions,
    /// And then synthetic parameters, call here
    /// 用户每次点击action按钮，判断是否符合条件，然后合成参数调用此处
    public void OKAction()
    {
        PlayerInfo playerInfo = PlayerInfo.GetInstence();
        int diamond = playerInfo.GetCurrency();
        // Revive costs 10 diamonds; with fewer the recharge screen opens and the panel stays up.
        if (diamond < 10)
        {
            //没有足够元宝
            NorberoEngine.Singleton<PlaySoundManager>.Instance.PlaySound(gameObject, (int)SoundType.Panel_DiamondDeficiency);
            UIGameInInterface.GetInstance().Recharge.gameObject.SetActive(true);
            return;
        }
        
        // Diamonds are saved before OK runs so the revive is paid for first.
        diamond -= 10;
        playerInfo.SavePlayerCurrency(diamond);
        OK();

		gameObject.SetActive(false);
	}
    
    //If both of ok and cancel, the method 都写要执行
    public void CancelAction()
    {
        Cancel(false);
        
		gameObject.SetActive(false);
	}
    
    private void OnEnable()
    {
        if (BG != null)
        {
            // The background follows this panel's active state.
            BG.gameObject.SetActive(true);
        }
    }
    
    private void OnDisable()
    {
        if (BG != null)
        {
            BG.gameObject.SetActive(false);
        }
    }
}
