/*
 * On enable, stores 1 under the LoginNotice preference whatever network reachability reports. It
 * then advances the GuideFinshi counter unless that counter already equals 1.
 */
using UnityEngine;

public class Net : MonoBehaviour
{
		//读取系统联网状态＝＝＝＝＝＝＝》》》》》》
		 const string LoginNotice = "OKNotice";
		 const string GuideFinshi = "GuideFinshi";

		void OnEnable ()
		{
				//判断有无网
				if (Application.internetReachability == NetworkReachability.NotReachable) {
				} else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
						//如果ＸＸＸ　Ｋｅｙ，没有创建，then创建，并赋值为int类型1
						PlayerPrefs.SetInt (LoginNotice, 1);
				} else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
						//同上
						PlayerPrefs.SetInt (LoginNotice, 1);
				}
				PlayerPrefs.SetInt (LoginNotice, 1);
				// A missing key reads as 0, so the first enable stores 1 and later enables return
				// early.
				if (PlayerPrefs.GetInt (GuideFinshi) == 1) {
						return;
				} else  {
						PlayerPrefs.SetInt (GuideFinshi, PlayerPrefs.GetInt (GuideFinshi) + 1);
				}


		}
}
